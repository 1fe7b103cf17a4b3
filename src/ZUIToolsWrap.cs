/// <summary>
/// Exposes the ZUITools helpers to Lua: a zero-argument constructor and three static functions, one
/// for colouring a string, one for turning a colour into a string and one for fitting a Text's
/// bounds to its content. The static functions take no receiver, so their arguments start at slot 1
/// and scripts call them on the class table. Each callback checks the argument count, converts the
/// arguments, calls ZUITools and pushes the string result where there is one.
/// </summary>
public class ZUIToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// With object as the base there is no Unity binding to fall back on; only the names
		// registered here exist on the class.
		L.BeginClass(typeof(ZUITools), typeof(object), null);
		L.RegFunction("StringSetColor", new LuaInterface.LuaCSFunction(StringSetColor));
		L.RegFunction("ColorToString", new LuaInterface.LuaCSFunction(ColorToString));
		L.RegFunction("FixTextBoundsToItsContent", new LuaInterface.LuaCSFunction(FixTextBoundsToItsContent));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateZUITools));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateZUITools(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// New accepts only an empty argument list; any other count raises the "invalid
			// arguments" error below.
			if (count == 0)
			{
				ZUITools obj = new ZUITools();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ZUITools.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StringSetColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The colour is read from slot 2 with ToColor.
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			System.String o = ZUITools.StringSetColor(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ColorToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 1);
			System.String o = ZUITools.ColorToString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FixTextBoundsToItsContent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			// CheckUnityObject raises a Lua error unless slot 1 holds a UnityEngine.UI.Text.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.UI.Text));
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			System.Boolean arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			// The fourth argument arrives as a double and is narrowed to float.
			System.Single arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			ZUITools.FixTextBoundsToItsContent(arg0, arg1, arg2, arg3);
			return 0;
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
}
