/// <summary>
/// Exposes ZUIImage to Lua as a class deriving from UnityEngine.UI.Image, with its Gray and Blur switches.
/// </summary>
public class ZUIImageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Declaring UnityEngine.UI.Image as the base lets Lua reach Image members through this
		// class. Only Gray and Blur are added here, each readable and writable.
		L.BeginClass(typeof(ZUIImage), typeof(UnityEngine.UI.Image));
		// __eq gives Lua comparisons between two of these userdata the equality rule in
		// op_Equality below.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("Gray", new LuaInterface.LuaCSFunction(get_Gray), new LuaInterface.LuaCSFunction(set_Gray));
		L.RegVar("Blur", new LuaInterface.LuaCSFunction(get_Blur), new LuaInterface.LuaCSFunction(set_Blur));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both sides are cast to UnityEngine.Object so Unity's overloaded == decides equality.
			// Under that rule, a destroyed image compares equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// A null result is pushed as nil instead of calling ToString on it.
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
	static int get_Gray(System.IntPtr L)
	{
		object o = null;

		try
		{
			// o is set before the cast so the catch can report "attempt to index Gray on a nil
			// value" when Lua indexes a nil instance.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIImage obj = (ZUIImage)o;
			bool ret = obj.Gray;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gray on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Blur(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Blur uses the same nil handling as Gray, with its own name in the message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIImage obj = (ZUIImage)o;
			bool ret = obj.Blur;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Blur on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Gray(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIImage obj = (ZUIImage)o;
			// The value at index 2 is read through luaL_checkboolean before anything is assigned,
			// so a failed check leaves Gray unchanged.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Gray = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gray on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Blur(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIImage obj = (ZUIImage)o;
			// As with Gray, a value rejected by luaL_checkboolean raises an error before Blur is
			// touched.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Blur = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Blur on a nil value" : e.Message);
		}
	}
}
