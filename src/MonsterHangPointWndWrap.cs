/// <summary>
/// Exposes MonsterHangPointWnd to Lua: Init(CMonsterSelectParam) with the selected monster, and (write-only)
/// the canvasScaler it turns screen points to canvas points with.
/// </summary>
public class MonsterHangPointWndWrap
{
	/// <summary>
	/// Registers the class with MonoBehaviour as its Lua base, so members not listed here are
	/// looked up on the base class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MonsterHangPointWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegVar("canvasScaler", null, new LuaInterface.LuaCSFunction(set_canvasScaler));
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly two arguments, the window as self and the param. CheckObject raises a Lua
	/// error if either is missing or of the wrong type, and any exception from Init is turned into
	/// a Lua error as well.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MonsterHangPointWnd obj = (MonsterHangPointWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(MonsterHangPointWnd));
			Tower.IParam arg0 = (Tower.IParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.IParam));
			obj.Init(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called for wnd.canvasScaler = value. Index 1 is the window and index 2 is the value, which
	/// must be a CanvasScaler.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_canvasScaler(System.IntPtr L)
	{
		try
		{
			MonsterHangPointWnd obj = (MonsterHangPointWnd)LuaInterface.ToLua.ToObject(L, 1);
			obj.canvasScaler = (UnityEngine.UI.CanvasScaler)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.CanvasScaler));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
