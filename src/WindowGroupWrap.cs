/// <summary>
/// Exposes WindowGroup components to Lua through tolua. Register declares the class as a
/// MonoBehaviour subtype and binds an equality metamethod, a string conversion, getter/setter pairs
/// for five fields and a read-only layerToInt. Each accessor is a static callback that takes the
/// target object from Lua stack slot 1 and casts it. A getter then pushes one value and returns 1,
/// while a setter reads the new value from slot 2, assigns it and returns 0. Exceptions are caught
/// and passed to toluaL_exception, which turns them into Lua errors instead of letting them escape
/// the callback.
/// </summary>
public class WindowGroupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table and EndClass closes it, so every RegFunction and RegVar
		// call must sit between them to be attached to WindowGroup.
		L.BeginClass(typeof(WindowGroup), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("group", new LuaInterface.LuaCSFunction(get_group), new LuaInterface.LuaCSFunction(set_group));
		L.RegVar("rejection", new LuaInterface.LuaCSFunction(get_rejection), new LuaInterface.LuaCSFunction(set_rejection));
		L.RegVar("dependent", new LuaInterface.LuaCSFunction(get_dependent), new LuaInterface.LuaCSFunction(set_dependent));
		L.RegVar("layer", new LuaInterface.LuaCSFunction(get_layer), new LuaInterface.LuaCSFunction(set_layer));
		L.RegVar("canBeHide", new LuaInterface.LuaCSFunction(get_canBeHide), new LuaInterface.LuaCSFunction(set_canBeHide));
		// Passing null as the setter makes layerToInt readable but not assignable from Lua.
		L.RegVar("layerToInt", new LuaInterface.LuaCSFunction(get_layerToInt), null);
		L.EndClass();
	}
	
	/// <summary>
	/// The MonoPInvokeCallback attribute lets this static method serve as a native callback on
	/// ahead-of-time compiled platforms, where Lua calls back into C#.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly two operands are required, because Lua passes both sides of == to the
			// metamethod.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used, and
			// a destroyed component compares equal to null rather than only by reference.
			bool b = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			// No custom message is supplied here, unlike the accessors below.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// There is no try block here: if slot 1 holds no object, nil is pushed instead of a
		// string.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		// One value is pushed on either branch, so the result is always 1.
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_group(System.IntPtr L)
	{
		// o is declared before the try so the catch can tell a nil receiver from other failures.
		// For example, reading group on nil reports "attempt to index group on a nil value"; any
		// other exception reports its own message.
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A non-WindowGroup in slot 1 throws InvalidCastException here; o is already non-null,
			// so the catch reports e.Message.
			WindowGroup windowGroup = (WindowGroup)o;
			int group = windowGroup.group;
			LuaInterface.LuaDLL.lua_pushinteger(L, group);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index group on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_rejection(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			int[] rejection = windowGroup.rejection;
			// The field's int array is handed to ToLua.Push's array overload, which converts it
			// for Lua.
			LuaInterface.ToLua.Push(L, rejection);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index rejection on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dependent(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			int[] dependent = windowGroup.dependent;
			LuaInterface.ToLua.Push(L, dependent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index dependent on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_layer(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			WindowGroup.Layer layer = windowGroup.layer;
			// The Layer enum value is pushed through the enum overload of Push, not as a plain
			// integer.
			LuaInterface.ToLua.Push(L, layer);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index layer on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_canBeHide(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			bool canBeHide = windowGroup.canBeHide;
			LuaInterface.LuaDLL.lua_pushboolean(L, canBeHide);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index canBeHide on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_layerToInt(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			// layerToInt is only read here and pushed as an integer; it has no setter.
			int i = windowGroup.layerToInt;
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index layerToInt on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_group(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			// luaL_checknumber yields a double, and the int cast truncates toward zero, so 2.9
			// becomes 2 and -2.9 becomes -2.
			int group = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			windowGroup.group = group;
			// Setters leave no values on the stack, so they return 0.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index group on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_rejection(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			// Slot 2 must hold a numeric array, which CheckNumberArray converts to int[] before it
			// replaces the field.
			int[] rejection = LuaInterface.ToLua.CheckNumberArray<int>(L, 2);
			windowGroup.rejection = rejection;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index rejection on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dependent(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			int[] dependent = LuaInterface.ToLua.CheckNumberArray<int>(L, 2);
			windowGroup.dependent = dependent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index dependent on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_layer(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			// CheckObject returns the argument boxed as the Layer type; it is unboxed to int and
			// cast back to the enum before the assignment.
			WindowGroup.Layer layer = (WindowGroup.Layer)((int)LuaInterface.ToLua.CheckObject(L, 2, typeof(WindowGroup.Layer)));
			windowGroup.layer = layer;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index layer on a nil value");
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_canBeHide(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			WindowGroup windowGroup = (WindowGroup)o;
			// Slot 2 must be a Lua boolean; other types go through luaL_checkboolean's error path.
			bool canBeHide = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			windowGroup.canBeHide = canBeHide;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index canBeHide on a nil value");
		}
		return result;
	}
}
