/// <summary>
/// Exposes ZUITweenColor to Lua as a class based on ZUITween, so members not registered here
/// resolve through the ZUITween binding. Reverse and Begin each take only the tween and forward the
/// call. The from and to colours are read and written through getter and setter pairs that convert
/// between Lua values and UnityEngine.Color. Equality and tostring follow the same pattern as the
/// other wrappers.
/// </summary>
public class ZUITweenColorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUITweenColor), typeof(ZUITween), null);
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(Begin));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("from", new LuaInterface.LuaCSFunction(get_from), new LuaInterface.LuaCSFunction(set_from));
		L.RegVar("to", new LuaInterface.LuaCSFunction(get_to), new LuaInterface.LuaCSFunction(set_to));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error unless slot 1 holds a ZUITweenColor.
			ZUITweenColor obj = (ZUITweenColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenColor));
			obj.Reverse();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Begin(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITweenColor obj = (ZUITweenColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITweenColor));
			// Begin gets the same one-argument check as Reverse.
			obj.Begin();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == makes a destroyed tween compare equal to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_from(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A nil receiver makes the field read below throw, and the catch reports the nil-index
			// message.
			ZUITweenColor obj = (ZUITweenColor)o;
			UnityEngine.Color ret = obj.from;
			// Color is a struct, so ret is a copy. Changing the value Lua receives does not change
			// the tween until it is assigned back through set_from.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index from on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_to(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenColor obj = (ZUITweenColor)o;
			// Same as get_from: the pushed colour is a copy, and edits reach the tween only
			// through set_to.
			UnityEngine.Color ret = obj.to;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index to on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_from(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenColor obj = (ZUITweenColor)o;
			// ToColor reads the colour from slot 2; the struct is then stored by value in the
			// field.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.from = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index from on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_to(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITweenColor obj = (ZUITweenColor)o;
			// Same conversion as set_from, stored in the to field.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.to = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index to on a nil value");
		}
	}
}
