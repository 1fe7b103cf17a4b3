/*
 * Exposes the monster-selection parameter type to Lua. New() with no arguments creates an
 * instance, tostring prints it through ToString, and the integer field m_MonsterEntId is read and
 * written as a property registered via RegVar. The field callbacks take the instance at stack
 * index 1 and turn .NET exceptions into Lua errors, using a nil-specific message when that index
 * held no object.
 */
using System;

using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CMonsterSelectParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CMonsterSelectParam), typeof(System.Object), null);
		L.RegFunction("New", _CreateTower_StaticParam_CMonsterSelectParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_MonsterEntId", get_m_MonsterEntId, set_m_MonsterEntId);
		L.EndClass();
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CMonsterSelectParam(IntPtr L)
	{
		try
		{
			// Any argument count other than zero, for example New(5), takes the error branch.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				Tower.StaticParam.CMonsterSelectParam obj = new Tower.StaticParam.CMonsterSelectParam();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CMonsterSelectParam.New");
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
	static int get_m_MonsterEntId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If index 1 is nil, self is null; the field read then throws and the catch below
			// substitutes the nil-value message.
			Tower.StaticParam.CMonsterSelectParam self = (Tower.StaticParam.CMonsterSelectParam)obj;
			int ret = self.m_MonsterEntId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_MonsterEntId on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_MonsterEntId(IntPtr L)
	{
		object obj = null;
		
		try
		{
			obj = ToLua.ToObject(L, 1);
			Tower.StaticParam.CMonsterSelectParam self = (Tower.StaticParam.CMonsterSelectParam)obj;
			// The Lua number is truncated to an int, so 12.7 is stored as 12, and a string or nil
			// argument makes luaL_checknumber raise a Lua error.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.m_MonsterEntId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_MonsterEntId on a nil value" : e.Message);
		}
	}
}
