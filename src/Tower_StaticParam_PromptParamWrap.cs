/// <summary>
/// Binds Tower.StaticParam.PromptParam to Lua with a zero-argument New, a __tostring metamethod and
/// two read/write fields, the integer m_type and the boolean m_isPrompt. Register links each name
/// to a getter that pushes one value and to a setter that takes the value from stack slot 2. Every
/// getter and setter turns exceptions into Lua errors and names the field when the receiver is nil.
/// </summary>
public class Tower_StaticParam_PromptParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.PromptParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_PromptParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("m_type", get_m_type, set_m_type);
		L.RegVar("m_isPrompt", get_m_isPrompt, set_m_isPrompt);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_PromptParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only an empty argument list is accepted; New(0) has count 1 and fails with the ctor
			// error.
			if (count == 0)
			{
				Tower.StaticParam.PromptParam obj = new Tower.StaticParam.PromptParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.PromptParam.New");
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

		// A null receiver yields nil instead of a string.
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
	static int get_m_type(System.IntPtr L)
	{
		// Set inside the try before the cast so the catch knows whether the receiver was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.PromptParam obj = (Tower.StaticParam.PromptParam)o;
			int ret = obj.m_type;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_type on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_isPrompt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.PromptParam obj = (Tower.StaticParam.PromptParam)o;
			bool ret = obj.m_isPrompt;
			// Pushed as a Lua boolean, matching the type set_m_isPrompt requires.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isPrompt on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_type(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.PromptParam obj = (Tower.StaticParam.PromptParam)o;
			// Fractional numbers are truncated toward zero: 3.9 stores 3 and -0.5 stores 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_type = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_type on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_isPrompt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.PromptParam obj = (Tower.StaticParam.PromptParam)o;
			// luaL_checkboolean requires a boolean in slot 2, so other types do not change
			// m_isPrompt.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.m_isPrompt = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_isPrompt on a nil value" : e.Message);
		}
	}
}
