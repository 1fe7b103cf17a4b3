/*
 * Exposes the login parameter type to Lua scripts as a class with a zero-argument constructor,
 * five string getters, five string setters and a tostring hook. Register must run against a
 * LuaState to bind each static callback to its Lua name between BeginClass and EndClass. Each
 * callback reads its arguments from the Lua stack, with the instance at index 1 and any value at
 * index 2. It then calls the matching instance method, pushes at most one result and returns how
 * many values it pushed. A .NET exception is caught and raised as a Lua error through
 * toluaL_exception instead of crossing the native boundary.
 */
using System;

using LuaInterface;
using static Tower.StaticParam;

public class Tower_StaticParam_CLoginParamWrap
{
	/// <summary>
	/// Scripts see the string names given here, not the C# method names, so renaming a string
	/// changes the script API even when the callback stays the same.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opening the class with System.Object as its base must come before every registration,
		// and EndClass closes it, so new entries belong between the two calls.
		L.BeginClass(typeof(Tower.StaticParam.CLoginParam), typeof(System.Object), null);
		L.RegFunction("GetChannelId", GetChannelId);
		L.RegFunction("SetChannelId", SetChannelId);
		L.RegFunction("GetUserName", GetUserName);
		L.RegFunction("SetUserName", SetUserName);
		L.RegFunction("GetUserId", GetUserId);
		L.RegFunction("SetUserId", SetUserId);
		L.RegFunction("GetUserToken", GetUserToken);
		L.RegFunction("SetUserToken", SetUserToken);
		L.RegFunction("SetExtra", SetExtra);
		L.RegFunction("GetExtra", GetExtra);
		// New is the constructor scripts call, as in CLoginParam.New().
		L.RegFunction("New", _CreateTower_StaticParam_CLoginParam);
		// __tostring is a Lua metamethod, so tostring(obj) and print(obj) in scripts are routed
		// through Lua_ToString.
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute lets the static method be handed to native Lua as a callback under
	/// ahead-of-time compilation, and every callback here carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTower_StaticParam_CLoginParam(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed: New() yields 0 and reaches the
			// constructor, while New(x) yields 1 and raises a Lua error with the message below.
			int count = LuaDLL.lua_gettop(L);
			
			if (count == 0)
			{
				Tower.StaticParam.CLoginParam obj = new Tower.StaticParam.CLoginParam();
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the pushed wrapper, is on the stack.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CLoginParam.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChannelId(IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance, is accepted, so scripts must use colon syntax as
			// in obj:GetChannelId(); obj.GetChannelId() passes no argument and fails this check.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when index 1 is not a CLoginParam, so from here on
			// obj has the expected type.
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetChannelId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetChannelId(IntPtr L)
	{
		try
		{
			// Two arguments are required, the instance and the new value, as in
			// obj:SetChannelId(value).
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			// CheckString raises a Lua error when index 2 cannot be read as a string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetChannelId(arg0);
			// Setters push nothing, so returning 0 gives the script no result.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetUserName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetUserName(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetUserId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetUserId(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserToken(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetUserToken();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserToken(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetUserToken(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetExtra(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetExtra(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetExtra(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CLoginParam obj = (Tower.StaticParam.CLoginParam)ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CLoginParam));
			string o = obj.GetExtra();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// ToObject does no type check and the argument count is not checked either, so any wrapped
		// object's ToString is used; when no object is found, nil is pushed instead of raising an
		// error.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		// Both branches push exactly one value, so the result count is 1 either way.
		return 1;
	}
}
