/*
 * Exposes the MonoBehaviour component Tower.CExpAndGoldTips to Lua. It provides a static
 * GetInstance accessor, the Awake and OnDestroy methods, ShowTips taking two integers, and Lua
 * equality and string conversion. Each callback checks the argument count, converts arguments from
 * the Lua stack and forwards them to the component.
 */
using System;
using LuaInterface;

public class Tower_CExpAndGoldTipsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CExpAndGoldTips), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Awake", Awake);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("ShowTips", ShowTips);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Takes no arguments and pushes whatever the static accessor returns as the single
			// result.
			Tower.CExpAndGoldTips o = Tower.CExpAndGoldTips.GetInstance();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.CExpAndGoldTips obj = (Tower.CExpAndGoldTips)ToLua.CheckObject(L, 1, typeof(Tower.CExpAndGoldTips));
			obj.Awake();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.CExpAndGoldTips obj = (Tower.CExpAndGoldTips)ToLua.CheckObject(L, 1, typeof(Tower.CExpAndGoldTips));
			obj.OnDestroy();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowTips(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Tower.CExpAndGoldTips obj = (Tower.CExpAndGoldTips)ToLua.CheckObject(L, 1, typeof(Tower.CExpAndGoldTips));
			// luaL_checknumber raises a Lua error for a non-numeric argument. Accepted numbers are
			// truncated toward zero, so 12.8 arrives as 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.ShowTips(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// An argument that is not a UnityEngine.Object fails this cast and surfaces as a Lua
			// error through the catch block.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded == operator, under which a destroyed
			// object compares equal to null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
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
}
