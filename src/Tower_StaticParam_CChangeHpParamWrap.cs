/// <summary>
/// Exposes Tower.StaticParam.CChangeHpParam to Lua: what the HP bars read from ChangeHp_Event (CDefender).
/// </summary>
public class Tower_StaticParam_CChangeHpParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Like the buff parameter, no New is registered: Lua only receives instances created in
		// C#.
		L.BeginClass(typeof(Tower.StaticParam.CChangeHpParam), typeof(System.Object), null);
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("m_entityId", new LuaInterface.LuaCSFunction(get_m_entityId), new LuaInterface.LuaCSFunction(set_m_entityId));
		L.RegVar("m_Hp", new LuaInterface.LuaCSFunction(get_m_Hp), new LuaInterface.LuaCSFunction(set_m_Hp));
		L.RegVar("m_MaxHp", new LuaInterface.LuaCSFunction(get_m_MaxHp), new LuaInterface.LuaCSFunction(set_m_MaxHp));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		// A nil receiver prints as nil instead of raising an error.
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
	static int get_m_entityId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// m_entityId is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_entityId);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver yields the "index on a nil value" message; other failures report the
			// exception text.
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
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// luaL_checknumber raises a Lua error for a non-number, and the cast truncates a
			// fraction toward zero, so 7.8 becomes 7.
			obj.m_entityId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_Hp(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// m_Hp is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_Hp);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_Hp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_Hp(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// Truncated like m_entityId: 99.5 becomes 99.
			obj.m_Hp = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_Hp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_MaxHp(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// m_MaxHp reaches Lua as an integer; this wrapper does not check it against m_Hp.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_MaxHp);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_MaxHp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_MaxHp(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CChangeHpParam obj = (Tower.StaticParam.CChangeHpParam)o;
			// The same truncating conversion; the setter pushes nothing and returns 0.
			obj.m_MaxHp = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_MaxHp on a nil value" : e.Message);
		}
	}
}
