/*
 * Exposes the ZUILayer component to Lua through ToLua. Register declares the class with
 * MonoBehaviour as its base and binds an equality operator, a string conversion and a read/write
 * Layer property to the static callbacks below. Each callback reads its arguments from the Lua
 * stack at L, calls into the C# object, pushes any result and returns how many values it pushed.
 * Exceptions are reported to Lua as errors through toluaL_exception.
 */
using System;

public class ZUILayerWrap
{
	public static void Register(global::LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUILayer), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Layer", get_Layer, set_Layer);
		L.EndClass();
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int op_Equality(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)global::LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)global::LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
			// a nil argument on the Lua side. An argument that is not a UnityEngine.Object fails
			// the cast above and becomes a Lua error.
			bool b = obj == obj2;
			global::LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(global::System.IntPtr L)
	{
		// There is no try block here, and a nil or missing receiver yields nil instead of an
		// error.
		object obj = global::LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			global::LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			global::LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int get_Layer(global::System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = global::LuaInterface.ToLua.ToObject(L, 1);
			ZUILayer zUILayer = (ZUILayer)obj;
			string layer = zUILayer.Layer;
			global::LuaInterface.LuaDLL.lua_pushstring(L, layer);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			// A nil self casts to null without error, so the failure comes from reading Layer, and
			// that case gets a Lua-style message. A self of the wrong type keeps the cast
			// exception's own message.
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Layer on a nil value" : e.Message);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int set_Layer(global::System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = global::LuaInterface.ToLua.ToObject(L, 1);
			ZUILayer zUILayer = (ZUILayer)obj;
			string layer = global::LuaInterface.ToLua.CheckString(L, 2);
			zUILayer.Layer = layer;
			// A setter pushes nothing, so zero results are returned to Lua.
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Layer on a nil value" : e.Message);
		}
		return result;
	}
}
