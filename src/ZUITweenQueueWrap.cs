/*
 * Gives Lua scripts control over a ZUITweenQueue component, which Lua sees as a MonoBehaviour
 * subclass. The queue can be started from the beginning or from a chosen index after a wait,
 * reset, finished, or checked for completion. Its StartOnStart flag, RepeatCount, OnComplete
 * callback and list of ZUITween items can be read and written as properties. Each callback takes
 * the queue from slot 1, converts any further Lua arguments to C# types, and returns the number of
 * values pushed back. A C# exception is handed to toluaL_exception, which reports it to Lua as an
 * error.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class ZUITweenQueueWrap
{
	public ZUITweenQueueWrap()
	{
	}
	/// <summary>
	/// The names given to RegFunction are what Lua code calls, including "Finsh". All registrations
	/// must fall between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUITweenQueue), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.Begin));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.Reset));
		L.RegFunction("BeginWith", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.BeginWith));
		L.RegFunction("IsFinished", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.IsFinished));
		L.RegFunction("Finsh", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.Finsh));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.Lua_ToString));
		L.RegVar("StartOnStart", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.get_StartOnStart), new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.set_StartOnStart));
		L.RegVar("RepeatCount", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.get_RepeatCount), new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.set_RepeatCount));
		L.RegVar("OnComplete", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.get_OnComplete), new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.set_OnComplete));
		L.RegVar("TweenQueue", new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.get_TweenQueue), new LuaInterface.LuaCSFunction(ZUITweenQueueWrap.set_TweenQueue));
		L.EndClass();
	}
	/// <summary>
	/// queue:Begin() takes only the receiver. CheckArgsCount requires exactly one slot, and the
	/// callback pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Begin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)ToLua.CheckObject(L, 1, typeof(ZUITweenQueue));
			zUITweenQueue.Begin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Reset has the same shape as Begin: one slot and no result. Any exception the component
	/// throws is turned into a Lua error instead of escaping the callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)ToLua.CheckObject(L, 1, typeof(ZUITweenQueue));
			zUITweenQueue.Reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// The Lua call is queue:BeginWith(index, wait), which is three slots in total.
	/// luaL_checknumber rejects a non-number. The index is truncated toward zero by the int cast,
	/// so 2.9 becomes 2 and -1.5 becomes -1. The wait is narrowed from double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginWith(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)ToLua.CheckObject(L, 1, typeof(ZUITweenQueue));
			int startIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			float wait = (float)LuaDLL.luaL_checknumber(L, 3);
			zUITweenQueue.BeginWith(startIndex, wait);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// This is the only method callback here that returns a value. It pushes the boolean from
	/// IsFinished and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsFinished(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)ToLua.CheckObject(L, 1, typeof(ZUITweenQueue));
			bool b = zUITweenQueue.IsFinished();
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
	/// Finsh is exposed to Lua under that exact name, so scripts must spell it the same way. It
	/// takes only the receiver and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Finsh(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)ToLua.CheckObject(L, 1, typeof(ZUITweenQueue));
			zUITweenQueue.Finsh();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Lua's == on two queue userdata ends up here. Both slots are cast to UnityEngine.Object and
	/// compared with Unity's == operator, and the result is pushed as a boolean.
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
	/// Backs tostring(). It pushes nil instead of raising an error when slot 1 has no object, and
	/// it has no try block.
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
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartOnStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			bool startOnStart = zUITweenQueue.StartOnStart;
			LuaDLL.lua_pushboolean(L, startOnStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index StartOnStart on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// RepeatCount is pushed with lua_pushinteger, so Lua receives it as an integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RepeatCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			int repeatCount = zUITweenQueue.RepeatCount;
			LuaDLL.lua_pushinteger(L, repeatCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RepeatCount on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// The stored delegate is pushed as a Delegate. The getter does not turn it back into a Lua
	/// function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			ZUITween.OnTweenComplete onComplete = zUITweenQueue.OnComplete;
			ToLua.Push(L, (Delegate)onComplete);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnComplete on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// The list is pushed with PushObject, the general object push, instead of a Unity-object or
	/// value-type overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TweenQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			List<ZUITween> tweenQueue = zUITweenQueue.TweenQueue;
			ToLua.PushObject(L, tweenQueue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenQueue on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StartOnStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			bool startOnStart = LuaDLL.luaL_checkboolean(L, 2);
			zUITweenQueue.StartOnStart = startOnStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index StartOnStart on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// As in BeginWith, the number in slot 2 is truncated toward zero by the int cast before it is
	/// stored, so 3.7 sets RepeatCount to 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RepeatCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			int repeatCount = (int)LuaDLL.luaL_checknumber(L, 2);
			zUITweenQueue.RepeatCount = repeatCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RepeatCount on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// This setter uses the same branch as ZUITweenJoint.Begin. A Lua function in slot 2 is wrapped
	/// through DelegateFactory into a ZUITween.OnTweenComplete. Any other value is checked by
	/// CheckObject as an existing delegate of that type. The result replaces OnComplete and nothing
	/// is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			ZUITween.OnTweenComplete onComplete = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onComplete = (ZUITween.OnTweenComplete)ToLua.CheckObject(L, 2, typeof(ZUITween.OnTweenComplete));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onComplete = (DelegateFactory.CreateDelegate(typeof(ZUITween.OnTweenComplete), func) as ZUITween.OnTweenComplete);
			}
			zUITweenQueue.OnComplete = onComplete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnComplete on a nil value" : e.Message);
		}
		return result;
	}
	/// <summary>
	/// Slot 2 must hold a List&lt;ZUITween&gt; object, as checked by CheckObject. That list is
	/// assigned directly to TweenQueue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TweenQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenQueue zUITweenQueue = (ZUITweenQueue)obj;
			List<ZUITween> tweenQueue = (List<ZUITween>)ToLua.CheckObject(L, 2, typeof(List<ZUITween>));
			zUITweenQueue.TweenQueue = tweenQueue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenQueue on a nil value" : e.Message);
		}
		return result;
	}
}
