/*
 * Makes the CDeadEventParam class usable from Lua through ToLua, the same way as the other event
 * parameter wrapper. Register exposes a New constructor that takes no arguments, a __tostring
 * metamethod, and read and write access to the single m_entityId field. The getter and setter take
 * the instance from stack slot 1. Exceptions become Lua errors, and a nil instance gets a specific
 * message.
 */
using UnityEngine;

using System;



using static Tower.StaticParam;

using LuaInterface;



public class Tower_StaticParam_CDeadEventParamWrap

{

	public Tower_StaticParam_CDeadEventParamWrap()

	{

	}



	public static void Register(LuaState L)

	{

		L.BeginClass(typeof(CDeadEventParam), typeof(System.Object));

		L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CDeadEventParam));

		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));

		L.RegVar("m_entityId", new LuaCSFunction(get_m_entityId), new LuaCSFunction(set_m_entityId));

		L.EndClass();

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int _CreateTower_StaticParam_CDeadEventParam(IntPtr L)

	{

		try

		{

			int count = LuaDLL.lua_gettop(L);



			// Any argument makes the constructor fail: New() returns one object, while New(5)
			// raises a Lua error naming the constructor.
			if (count == 0)

			{

				CDeadEventParam obj = new CDeadEventParam();

				ToLua.PushObject(L, obj);

				return 1;

			}

			else

			{

				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CDeadEventParam.New");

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

		// o stays null when slot 1 held nil, and this switches the catch to the "attempt to index
		// m_entityId on a nil value" message.
		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CDeadEventParam obj = (CDeadEventParam)o;

			int ret = obj.m_entityId;

			LuaDLL.lua_pushinteger(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_entityId(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CDeadEventParam obj = (CDeadEventParam)o;

			// The id is read as a double and truncated, so 7.8 is stored as 7; a non-number in
			// slot 2 raises an error before anything is assigned.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);

			obj.m_entityId = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_entityId on a nil value" : e.Message);

		}

	}

}
