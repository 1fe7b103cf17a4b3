/// <summary>
/// Exposes Tower.LuaParam to Lua: the shared parameter objects that Lua fills and dispatches with
/// the AI input events and the window closing (read-only fields; LuaParam.Initialize creates them at start-up).
/// </summary>
public class Tower_LuaParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.LuaParam), typeof(System.Object), null);
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("RoleHangUpParam", new LuaInterface.LuaCSFunction(get_RoleHangUpParam), null);
		L.RegVar("AiListParam", new LuaInterface.LuaCSFunction(get_AiListParam), null);
		L.RegVar("sCloseWndParam", new LuaInterface.LuaCSFunction(get_sCloseWndParam), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RoleHangUpParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleHangUpParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AiListParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.AiListParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_sCloseWndParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.sCloseWndParam);
		return 1;
	}
}
