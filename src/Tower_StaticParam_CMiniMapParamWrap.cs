/*
 * Exposes the mini-map parameter type to Lua with a zero-argument constructor, a tostring hook and
 * two integer fields, entityID and entityType. Scripts read and write these fields as plain
 * properties, for example obj.entityID. Register binds each field's getter and setter through
 * RegVar, so field access in a script calls these callbacks. The field callbacks take the instance
 * from stack index 1 without a type check and report failures through toluaL_exception with a
 * message specific to a nil instance.
 */
using System;

using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CMiniMapParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMiniMapParam), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CMiniMapParam);
		L.RegFunction("__tostring", Lua_ToString);
		// RegVar pairs a getter and a setter: reading obj.entityID calls get_entityID, and
		// assigning to it calls set_entityID with the new value at index 2.
		L.RegVar("entityID", get_entityID, set_entityID);
		L.RegVar("entityType", get_entityType, set_entityType);
		L.EndClass();
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CMiniMapParam(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				Tower.StaticParam.CMiniMapParam obj = new Tower.StaticParam.CMiniMapParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMiniMapParam.New");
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
	static int get_entityID(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A nil argument gives null here, and casting null does not throw; the field read then
			// throws, and the catch reports "attempt to index entityID on a nil value" instead of
			// the raw exception text. A non-null object of another type fails the cast, and that
			// exception's message is passed on.
			Tower.StaticParam.CMiniMapParam self = (Tower.StaticParam.CMiniMapParam)obj;
			int ret = self.entityID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index entityID on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_entityType(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam self = (Tower.StaticParam.CMiniMapParam)obj;
			int ret = self.entityType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index entityType on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_entityID(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam self = (Tower.StaticParam.CMiniMapParam)obj;
			// luaL_checknumber raises a Lua error for a non-number, and the cast drops the
			// fraction toward zero, so 3.9 stores 3 and -3.9 stores -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.entityID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index entityID on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_entityType(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMiniMapParam self = (Tower.StaticParam.CMiniMapParam)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.entityType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index entityType on a nil value" : e.Message);
		}
	}
}
