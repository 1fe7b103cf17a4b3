/*
 * Exposes PlayerTickling to Lua through ToLua: Register declares the class and binds three Lua
 * names to static callbacks. Each callback checks its arguments on the Lua stack and calls the C#
 * object. It returns the number of values it pushed, and any exception is turned into a Lua error
 * by toluaL_exception.
 */
using System;
using LuaInterface;

public class PlayerTicklingWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PlayerTickling), typeof(object), null);
		L.RegFunction("GetInstance", new LuaCSFunction(PlayerTicklingWrap.GetInstance));
		L.RegFunction("UploadingTickling", new LuaCSFunction(PlayerTicklingWrap.UploadingTickling));
		L.RegFunction("__tostring", new LuaCSFunction(PlayerTicklingWrap.Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			// GetInstance is called without arguments, so any argument on the stack is rejected.
			ToLua.CheckArgsCount(L, 0);
			PlayerTickling instance = PlayerTickling.GetInstance();
			ToLua.PushObject(L, instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UploadingTickling(IntPtr L)
	{
		int result;
		try
		{
			// There are four slots because slot 1 holds the PlayerTickling itself, as in a colon
			// call from Lua, and the three method arguments follow it.
			ToLua.CheckArgsCount(L, 4);
			PlayerTickling playerTickling = (PlayerTickling)ToLua.CheckObject(L, 1, typeof(PlayerTickling));
			string tickling = ToLua.CheckString(L, 2);
			// luaL_checknumber returns a double and the cast truncates toward zero, so 3.9 becomes
			// service id 3.
			int servicesId = (int)LuaDLL.luaL_checknumber(L, 3);
			string servicesName = ToLua.CheckString(L, 4);
			playerTickling.UploadingTickling(tickling, servicesId, servicesName);
			// Zero means no values are returned to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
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
