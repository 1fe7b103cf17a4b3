/*
 * Exposes CMountWingsUpDownEventParam to Lua with a zero-argument constructor, a tostring hook and
 * five public fields: two ints (m_entityId, m_system), one bool (m_active) and two strings
 * (m_showId, m_curId). Register binds a getter and a setter for each field with RegVar, so scripts
 * use plain field syntax. Each getter pushes the value as the Lua type matching its C# type. Each
 * setter reads index 2 with the check that matches the field's type before it assigns. All field
 * callbacks take the instance from index 1 by casting without a type check, and they report a nil
 * instance with a field-specific message.
 */
using System;

using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CMountWingsUpDownEventParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMountWingsUpDownEventParam), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CMountWingsUpDownEventParam);
		L.RegFunction("__tostring", Lua_ToString);
		// Reads such as obj.m_entityId call the getter, and assignments such as obj.m_entityId = 7
		// call the setter with 7 at index 2.
		L.RegVar("m_entityId", get_m_entityId, set_m_entityId);
		L.RegVar("m_active", get_m_active, set_m_active);
		L.RegVar("m_showId", get_m_showId, set_m_showId);
		L.RegVar("m_system", get_m_system, set_m_system);
		L.RegVar("m_curId", get_m_curId, set_m_curId);
		L.EndClass();
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CMountWingsUpDownEventParam(IntPtr L)
	{
		try
		{
			// Only the no-argument form New() creates an instance, and every other argument count
			// raises a Lua error.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				Tower.StaticParam.CMountWingsUpDownEventParam obj = new Tower.StaticParam.CMountWingsUpDownEventParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMountWingsUpDownEventParam.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_entityId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			// When index 1 is nil, self is null and the field read throws, so the catch reports
			// the nil-value message; a wrong object type fails the cast and passes its own
			// message.
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			int ret = self.m_entityId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_active(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			bool ret = self.m_active;
			// Scripts receive a Lua boolean, so a test such as if obj.m_active then behaves as on
			// true or false.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_active on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_showId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string ret = self.m_showId;
			// The string fields m_showId and m_curId are pushed with lua_pushstring, unlike the
			// integer fields, which use lua_pushinteger.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_showId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_system(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			int ret = self.m_system;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_system on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_curId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string ret = self.m_curId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_entityId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// The number is truncated toward zero, so 7.8 becomes 7, and luaL_checknumber raises a
			// Lua error when index 2 is not a number.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.m_entityId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_entityId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_active(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// Unlike the integer setters, the value is read as a Lua boolean, so scripts assign
			// true or false, as in obj.m_active = true.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.m_active = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_active on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_showId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// CheckString raises a Lua error when index 2 cannot be read as a string, and the same
			// check guards m_curId below.
			string arg0 = ToLua.CheckString(L, 2);
			self.m_showId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_showId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_system(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			// m_system follows the same integer conversion as m_entityId, so 2.5 is stored as 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.m_system = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_system on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_curId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMountWingsUpDownEventParam self = (Tower.StaticParam.CMountWingsUpDownEventParam)obj;
			string arg0 = ToLua.CheckString(L, 2);
			self.m_curId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil-specific message applies only when index 1 held no object, and any other
			// failure keeps the exception's own message.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_curId on a nil value" : e.Message);
		}
	}
}
