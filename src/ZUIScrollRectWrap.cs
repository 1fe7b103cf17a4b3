/*
 * Exposes ZUIScrollRect to Lua as a class under UnityEngine.UI.ScrollRect, adding a callable
 * OnBeginDrag plus equality and tostring metamethods. Register binds each callback by name between
 * BeginClass and EndClass, and it must run before scripts touch the type.
 */
using System;
using LuaInterface;

public class ZUIScrollRectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ZUIScrollRect), typeof(UnityEngine.UI.ScrollRect), null);
		L.RegFunction("OnBeginDrag", new LuaCSFunction(Lua_OnBeginDrag));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// If either argument is missing or fails its type check, the exception is caught below
			// and becomes a Lua error, so OnBeginDrag runs only with both values present.
			ZUIScrollRect zuiscrollRect = (ZUIScrollRect)ToLua.CheckObject(L, 1, typeof(ZUIScrollRect));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zuiscrollRect.OnBeginDrag(eventData);
			// The drag handler returns nothing to Lua, so no results are pushed.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == treats a destroyed object as equal to null, so such a component equals
			// nil here.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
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
