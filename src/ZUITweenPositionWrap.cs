/*
 * Binds ZUITweenPosition to Lua with ZUITween declared as its Lua base class. Members registered
 * for ZUITween are therefore reached through that base, while this class adds Reverse, Begin,
 * equality, tostring and five properties. Those properties are the from and to vectors, the
 * UseTargetPosition flag, and the two GameObject targets. Every callback takes the component from
 * slot 1, acts on it, and returns the count of values it pushed. A C# exception becomes a Lua
 * error through toluaL_exception, and getters and setters report a nil receiver with an "attempt
 * to index" message that names the property.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ZUITweenPositionWrap
{
	public ZUITweenPositionWrap()
	{
	}
	/// <summary>
	/// BeginClass must open the class before the registrations and EndClass must close it after
	/// them. The base passed here is ZUITween, not MonoBehaviour, unlike the joint and queue
	/// wrappers.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUITweenPosition), typeof(ZUITween), null);
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.Reverse));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.Begin));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.Lua_ToString));
		L.RegVar("from", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.get_from), new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.set_from));
		L.RegVar("to", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.get_to), new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.set_to));
		L.RegVar("UseTargetPosition", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.get_UseTargetPosition), new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.set_UseTargetPosition));
		L.RegVar("FromPositionTarget", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.get_FromPositionTarget), new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.set_FromPositionTarget));
		L.RegVar("ToPositionTarget", new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.get_ToPositionTarget), new LuaInterface.LuaCSFunction(ZUITweenPositionWrap.set_ToPositionTarget));
		L.EndClass();
	}
	/// <summary>
	/// The Lua call is tween:Reverse() with no extra arguments. CheckArgsCount requires exactly one
	/// slot and CheckObject requires it to hold a ZUITweenPosition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reverse(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)ToLua.CheckObject(L, 1, typeof(ZUITweenPosition));
			zUITweenPosition.Reverse();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Unlike ZUITweenJoint.Begin, this Begin takes no completion callback, so the Lua call is
	/// tween:Begin() with the receiver as the only slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Begin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)ToLua.CheckObject(L, 1, typeof(ZUITweenPosition));
			zUITweenPosition.Begin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Lua's == arrives here. Comparison goes through UnityEngine.Object's == operator after
	/// casting both slots, and the boolean result is the single value pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the result of the object's ToString, or nil when slot 1 holds nothing. There is no
	/// try block, so nothing here goes through toluaL_exception.
	/// </summary>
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
	/// <summary>
	/// Vector3 is a struct, so the value read from the component is pushed to Lua as a vector value
	/// and not as a reference to the component's field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			Vector3 v = zUITweenPosition.from;
			ToLua.Push(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index from on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			Vector3 v = zUITweenPosition.to;
			ToLua.Push(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index to on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// The flag is pushed as a Lua boolean, and the callback returns 1 for that single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UseTargetPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			bool useTargetPosition = zUITweenPosition.UseTargetPosition;
			LuaDLL.lua_pushboolean(L, useTargetPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index UseTargetPosition on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// The GameObject is cast to UnityEngine.Object so that the Push overload for Unity objects
	/// handles it. The same cast is used for ToPositionTarget below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FromPositionTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			UnityEngine.GameObject fromPositionTarget = zUITweenPosition.FromPositionTarget;
			ToLua.Push(L, (UnityEngine.Object)fromPositionTarget);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FromPositionTarget on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ToPositionTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			UnityEngine.GameObject toPositionTarget = zUITweenPosition.ToPositionTarget;
			ToLua.Push(L, (UnityEngine.Object)toPositionTarget);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ToPositionTarget on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// ToLua.ToVector3 reads slot 2 as a Vector3, which is then stored into the component's from
	/// field. Setters return 0 because Lua expects no result from an assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			Vector3 from = ToLua.ToVector3(L, 2);
			zUITweenPosition.from = from;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index from on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			Vector3 to = ToLua.ToVector3(L, 2);
			zUITweenPosition.to = to;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index to on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// luaL_checkboolean reads slot 2 as a Lua boolean before it is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UseTargetPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			bool useTargetPosition = LuaDLL.luaL_checkboolean(L, 2);
			zUITweenPosition.UseTargetPosition = useTargetPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index UseTargetPosition on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// CheckUnityObject validates slot 2 as a GameObject before the target is replaced.
	/// set_ToPositionTarget below follows the same pattern for the other end of the tween.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FromPositionTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			UnityEngine.GameObject fromPositionTarget = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zUITweenPosition.FromPositionTarget = fromPositionTarget;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FromPositionTarget on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ToPositionTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenPosition zUITweenPosition = (ZUITweenPosition)obj;
			UnityEngine.GameObject toPositionTarget = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zUITweenPosition.ToPositionTarget = toPositionTarget;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ToPositionTarget on a nil value" : e.Message);
		}
		return result;
	}
}
