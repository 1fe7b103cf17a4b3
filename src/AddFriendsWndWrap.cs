/*
 * Exposes AddFriendsWnd to Lua through ToLua: Register declares it as a MonoBehaviour subclass and
 * binds Init, equality and string conversion to static callbacks that read the Lua stack and call
 * the window.
 */
using System;
using LuaInterface;

public class AddFriendsWndWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AddFriendsWnd), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly the window and one number are passed.
			ToLua.CheckArgsCount(L, 2);
			AddFriendsWnd obj = (AddFriendsWnd)ToLua.CheckObject(L, 1, typeof(AddFriendsWnd));
			// The cast truncates toward zero, so a Lua value of 2.7 reaches Init as 2.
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
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses Unity's overloaded equality, so a destroyed window compares equal to nil.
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
		// When the first value maps to no object, nil is pushed instead of a string.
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
