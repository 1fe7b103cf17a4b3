/// <summary>
/// Exposes the LuaLanguage component to Lua through the tolua binding layer. Register opens a class
/// table with MonoBehaviour as its base, binds equality and tostring metamethods and a languages
/// property with a getter and setter, then closes the class. Each callback reads its arguments from
/// the Lua stack and returns how many values it pushed. The equality and property callbacks turn a
/// caught exception into a Lua error through toluaL_exception.
/// </summary>
public class LuaLanguageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaLanguage), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("languages", new LuaInterface.LuaCSFunction(get_languages), new LuaInterface.LuaCSFunction(set_languages));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object a = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object b = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded equality, so a destroyed object compares equal
			// to null instead of by plain reference.
			bool o = a == b;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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
		// Either a string or nil is pushed, so this always reports one result.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_languages(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaLanguage luaLanguage = (LuaLanguage)obj;
			LuaLanguage.LanguageContent[] array = luaLanguage.languages;
			LuaInterface.ToLua.Push(L, (System.Array)array);
			result = 1;
		}
		catch (System.Exception ex)
		{
			// A nil first argument casts to null and fails at the field access, so the message
			// names the property instead of echoing that exception.
			result = LuaInterface.LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index languages on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_languages(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaLanguage luaLanguage = (LuaLanguage)obj;
			LuaLanguage.LanguageContent[] languages = LuaInterface.ToLua.CheckObjectArray<LuaLanguage.LanguageContent>(L, 2);
			luaLanguage.languages = languages;
			// A setter leaves nothing on the stack, so it reports zero results.
			result = 0;
		}
		catch (System.Exception ex)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index languages on a nil value");
		}
		return result;
	}
}
