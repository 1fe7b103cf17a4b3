/*
 * Makes the CCreateHangingPointEventParam class usable from Lua scripts through the ToLua binding
 * layer. Register opens a class entry with System.Object as its base. It attaches a New
 * constructor that takes no arguments, a __tostring metamethod, and a getter and setter pair for
 * each of the eight fields. Getters and setters read the target instance from Lua stack slot 1,
 * and setters read the new value from slot 2. Each callback catches managed exceptions and passes
 * them to toluaL_exception, so a failure shows up in Lua as a Lua error.
 */
using UnityEngine;

using System;



using static Tower.StaticParam;

using LuaInterface;



public class Tower_StaticParam_CCreateHangingPointEventParamWrap

{

	public Tower_StaticParam_CCreateHangingPointEventParamWrap()

	{

	}



	/// <summary>
	/// Every RegFunction and RegVar call sits between BeginClass and EndClass, because they attach
	/// to the class entry that BeginClass opened; a registration placed after EndClass would not be
	/// part of this class.
	/// </summary>
	public static void Register(LuaState L)

	{

		L.BeginClass(typeof(CCreateHangingPointEventParam), typeof(System.Object));

		L.RegFunction("New", new LuaCSFunction(_CreateTower_StaticParam_CCreateHangingPointEventParam));

		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));

		// The string key is the name Lua scripts use, as in obj.m_role or obj.m_role = p, so
		// renaming a key breaks every script that uses the old name even though the C# field is
		// unchanged.
		L.RegVar("m_role", new LuaCSFunction(get_m_role), new LuaCSFunction(set_m_role));

		L.RegVar("m_name", new LuaCSFunction(get_m_name), new LuaCSFunction(set_m_name));

		L.RegVar("m_goodEvilState", new LuaCSFunction(get_m_goodEvilState), new LuaCSFunction(set_m_goodEvilState));

		L.RegVar("m_attackSign", new LuaCSFunction(get_m_attackSign), new LuaCSFunction(set_m_attackSign));

		L.RegVar("m_isShowHp", new LuaCSFunction(get_m_isShowHp), new LuaCSFunction(set_m_isShowHp));

		L.RegVar("m_HasOwnBoss", new LuaCSFunction(get_m_HasOwnBoss), new LuaCSFunction(set_m_HasOwnBoss));

		L.RegVar("m_GuildName", new LuaCSFunction(get_m_GuildName), new LuaCSFunction(set_m_GuildName));

		L.RegVar("m_GuildJob", new LuaCSFunction(get_m_GuildJob), new LuaCSFunction(set_m_GuildJob));

		L.EndClass();

	}



	/// <summary>
	/// The MonoPInvokeCallback attribute lets this static method be called back from native Lua
	/// code in ahead-of-time compiled builds, where a delegate cannot be marshalled to native code
	/// without it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int _CreateTower_StaticParam_CCreateHangingPointEventParam(IntPtr L)

	{

		try

		{

			int count = LuaDLL.lua_gettop(L);



			// Only a call with an empty stack builds an instance: New() gives count 0 and returns
			// one new object, while New(x) gives count 1 and takes the else branch, raising a Lua
			// error that names the constructor.
			if (count == 0)

			{

				CCreateHangingPointEventParam obj = new CCreateHangingPointEventParam();

				ToLua.PushObject(L, obj);

				return 1;

			}

			else

			{

				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CCreateHangingPointEventParam.New");

			}

		}

		catch(Exception e)

		{

			// Any exception thrown while creating or pushing the object is turned into a Lua error
			// instead of leaving the callback.
			return LuaDLL.toluaL_exception(L, e);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int Lua_ToString(IntPtr L)

	{

		// Slot 1 is the value the metamethod was called on; when it does not map to a managed
		// object, the method pushes nil, and it returns one result either way.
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

	static int get_m_role(IntPtr L)

	{

		// o is declared outside the try so the catch can tell a nil receiver apart from other
		// failures. If slot 1 held nil, o stays null, the cast gives null, reading the field
		// throws, and the error says "attempt to index m_role on a nil value". Otherwise the
		// original exception message is kept.
		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// m_role holds a CPlayer reference and is pushed with PushObject, unlike the string,
			// bool and int fields below, which use the matching LuaDLL push calls.
			Tower.CPlayer ret = obj.m_role;

			ToLua.PushObject(L, ret);

			// Returning 1 tells Lua that exactly one value, the field, was left on the stack as
			// the result.
			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_role on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_name(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			string ret = obj.m_name;

			LuaDLL.lua_pushstring(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_goodEvilState(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			Tower.CPlayer.EGoodEvilState ret = obj.m_goodEvilState;

			// The enum field is pushed with ToLua.Push and not with lua_pushinteger, so how it
			// appears in Lua depends on ToLua's handling of this enum type.
			ToLua.Push(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_goodEvilState on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_attackSign(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			bool ret = obj.m_attackSign;

			LuaDLL.lua_pushboolean(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_attackSign on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_isShowHp(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			bool ret = obj.m_isShowHp;

			LuaDLL.lua_pushboolean(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isShowHp on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_HasOwnBoss(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			bool ret = obj.m_HasOwnBoss;

			LuaDLL.lua_pushboolean(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_HasOwnBoss on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_GuildName(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			string ret = obj.m_GuildName;

			LuaDLL.lua_pushstring(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildName on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int get_m_GuildJob(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			int ret = obj.m_GuildJob;

			// m_GuildJob is an int and reaches Lua as a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);

			return 1;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildJob on a nil value" : e.Message);

		}

	}







	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_role(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// CheckObject checks that slot 2 can be used as a CPlayer and raises an error if not,
			// before the cast and the assignment happen.
			Tower.CPlayer arg0 = (Tower.CPlayer)ToLua.CheckObject(L, 2, typeof(Tower.CPlayer));

			obj.m_role = arg0;

			// Setters return 0 because they push nothing back onto the Lua stack.
			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_role on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_name(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// CheckString raises a Lua error when slot 2 cannot be read as a string, so the field
			// is left unchanged in that case.
			string arg0 = ToLua.CheckString(L, 2);

			obj.m_name = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_name on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_goodEvilState(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// The enum value is checked against its own type through CheckObject and then unboxed
			// by the cast.
			Tower.CPlayer.EGoodEvilState arg0 = (Tower.CPlayer.EGoodEvilState)ToLua.CheckObject(L, 2, typeof(Tower.CPlayer.EGoodEvilState));

			obj.m_goodEvilState = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_goodEvilState on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_attackSign(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// luaL_checkboolean rejects anything in slot 2 that is not a Lua boolean, so passing 1
			// or a string here raises an error and does not assign.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);

			obj.m_attackSign = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_attackSign on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_isShowHp(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);

			obj.m_isShowHp = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isShowHp on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_HasOwnBoss(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);

			obj.m_HasOwnBoss = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_HasOwnBoss on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_GuildName(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			string arg0 = ToLua.CheckString(L, 2);

			obj.m_GuildName = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildName on a nil value" : e.Message);

		}

	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]

	static int set_m_GuildJob(IntPtr L)

	{

		object o = null;



		try

		{

			o = ToLua.ToObject(L, 1);

			CCreateHangingPointEventParam obj = (CCreateHangingPointEventParam)o;

			// luaL_checknumber returns a double, and the cast to int drops the fraction toward
			// zero: 3.9 is stored as 3 and -2.5 as -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);

			obj.m_GuildJob = arg0;

			return 0;

		}

		catch (Exception e)

		{

			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_GuildJob on a nil value" : e.Message);

		}

	}

}
