/// <summary>
/// Exposes Tower.StaticParam.CBuffEventParam to Lua: what the buff icons read from AddBuff_Event and
/// RemoveBuff_Event (CBuffManager).
/// </summary>
public class Tower_StaticParam_CBuffEventParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// No New is registered, so Lua cannot build this type and only reads or edits instances
		// passed from C#.
		L.BeginClass(typeof(Tower.StaticParam.CBuffEventParam), typeof(System.Object), null);
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("m_buffId", new LuaInterface.LuaCSFunction(get_m_buffId), new LuaInterface.LuaCSFunction(set_m_buffId));
		L.RegVar("m_entityId", new LuaInterface.LuaCSFunction(get_m_entityId), new LuaInterface.LuaCSFunction(set_m_entityId));
		L.RegVar("m_time", new LuaInterface.LuaCSFunction(get_m_time), new LuaInterface.LuaCSFunction(set_m_time));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			// Uses the object's own ToString for Lua's tostring.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_buffId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// m_buffId is an int and is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_buffId);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver gives the readable nil message; other failures, such as a wrong type
			// in the cast, report the exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_buffId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_buffId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// The Lua number is cast to int, so a fraction is truncated toward zero: 2.9 is stored
			// as 2 and -2.9 as -2.
			obj.m_buffId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_buffId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_entityId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// m_entityId is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_entityId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_entityId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// Same truncating conversion as m_buffId; a non-number raises a Lua error from
			// luaL_checknumber.
			obj.m_entityId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_time(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// m_time is an int and reaches Lua as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_time);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_time on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_time(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CBuffEventParam obj = (Tower.StaticParam.CBuffEventParam)o;
			// Truncated like the other fields; the setter returns 0 because it pushes nothing.
			obj.m_time = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_time on a nil value" : e.Message);
		}
	}
}
