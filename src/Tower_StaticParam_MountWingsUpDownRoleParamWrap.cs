/// <summary>
/// Binds Tower.StaticParam.MountWingsUpDownRoleParam to Lua with a zero-argument New, a __tostring
/// metamethod and four read/write fields: active as a boolean, system as an integer, and showid and
/// m_curId as strings. Register wires each field name to a getter that pushes one value and returns
/// 1, and to a setter that reads the value from stack slot 2 and returns 0. Every getter and setter
/// fetches the receiver from slot 1 first and turns any exception into a Lua error, naming the
/// field when the receiver was nil.
/// </summary>
public class Tower_StaticParam_MountWingsUpDownRoleParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registrations between BeginClass and EndClass land on this class. RegVar pairs each
		// field name with its getter and setter, so a field added to the type needs a line here
		// plus both callbacks.
		L.BeginClass(typeof(Tower.StaticParam.MountWingsUpDownRoleParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_MountWingsUpDownRoleParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("active", get_active, set_active);
		L.RegVar("showid", get_showid, set_showid);
		L.RegVar("system", get_system, set_system);
		L.RegVar("m_curId", get_m_curId, set_m_curId);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_MountWingsUpDownRoleParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Arguments to New are rejected; any nonzero stack count, such as New(true), raises
			// the ctor error through luaL_throw.
			if (count == 0)
			{
				Tower.StaticParam.MountWingsUpDownRoleParam obj = new Tower.StaticParam.MountWingsUpDownRoleParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.MountWingsUpDownRoleParam.New");
			}
		}
		catch(System.Exception e)
		{
			// Exceptions from construction or pushing are handed to toluaL_exception without a
			// field-specific message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// When slot 1 resolves to null, the result is nil rather than a string.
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
	static int get_active(System.IntPtr L)
	{
		// Assigned before the cast and field read. In the catch, a null o marks a nil receiver,
		// while a non-null o of the wrong type yields the cast's own message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			bool ret = obj.active;
			// Pushed as a Lua boolean, the same type set_active demands through luaL_checkboolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_showid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			string ret = obj.showid;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showid on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_system(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			int ret = obj.system;
			// system goes out as a Lua integer here but is read back in set_system as a number and
			// truncated.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index system on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_curId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			string ret = obj.m_curId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_active(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			// luaL_checkboolean reads slot 2 as a boolean before the field is touched.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.active = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_showid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			// CheckString reads slot 2 as a string; the field is assigned only after it returns.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.showid = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showid on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_system(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			// Truncation toward zero applies: assigning 7.8 stores 7.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.system = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index system on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_curId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.MountWingsUpDownRoleParam obj = (Tower.StaticParam.MountWingsUpDownRoleParam)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.m_curId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}
}
