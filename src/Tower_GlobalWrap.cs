/// <summary>
/// Gives Lua access to Tower.Global through a zero-argument New and __tostring, as in the other
/// wrappers, plus getters for three static fields. The fields are registered with a null setter, so
/// Lua can read g_effectManager, g_eventDispatcher and g_gameManagerInCS but cannot assign them.
/// Each read pushes whatever the static field holds at that moment.
/// </summary>
public class Tower_GlobalWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.Global), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_Global));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("g_effectManager", new LuaInterface.LuaCSFunction(get_g_effectManager), null);
		L.RegVar("g_eventDispatcher", new LuaInterface.LuaCSFunction(get_g_eventDispatcher), null);
		L.RegVar("g_gameManagerInCS", new LuaInterface.LuaCSFunction(get_g_gameManagerInCS), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_Global(System.IntPtr L)
	{
		try
		{
			#region argc == 0
			// Only an empty argument list constructs an object; Tower.Global.New(x) raises the
			// error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.Global obj = new Tower.Global();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.Global.New");
			#endregion
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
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
	static int get_g_effectManager(System.IntPtr L)
	{
		// No object is read from slot 1, because the field belongs to the type rather than to an
		// instance.
		LuaInterface.ToLua.PushObject(L, Tower.Global.g_effectManager);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_g_eventDispatcher(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.Global.g_eventDispatcher);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_g_gameManagerInCS(System.IntPtr L)
	{
		// Uses Push rather than PushObject, so the overload chosen by the field's declared type
		// decides how the value reaches Lua.
		LuaInterface.ToLua.Push(L, Tower.Global.g_gameManagerInCS);
		return 1;
	}
}
