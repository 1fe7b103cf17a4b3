/*
 * Exposes ZUITweenRotation to Lua through tolua: Register builds the class table with ZUITween as
 * its base and binds each Lua-visible name to one of the static callbacks below. Each callback
 * receives the raw Lua state and reads its arguments by stack index, with the receiver at index 1.
 * It then calls or reads the C# member, pushes any result, and returns the number of values
 * pushed. Exceptions thrown inside a callback go to toluaL_exception, so they reach the script as
 * Lua errors rather than unwinding into native code.
 */
using System;

public class ZUITweenRotationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket the registrations, because every RegFunction and
		// RegVar between them is attached to the ZUITweenRotation table. Passing ZUITween as the
		// base lets names not registered here resolve through the base class table.
		L.BeginClass(typeof(ZUITweenRotation), typeof(ZUITween), null);
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(Begin));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// from and to behave as fields in Lua: reading rot.from runs get_from, and assigning
		// rot.from = v runs set_from with v at stack index 2.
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
			// Only the receiver is accepted, so a dot call with no arguments, or any extra
			// argument, fails the count check. CheckObject then rejects a receiver that is not a
			// ZUITweenRotation, even if it is another ZUITween subclass.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenRotation));
			zUITweenRotation.Reverse();
			// Zero tells Lua that nothing was pushed, so the call yields no values.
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
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenRotation));
			zUITweenRotation.Begin();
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
			// Comparison goes through UnityEngine.Object's == overload, so a destroyed component
			// compares equal to a nil argument. An argument that is not a UnityEngine.Object fails
			// the cast and becomes a Lua error.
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
		// There is no try block here: when index 1 holds no object, nil is pushed instead of a
		// string, and exactly one value is returned either way.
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
	private static int get_from(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A wrong type throws InvalidCastException on the next
			// line. A nil receiver casts to null and throws on the field read, which the catch
			// reports as "attempt to index from on a nil value".
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)obj;
			// Vector3 is a struct, so Lua receives a copy; editing its x in Lua leaves the tween
			// unchanged until the vector is assigned back through set_from.
			UnityEngine.Vector3 from = zUITweenRotation.from;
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
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)obj;
			UnityEngine.Vector3 to = zUITweenRotation.to;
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
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)obj;
			// ToVector3 converts the value at index 2 into a new struct that replaces the whole
			// field.
			UnityEngine.Vector3 from = LuaInterface.ToLua.ToVector3(L, 2);
			zUITweenRotation.from = from;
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
			ZUITweenRotation zUITweenRotation = (ZUITweenRotation)obj;
			UnityEngine.Vector3 to = LuaInterface.ToLua.ToVector3(L, 2);
			zUITweenRotation.to = to;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index to on a nil value");
		}
		return result;
	}
}
