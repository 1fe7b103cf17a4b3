/// <summary>
/// Binds Tower.StaticParam.OpenTipsWndParam to Lua with a zero-argument New, a __tostring
/// metamethod and one read/write string field, m_content. Callbacks read the receiver from stack
/// slot 1 and return the count of values they push.
/// </summary>
public class Tower_StaticParam_OpenTipsWndParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.OpenTipsWndParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_OpenTipsWndParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_content", get_m_content, set_m_content);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_OpenTipsWndParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// New accepts no arguments; a nonzero count goes to luaL_throw with the ctor message.
			if (count == 0)
			{
				Tower.StaticParam.OpenTipsWndParam obj = new Tower.StaticParam.OpenTipsWndParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.OpenTipsWndParam.New");
			}
		}
		catch(System.Exception e)
		{
			// Exceptions from construction become Lua errors through toluaL_exception.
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
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_content(System.IntPtr L)
	{
		// Declared outside the try so the catch can report a nil receiver as an indexing error on
		// m_content, and other failures with e.Message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.OpenTipsWndParam obj = (Tower.StaticParam.OpenTipsWndParam)o;
			string ret = obj.m_content;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_content on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_content(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.OpenTipsWndParam obj = (Tower.StaticParam.OpenTipsWndParam)o;
			// The new text comes from slot 2 via CheckString and is assigned only after that call
			// returns.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.m_content = arg0;
			// No value is returned to Lua after the assignment.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_content on a nil value" : e.Message);
		}
	}
}
