/// <summary>
/// Lua-facing wrapper around the static members of SndBridge: music and sound effects by bundle name.
/// The play functions return the sound id that StopSnd takes (0 when nothing plays).
/// </summary>
public class SndBridgeWrap
{
	/// <summary>
	/// SndBridge is registered with object as its base, so Lua sees only the functions listed here
	/// plus the constructor New.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SndBridge), typeof(System.Object));
		L.RegFunction("PlayBGM", new LuaInterface.LuaCSFunction(PlayBGM));
		L.RegFunction("StopBGM", new LuaInterface.LuaCSFunction(StopBGM));
		L.RegFunction("PlayMusic", new LuaInterface.LuaCSFunction(PlayMusic));
		L.RegFunction("PlayEffect", new LuaInterface.LuaCSFunction(PlayEffect));
		L.RegFunction("StopSnd", new LuaInterface.LuaCSFunction(StopSnd));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateSndBridge));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSndBridge(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New; only a call with no
			// arguments constructs an object.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SndBridge obj = new SndBridge();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any call with arguments raises a Lua error instead of returning nil.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SndBridge.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayBGM(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString raises a Lua error when slot 1 is not a string, so SndBridge.PlayBGM is
			// never reached with a bad argument.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = SndBridge.PlayBGM(arg0);
			// The returned integer is the one value handed back to Lua.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopBGM(System.IntPtr L)
	{
		try
		{
			// StopBGM is static, so the call takes no self slot and no arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			SndBridge.StopBGM();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = SndBridge.PlayMusic(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayEffect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checkboolean requires a real boolean in slot 2, so nil does not stand in for
			// false here.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// Both the bundle name and the flag are passed through unchanged, and the resulting id
			// is returned for StopSnd.
			int o = SndBridge.PlayEffect(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopSnd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua number is truncated toward zero, so an id of 5.0 becomes 5.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			SndBridge.StopSnd(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// ToObject reads slot 1 without a type check; a nil or unmapped value makes the function
		// push nil instead of a string.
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
}
