/// <summary>
/// Exposes FriendsWnd to Lua: Init(window id, canvas scaler, role id to chat with or "").
/// </summary>
public class FriendsWndWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FriendsWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Takes exactly four arguments: the window at index 1, then a number, a CanvasScaler
			// and a string.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			FriendsWnd obj = (FriendsWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(FriendsWnd));
			// The Lua number is cast to int, so 3.7 becomes 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Index 3 must hold a CanvasScaler component; any other type raises a Lua error.
			UnityEngine.UI.CanvasScaler arg1 = (UnityEngine.UI.CanvasScaler)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.UI.CanvasScaler));
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.Init(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			// Exceptions from the argument checks or from Init are reported to Lua as errors.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
