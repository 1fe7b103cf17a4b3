/*
 * Exposes the ZUITweenJoint component to Lua. Register declares the class with MonoBehaviour as
 * its Lua base and binds each Lua name to one of the static callbacks below. Each callback reads
 * its receiver from stack slot 1 and any argument from slot 2, forwards the call or property
 * access to the component, and returns how many values it pushed back. A C# exception is passed to
 * toluaL_exception, and its return value becomes the callback's result.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ZUITweenJointWrap
{
	public ZUITweenJointWrap()
	{
	}
	/// <summary>
	/// Every RegFunction and RegVar call must come after BeginClass and before EndClass, because
	/// each one adds to the class that BeginClass opened.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUITweenJoint), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.Begin));
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.Reverse));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter, so reading joint.TweenFirst in Lua runs
		// get_TweenFirst and assigning to it runs set_TweenFirst.
		L.RegVar("TweenFirst", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.get_TweenFirst), new LuaInterface.LuaCSFunction(ZUITweenJointWrap.set_TweenFirst));
		L.RegVar("TweenSecond", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.get_TweenSecond), new LuaInterface.LuaCSFunction(ZUITweenJointWrap.set_TweenSecond));
		L.RegVar("StartOnStart", new LuaInterface.LuaCSFunction(ZUITweenJointWrap.get_StartOnStart), new LuaInterface.LuaCSFunction(ZUITweenJointWrap.set_StartOnStart));
		L.EndClass();
	}
	/// <summary>
	/// The Lua call is joint:Begin(callback), which is exactly two stack slots. A Lua function is
	/// wrapped into a ZUITween.OnTweenComplete through DelegateFactory. Any other value must
	/// already be such a delegate, as checked by CheckObject. The callback returns 0 because
	/// nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Begin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)ToLua.CheckObject(L, 1, typeof(ZUITweenJoint));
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
			zUITweenJoint.Begin(onComplete);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reverse(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)ToLua.CheckObject(L, 1, typeof(ZUITweenJoint));
			zUITweenJoint.Reverse();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Backs Lua's ==. Both operands are cast to UnityEngine.Object so that Unity's equality
	/// operator decides the result. An operand that is not a Unity object fails the cast, and the
	/// catch turns that into a Lua error.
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
	/// Backs tostring(). Unlike the other callbacks it has no try block, and it pushes nil when
	/// slot 1 holds no object.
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
	/// obj is declared outside the try so the catch can tell the cases apart. A nil receiver throws
	/// on the property access and gets the message "attempt to index TweenFirst on a nil value".
	/// Any other failure keeps its own message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TweenFirst(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			ZUITween tweenFirst = zUITweenJoint.TweenFirst;
			// The cast to UnityEngine.Object selects the ToLua.Push overload for Unity objects.
			ToLua.Push(L, (UnityEngine.Object)tweenFirst);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenFirst on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TweenSecond(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			ZUITween tweenSecond = zUITweenJoint.TweenSecond;
			ToLua.Push(L, (UnityEngine.Object)tweenSecond);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenSecond on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartOnStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			bool startOnStart = zUITweenJoint.StartOnStart;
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
	/// The setters push nothing and return 0. CheckUnityObject validates that slot 2 holds a
	/// ZUITween before it is assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TweenFirst(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			ZUITween tweenFirst = (ZUITween)ToLua.CheckUnityObject(L, 2, typeof(ZUITween));
			zUITweenJoint.TweenFirst = tweenFirst;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenFirst on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TweenSecond(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			ZUITween tweenSecond = (ZUITween)ToLua.CheckUnityObject(L, 2, typeof(ZUITween));
			zUITweenJoint.TweenSecond = tweenSecond;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TweenSecond on a nil value" : e.Message);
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
			ZUITweenJoint zUITweenJoint = (ZUITweenJoint)obj;
			bool startOnStart = LuaDLL.luaL_checkboolean(L, 2);
			zUITweenJoint.StartOnStart = startOnStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index StartOnStart on a nil value" : e.Message);
		}
		return result;
	}
}
