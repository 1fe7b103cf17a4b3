/*
 * Binds ApplyListWnd to Lua through ToLua. Each callback checks the argument count, unwraps the
 * window from stack slot 1, converts the remaining arguments, calls the matching method and
 * returns how many values it pushed: 0 for Init and RefreshList, 1 for the two getters. Exceptions
 * thrown by the window are turned into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;

public class ApplyListWndWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ApplyListWnd), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("RefreshList", new LuaCSFunction(RefreshList));
		L.RegFunction("GetProfessionalIcon", new LuaCSFunction(GetProfessionalIcon));
		L.RegFunction("GetAtlasName", new LuaCSFunction(GetAtlasName));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			// Expects the window plus one number, truncated toward zero by the int cast below.
			ToLua.CheckArgsCount(L, 2);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Init(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshList(IntPtr L)
	{
		try
		{
			// Only the window itself is accepted; any extra argument raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			obj.RefreshList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetProfessionalIcon(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The profession value is truncated to int before the call; the string is pushed as
			// the single result.
			string o = obj.GetProfessionalIcon(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAtlasName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ApplyListWnd obj = (ApplyListWnd)ToLua.CheckObject(L, 1, typeof(ApplyListWnd));
			// Takes no argument besides the window and returns one string to Lua.
			string o = obj.GetAtlasName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity equality: a destroyed window compares equal to nil here.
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
	private static int Lua_ToString(IntPtr L)
	{
		// This callback has no try block, unlike the others in this class.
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
