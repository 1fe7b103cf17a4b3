/*
 * Makes ZUIWordsTyper callable from Lua through tolua. Register creates the class table with
 * MonoBehaviour as its base and maps the names DoType, DisplayAll, Speed and TargetTxt to static
 * callbacks. DoType is the main entry: it accepts a string and a completion callback, turns a Lua
 * function into an Action when needed, and passes both to the component. Speed and TargetTxt are
 * exposed as readable and writable fields. Any exception raised inside a callback is turned into a
 * Lua error.
 */
using System;

public class ZUIWordsTyperWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The registrations between BeginClass and EndClass all belong to the ZUIWordsTyper table.
		// Lookups for names not registered here fall through to MonoBehaviour.
		L.BeginClass(typeof(ZUIWordsTyper), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("DoType", new LuaInterface.LuaCSFunction(DoType));
		L.RegFunction("DisplayAll", new LuaInterface.LuaCSFunction(DisplayAll));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("Speed", new LuaInterface.LuaCSFunction(get_Speed), new LuaInterface.LuaCSFunction(set_Speed));
		L.RegVar("TargetTxt", new LuaInterface.LuaCSFunction(get_TargetTxt), new LuaInterface.LuaCSFunction(set_TargetTxt));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DoType(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three arguments are needed: the receiver, the text and the completion
			// callback. Leaving the callback out makes the count check fail.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIWordsTyper));
			// CheckString requires a string at index 2 and raises an error otherwise.
			string inWords = LuaInterface.ToLua.CheckString(L, 2);
			Action p;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 3);
			// The callback may be a plain Lua function, which is wrapped into an Action below, or
			// an existing Action object passed through CheckObject.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				p = (Action)LuaInterface.ToLua.CheckObject(L, 3, typeof(Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
				// The Lua function is wrapped by DelegateFactory. If the factory yields something
				// other than an Action, the as cast leaves p null and DoType receives no callback.
				p = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			zUIWordsTyper.DoType(inWords, p);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DisplayAll(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIWordsTyper));
			// Takes only the receiver and forwards to DisplayAll; nothing is returned to Lua.
			zUIWordsTyper.DisplayAll();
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
			// UnityEngine.Object's == is used, so a destroyed typer compares equal to nil.
			// Arguments that are not Unity objects fail the cast and produce a Lua error.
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
		// Always returns one value: the object's string form, or nil when index 1 holds no object.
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
	private static int get_Speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is read without a type check. A nil receiver throws when Speed is read,
			// and the catch reports it as "attempt to index Speed on a nil value".
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)obj;
			float speed = zUIWordsTyper.Speed;
			LuaInterface.LuaDLL.lua_pushnumber(L, speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Speed on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TargetTxt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)obj;
			UnityEngine.UI.Text targetTxt = zUIWordsTyper.TargetTxt;
			// The Text component is pushed as a Unity object, so Lua receives a reference to the
			// component itself.
			LuaInterface.ToLua.Push(L, targetTxt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index TargetTxt on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)obj;
			// The Lua number is narrowed from double to float. For example, 30.5 stays exact,
			// while 0.05 is stored as the nearest float.
			float speed = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUIWordsTyper.Speed = speed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Speed on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TargetTxt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIWordsTyper zUIWordsTyper = (ZUIWordsTyper)obj;
			// CheckUnityObject requires index 2 to hold a UnityEngine.UI.Text; any other type
			// raises an error, and the current target is then left unchanged.
			UnityEngine.UI.Text targetTxt = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			zUIWordsTyper.TargetTxt = targetTxt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index TargetTxt on a nil value");
		}
		return result;
	}
}
