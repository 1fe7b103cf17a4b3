/// <summary>
/// Wraps Tower.IntParam, whose value field is an int, so Lua can create one with New(), print it
/// through __tostring, and read or assign value. The getter and the setter both take the instance
/// from stack slot 1. The setter reads the new number from slot 2 and returns 0, while the getter
/// pushes one integer and returns 1. Failures become Lua errors, with a nil-index message when slot
/// 1 yields null.
/// </summary>
public class Tower_IntParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.IntParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_IntParam));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("value", new LuaInterface.LuaCSFunction(get_value), new LuaInterface.LuaCSFunction(set_value));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_IntParam(System.IntPtr L)
	{
		try
		{
			#region argc == 0
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.IntParam obj = new Tower.IntParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Passing any argument, as in IntParam.New(3), raises this error rather than setting
			// value.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.IntParam.New");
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
		// Falls back to Lua nil when the object in slot 1 is null.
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
	static int get_value(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.IntParam obj = (Tower.IntParam)o;
			int ret = obj.value;
			// Pushed as a Lua integer, so a stored 7 reads back as 7.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.IntParam obj = (Tower.IntParam)o;
			// Assigning 7.8 from Lua stores 7, because the cast truncates the double returned by
			// luaL_checknumber.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.value = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A null instance produces "attempt to index value on a nil value"; any other failure
			// keeps its own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value on a nil value" : e.Message);
		}
	}
}
