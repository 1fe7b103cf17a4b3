/// <summary>
/// Exposes EntityTopHeadWnd to Lua: Init(CEntitySelectParam) with the target it opened for.
/// </summary>
public class EntityTopHeadWndWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(EntityTopHeadWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Expects exactly two arguments: the window itself at index 1 and the parameter at
			// index 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			EntityTopHeadWnd obj = (EntityTopHeadWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(EntityTopHeadWnd));
			Tower.IParam arg0 = (Tower.IParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.IParam));
			obj.Init(arg0);
			// Returns 0 because Init pushes nothing back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			// Any exception, including a failed argument check, is raised in Lua as an error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
