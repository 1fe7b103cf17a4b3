/// <summary>
/// Exposes StartUpLuaBridge to Lua through ToLua: a parameterless constructor, two instance
/// methods, a tostring hook, and a read-only Singleton property. Each callback validates the Lua
/// stack, calls the C# member, and returns how many values it pushed. Exceptions become Lua errors
/// through toluaL_exception.
/// </summary>
public class StartUpLuaBridgeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(StartUpLuaBridge), typeof(System.Object), null);
		L.RegFunction("OnChooseYes", new LuaInterface.LuaCSFunction(OnChooseYes));
		L.RegFunction("OnChooseNo", new LuaInterface.LuaCSFunction(OnChooseNo));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateStartUpLuaBridge));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// The null setter makes Singleton read-only from Lua; reading it calls get_Singleton.
		L.RegVar("Singleton", new LuaInterface.LuaCSFunction(get_Singleton), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateStartUpLuaBridge(System.IntPtr L)
	{
		try
		{
			// Only a call to New with no arguments builds an object; any argument leads to the
			// error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				StartUpLuaBridge obj = new StartUpLuaBridge();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: StartUpLuaBridge.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnChooseYes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Slot 1 must hold a StartUpLuaBridge, as in a colon call; CheckObject raises a Lua
			// error for any other value.
			StartUpLuaBridge obj = (StartUpLuaBridge)LuaInterface.ToLua.CheckObject(L, 1, typeof(StartUpLuaBridge));
			obj.OnChooseYes();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnChooseNo(System.IntPtr L)
	{
		try
		{
			// The count of 1 is just the self slot; OnChooseNo takes no further arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			StartUpLuaBridge obj = (StartUpLuaBridge)LuaInterface.ToLua.CheckObject(L, 1, typeof(StartUpLuaBridge));
			obj.OnChooseNo();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Singleton(System.IntPtr L)
	{
		try
		{
			// The static Singleton value is pushed on every read, so Lua sees whatever object the
			// property returns at that moment.
			LuaInterface.ToLua.PushObject(L, StartUpLuaBridge.Singleton);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
