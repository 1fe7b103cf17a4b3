/*
 * Publishes the ZUITween component type to Lua through tolua, and other wrappers use it as their
 * base: ZUITweenRotation and ZUITweenScale register with ZUITween as their base type. Register
 * attaches method callbacks for the tween controls, property getter and setter pairs for
 * OnComplete, StartOnStart, method and Duration, and a constructor-like OnTweenComplete function.
 * The constructor-like function turns a Lua function into the completion delegate type. Every
 * callback checks the Lua stack, converts Lua numbers, booleans and functions into the C# types
 * the component expects, and returns the count of values it pushed. The callbacks catch exceptions
 * and pass them to toluaL_exception, so the script sees a Lua error.
 */
using System;

public class ZUITweenWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// MonoBehaviour is given as the base, so members not registered below resolve through the
		// MonoBehaviour table. The BeginClass and EndClass calls must bracket every registration
		// that follows.
		L.BeginClass(typeof(ZUITween), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetDelay", new LuaInterface.LuaCSFunction(SetDelay));
		L.RegFunction("Finish", new LuaInterface.LuaCSFunction(Finish));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		L.RegFunction("IsFinished", new LuaInterface.LuaCSFunction(IsFinished));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(Begin));
		L.RegFunction("SetTime", new LuaInterface.LuaCSFunction(SetTime));
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter and a setter, so Lua code can both read and assign
		// OnComplete, StartOnStart, method and Duration as plain fields.
		L.RegVar("OnComplete", new LuaInterface.LuaCSFunction(get_OnComplete), new LuaInterface.LuaCSFunction(set_OnComplete));
		L.RegVar("StartOnStart", new LuaInterface.LuaCSFunction(get_StartOnStart), new LuaInterface.LuaCSFunction(set_StartOnStart));
		L.RegVar("method", new LuaInterface.LuaCSFunction(get_method), new LuaInterface.LuaCSFunction(set_method));
		L.RegVar("Duration", new LuaInterface.LuaCSFunction(get_Duration), new LuaInterface.LuaCSFunction(set_Duration));
		// Registered as a function rather than a variable, so a script calls
		// ZUITween.OnTweenComplete(fn) to get a delegate object it can store or compare.
		L.RegFunction("OnTweenComplete", new LuaInterface.LuaCSFunction(ZUITween_OnTweenComplete));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetDelay(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the receiver and the delay. A missing delay fails the
			// count check, and a non-numeric one fails luaL_checknumber.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			double delay = LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Lua numbers arrive as double and are narrowed to float. A value such as 0.1 is
			// stored as the nearest float, and magnitudes beyond float range become infinity.
			zUITween.SetDelay((float)delay);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Finish(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			// Only the receiver is passed; the state change happens inside ZUITween.Finish, and
			// nothing is returned to Lua.
			zUITween.Finish();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			// Same single-argument pattern as Finish. Any exception thrown by Reset surfaces as a
			// Lua error through the catch.
			zUITween.Reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsFinished(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			// The bool is pushed as a Lua boolean, and the return of 1 makes it the call's single
			// result.
			bool b = zUITween.IsFinished();
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Begin(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			zUITween.Begin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTime(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			double sec = LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The time argument is narrowed from double to float in the same way as the delay in
			// SetDelay.
			zUITween.SetTime((float)sec);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Reverse(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			zUITween.Reverse();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITween zUITween = (ZUITween)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITween));
			// OnDestroy is exposed as an ordinary callable method, so calling it from Lua runs the
			// component's own OnDestroy code directly.
			zUITween.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so a tween destroyed on the C# side
			// compares equal to nil. A non-Unity argument fails the cast and raises a Lua error.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// Runs without a try block and always returns one value: the object's string form, or nil
		// when index 1 holds no object.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Getters fetch the receiver without a type check. A nil receiver casts to null and
			// throws on the member read, and the catch maps that case to the "attempt to index ...
			// on a nil value" text; other failures keep their own message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			ZUITween.OnTweenComplete onComplete = zUITween.OnComplete;
			// The delegate itself is pushed. If no handler is set, the value pushed is null.
			LuaInterface.ToLua.Push(L, onComplete);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnComplete on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StartOnStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			bool startOnStart = zUITween.StartOnStart;
			LuaInterface.LuaDLL.lua_pushboolean(L, startOnStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index StartOnStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_method(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			ZUITween.Method method = zUITween.method;
			// The enum value is pushed as an object; the setter reads it back through CheckObject
			// with the same enum type.
			LuaInterface.ToLua.Push(L, method);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index method on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			float duration = zUITween.Duration;
			// Duration is a float widened to a Lua number, so reading it loses nothing.
			LuaInterface.LuaDLL.lua_pushnumber(L, duration);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Duration on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnComplete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			ZUITween.OnTweenComplete onTweenComplete = null;
			// OnComplete can be assigned in two ways: an existing delegate object of the right
			// type, or a bare Lua function that is wrapped into a new delegate.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// Anything that is not a Lua function must already be an OnTweenComplete delegate,
				// such as one returned by ZUITween.OnTweenComplete(fn); otherwise CheckObject
				// raises an error.
				onTweenComplete = (ZUITween.OnTweenComplete)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUITween.OnTweenComplete));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a delegate that invokes the Lua function. If it returns a
				// different type, the as cast gives null and the handler is cleared.
				onTweenComplete = (DelegateFactory.CreateDelegate(typeof(ZUITween.OnTweenComplete), func) as ZUITween.OnTweenComplete);
			}
			// The assignment replaces any previous handler rather than adding to it.
			zUITween.OnComplete = onTweenComplete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnComplete on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_StartOnStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			// luaL_checkboolean takes the value at index 2 as the new flag; the receiver is still
			// read without a type check.
			bool startOnStart = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUITween.StartOnStart = startOnStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index StartOnStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_method(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			// CheckObject returns the enum boxed as object, so the value is unboxed to int and
			// then cast to ZUITween.Method.
			ZUITween.Method method = (ZUITween.Method)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUITween.Method)));
			zUITween.method = method;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index method on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITween zUITween = (ZUITween)obj;
			// The value at index 2 must be a number; it is narrowed from double to float before it
			// is stored.
			float duration = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUITween.Duration = duration;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Duration on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ZUITween_OnTweenComplete(IntPtr L)
	{
		int result;
		try
		{
			// Index 1 must be a Lua function, otherwise CheckLuaFunction raises an error.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			Delegate d = DelegateFactory.CreateDelegate(typeof(ZUITween.OnTweenComplete), func);
			// The new delegate is pushed back as the single result, ready to be assigned to
			// OnComplete.
			LuaInterface.ToLua.Push(L, d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
