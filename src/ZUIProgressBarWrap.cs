/*
 * Exposes ZUIProgressBar components to Lua through the ToLua bridge. Register binds a Lua class
 * table to one static callback per method, metamethod and property. Each callback reads its
 * arguments off the Lua stack, with the component itself at index 1. It then forwards the call to
 * the C# object and returns how many values it pushed back. Any exception thrown along the way is
 * turned into a Lua error by toluaL_exception rather than escaping into native code.
 */
using System;
using LuaInterface;

public class ZUIProgressBarWrap
{
	public static void Register(LuaState L)
	{
		// Registering MonoBehaviour as the base lets Lua lookups that miss the names below fall
		// back to the base class bindings. Every RegFunction and RegVar call must sit between
		// BeginClass and EndClass, or it lands on the wrong class table.
		L.BeginClass(typeof(ZUIProgressBar), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("TweenToValue", new LuaCSFunction(ZUIProgressBarWrap.TweenToValue));
		// These names are Lua metamethods: __eq is used by the == operator and __tostring by
		// tostring() and print().
		L.RegFunction("__eq", new LuaCSFunction(ZUIProgressBarWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ZUIProgressBarWrap.Lua_ToString));
		// Each RegVar pairs a getter and a setter, so reading or assigning bar.RawValue in Lua
		// calls get_RawValue or set_RawValue.
		L.RegVar("RawValue", new LuaCSFunction(ZUIProgressBarWrap.get_RawValue), new LuaCSFunction(ZUIProgressBarWrap.set_RawValue));
		L.RegVar("Offset", new LuaCSFunction(ZUIProgressBarWrap.get_Offset), new LuaCSFunction(ZUIProgressBarWrap.set_Offset));
		L.RegVar("Type", new LuaCSFunction(ZUIProgressBarWrap.get_Type), new LuaCSFunction(ZUIProgressBarWrap.set_Type));
		L.RegVar("FrontGroundFillBackGround", new LuaCSFunction(ZUIProgressBarWrap.get_FrontGroundFillBackGround), new LuaCSFunction(ZUIProgressBarWrap.set_FrontGroundFillBackGround));
		L.RegVar("AutoSetPivot", new LuaCSFunction(ZUIProgressBarWrap.get_AutoSetPivot), new LuaCSFunction(ZUIProgressBarWrap.set_AutoSetPivot));
		L.RegVar("AutoSetAnchor", new LuaCSFunction(ZUIProgressBarWrap.get_AutoSetAnchor), new LuaCSFunction(ZUIProgressBarWrap.set_AutoSetAnchor));
		L.RegVar("Foreground", new LuaCSFunction(ZUIProgressBarWrap.get_Foreground), new LuaCSFunction(ZUIProgressBarWrap.set_Foreground));
		L.RegVar("Background", new LuaCSFunction(ZUIProgressBarWrap.get_Background), new LuaCSFunction(ZUIProgressBarWrap.set_Background));
		L.RegVar("Value", new LuaCSFunction(ZUIProgressBarWrap.get_Value), new LuaCSFunction(ZUIProgressBarWrap.set_Value));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenToValue(IntPtr L)
	{
		int result;
		try
		{
			// The count of 3 includes the component itself, so a Lua call written as
			// bar:TweenToValue(0.5, 1) passes the check and bar.TweenToValue(0.5, 1) does not.
			ToLua.CheckArgsCount(L, 3);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)ToLua.CheckObject(L, 1, typeof(ZUIProgressBar));
			// Lua numbers arrive as doubles and are narrowed to float, so values beyond float
			// precision are rounded. A non-number argument raises a Lua error here before the
			// tween is called.
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			float value2 = (float)LuaDLL.luaL_checknumber(L, 3);
			zuiprogressBar.TweenToValue(value, value2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands must be Unity objects, or the cast throws and the catch raises a Lua
			// error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// The comparison uses UnityEngine.Object's overloaded ==, which also treats a
			// destroyed object as equal to null. A plain reference check would not do that.
			bool b = x == y;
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
	private static int Lua_ToString(IntPtr L)
	{
		// This path has no try/catch. A nil or missing argument yields a pushed nil instead of an
		// error, and the function always returns 1.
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
	private static int get_RawValue(IntPtr L)
	{
		// obj is declared outside the try block so the catch can tell a nil receiver from another
		// failure when it builds the message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If Lua passed nil, this cast succeeds with null and the property read below throws.
			// The catch then reports "attempt to index RawValue on a nil value". A non-null object
			// of another type throws InvalidCastException here instead, and its own message is
			// used.
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			float rawValue = zuiprogressBar.RawValue;
			LuaDLL.lua_pushnumber(L, rawValue);
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the error on the Lua side; its return value is handed back
			// to the caller as the result count.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RawValue on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Offset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			float offset = zuiprogressBar.Offset;
			LuaDLL.lua_pushnumber(L, offset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Offset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			ZUIProgressBar.ProgressBarType type = zuiprogressBar.Type;
			// The enum goes through ToLua.Push rather than lua_pushnumber, so Lua receives the
			// enum as an object and not a plain number.
			ToLua.Push(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FrontGroundFillBackGround(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			bool frontGroundFillBackGround = zuiprogressBar.FrontGroundFillBackGround;
			// Booleans are pushed as real Lua booleans, so a false value tests false in a Lua if.
			LuaDLL.lua_pushboolean(L, frontGroundFillBackGround);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FrontGroundFillBackGround on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AutoSetPivot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			bool autoSetPivot = zuiprogressBar.AutoSetPivot;
			LuaDLL.lua_pushboolean(L, autoSetPivot);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AutoSetPivot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AutoSetAnchor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			bool autoSetAnchor = zuiprogressBar.AutoSetAnchor;
			LuaDLL.lua_pushboolean(L, autoSetAnchor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AutoSetAnchor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Foreground(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			UnityEngine.GameObject foreground = zuiprogressBar.Foreground;
			// The GameObject is pushed as a userdata reference to the same scene object, so Lua
			// can change it directly.
			ToLua.Push(L, foreground);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Foreground on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Background(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			UnityEngine.GameObject background = zuiprogressBar.Background;
			ToLua.Push(L, background);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Background on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			float value = zuiprogressBar.Value;
			LuaDLL.lua_pushnumber(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Value on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setters take the component at index 1 and the new value at index 2. That is the order a Lua
	/// assignment such as bar.RawValue = 0.3 supplies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RawValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// A non-numeric value raises a Lua error before the property is touched, so RawValue
			// is left as it was.
			float rawValue = (float)LuaDLL.luaL_checknumber(L, 2);
			zuiprogressBar.RawValue = rawValue;
			// A setter returns 0 because it pushes nothing back.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RawValue on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Offset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			float offset = (float)LuaDLL.luaL_checknumber(L, 2);
			zuiprogressBar.Offset = offset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Offset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// CheckObject returns the enum boxed. It is unboxed through int before being cast back
			// to ProgressBarType, which relies on the enum having int as its underlying type.
			ZUIProgressBar.ProgressBarType type = (ZUIProgressBar.ProgressBarType)((int)ToLua.CheckObject(L, 2, typeof(ZUIProgressBar.ProgressBarType)));
			zuiprogressBar.Type = type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrontGroundFillBackGround(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// luaL_checkboolean reads the value at index 2 as a boolean before it is stored.
			bool frontGroundFillBackGround = LuaDLL.luaL_checkboolean(L, 2);
			zuiprogressBar.FrontGroundFillBackGround = frontGroundFillBackGround;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FrontGroundFillBackGround on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AutoSetPivot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			bool autoSetPivot = LuaDLL.luaL_checkboolean(L, 2);
			zuiprogressBar.AutoSetPivot = autoSetPivot;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AutoSetPivot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AutoSetAnchor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			bool autoSetAnchor = LuaDLL.luaL_checkboolean(L, 2);
			zuiprogressBar.AutoSetAnchor = autoSetAnchor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AutoSetAnchor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Foreground(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// The second argument is checked as a GameObject. Passing a component or another type
			// raises a Lua error and leaves Foreground unchanged.
			UnityEngine.GameObject foreground = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zuiprogressBar.Foreground = foreground;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Foreground on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Background(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// Works like set_Foreground: the value is checked as a GameObject before it replaces
			// Background.
			UnityEngine.GameObject background = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			zuiprogressBar.Background = background;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Background on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIProgressBar zuiprogressBar = (ZUIProgressBar)obj;
			// As with RawValue, the double from Lua is narrowed to float before being assigned.
			float value = (float)LuaDLL.luaL_checknumber(L, 2);
			zuiprogressBar.Value = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Value on a nil value");
		}
		return result;
	}
}
