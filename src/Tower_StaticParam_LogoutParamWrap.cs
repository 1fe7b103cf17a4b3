/// <summary>
/// Binds Tower.StaticParam.LogoutParam to Lua. Register declares the class with a zero-argument
/// New, a __tostring metamethod and a read/write languageId field. Each of these is served by a
/// static callback below that reads the Lua stack L and returns how many values it pushed.
/// </summary>
public class Tower_StaticParam_LogoutParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.LogoutParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_LogoutParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("languageId", get_languageId, set_languageId);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_LogoutParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an object; New(1) gets count 1 and raises
			// the ctor error.
			if (count == 0)
			{
				Tower.StaticParam.LogoutParam obj = new Tower.StaticParam.LogoutParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.LogoutParam.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// When ToObject returns null, the result is nil instead of a ToString call, since this
			// callback has no try block.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_languageId(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver, reported as an indexing
		// error, from other failures, which pass on e.Message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.LogoutParam obj = (Tower.StaticParam.LogoutParam)o;
			int ret = obj.languageId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index languageId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_languageId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.LogoutParam obj = (Tower.StaticParam.LogoutParam)o;
			// The double from luaL_checknumber is truncated toward zero, so 2.9 stores 2 and -1.5
			// stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.languageId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index languageId on a nil value" : e.Message);
		}
	}
}
