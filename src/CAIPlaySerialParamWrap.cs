/// <summary>
/// Registers CAIPlaySerialParam with Lua as a class derived from Tower.CNewAIParam. The class has a
/// no-argument New, a __tostring and one field, m_serialId, that can be read and written. Each
/// function reads its arguments from the Lua stack and returns how many values it pushed. Errors
/// come back to Lua as exceptions rather than as crashes.
/// </summary>
public class CAIPlaySerialParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CAIPlaySerialParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateCAIPlaySerialParam));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("m_serialId", new LuaInterface.LuaCSFunction(get_m_serialId), new LuaInterface.LuaCSFunction(set_m_serialId));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateCAIPlaySerialParam(System.IntPtr L)
	{
		try
		{
			// Arguments of any count other than zero are rejected with a Lua error naming
			// CAIPlaySerialParam.New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CAIPlaySerialParam obj = new CAIPlaySerialParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CAIPlaySerialParam.New");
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
	static int get_m_serialId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// When self is nil the cast gives null, and the field read that follows throws into
			// the catch, which reports indexing a nil value.
			CAIPlaySerialParam obj = (CAIPlaySerialParam)o;
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_serialId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_serialId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_serialId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CAIPlaySerialParam obj = (CAIPlaySerialParam)o;
			// luaL_checknumber rejects non-numbers; fractions are dropped by the int cast, so 5.9
			// becomes 5.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_serialId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_serialId on a nil value" : e.Message);
		}
	}
}
