/*
 * Binds ZUITweenScale to Lua with the same tolua wrapper shape as the other tween wrappers: one
 * Register call creates the class table on top of ZUITween, and every exposed name maps to a
 * static callback. The callbacks validate the Lua stack and forward to the scale component. For
 * from and to, values move between Lua and the component's Vector3 fields. A failure inside any
 * callback is turned into a Lua error by toluaL_exception instead of escaping as a managed
 * exception.
 */
using System;

public class ZUITweenScaleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The base type argument makes this table inherit ZUITween's registered members, so the
		// names added below only cover what the scale tween exposes itself.
		L.BeginClass(typeof(ZUITweenScale), typeof(ZUITween), null);
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(Begin));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("from", new LuaInterface.LuaCSFunction(get_from), new LuaInterface.LuaCSFunction(set_from));
		L.RegVar("to", new LuaInterface.LuaCSFunction(get_to), new LuaInterface.LuaCSFunction(set_to));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Reverse(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly one argument, the receiver, which must be a ZUITweenScale; a plain
			// ZUITween or a rotation tween is rejected here before Reverse runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenScale));
			zUITweenScale.Reverse();
			result = 0;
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
			// Begin takes no parameters beyond the receiver, so the count check is 1, the same as
			// for Reverse.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenScale));
			zUITweenScale.Begin();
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
			// UnityEngine.Object equality treats a destroyed object as equal to null. For example,
			// comparing a scale tween that was destroyed with nil yields true.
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
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			// The pushed text is whatever the object's ToString returns. A missing object yields
			// nil, and the count returned stays 1.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is fetched without a type check so that the catch can tell nil (obj
			// null) from other failures. Only the nil case gets the "attempt to index from"
			// message; every other exception keeps its own text.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)obj;
			UnityEngine.Vector3 from = zUITweenScale.from;
			// Pushes a copy of the struct, so the field cannot be changed by editing the returned
			// vector in Lua.
			LuaInterface.ToLua.Push(L, from);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index from on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)obj;
			UnityEngine.Vector3 to = zUITweenScale.to;
			LuaInterface.ToLua.Push(L, to);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index to on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)obj;
			// The new value comes from stack index 2, the right-hand side of the Lua assignment,
			// and replaces the stored vector as a whole.
			UnityEngine.Vector3 from = LuaInterface.ToLua.ToVector3(L, 2);
			zUITweenScale.from = from;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index from on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_to(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenScale zUITweenScale = (ZUITweenScale)obj;
			// A non-vector value at index 2 makes ToVector3 fail, and the field keeps its previous
			// value because the assignment never runs.
			UnityEngine.Vector3 to = LuaInterface.ToLua.ToVector3(L, 2);
			zUITweenScale.to = to;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index to on a nil value");
		}
		return result;
	}
}
