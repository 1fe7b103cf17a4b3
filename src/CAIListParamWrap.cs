/// <summary>
/// Exposes CAIListParam to Lua: the step list ("1+x+y+z;2+serialId;3+0") and the first step that
/// Lua fills before it dispatches AIList; evtId, boolValue and objValue come from Tower.CNewAIParam.
/// </summary>
public class CAIListParamWrap
{
	/// <summary>
	/// Base type Tower.CNewAIParam is registered, so Lua also sees the members inherited from it on
	/// these objects.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CAIListParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateCAIListParam));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("m_start", new LuaInterface.LuaCSFunction(get_m_start), new LuaInterface.LuaCSFunction(set_m_start));
		L.RegVar("m_aiList", new LuaInterface.LuaCSFunction(get_m_aiList), new LuaInterface.LuaCSFunction(set_m_aiList));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateCAIListParam(System.IntPtr L)
	{
		try
		{
			#region argc == 0
			// Only a call with no arguments builds an object; any argument count at all raises a
			// Lua error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CAIListParam obj = new CAIListParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// luaL_throw raises the error in Lua; its return value only satisfies the method
			// signature.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CAIListParam.New");
			#endregion
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Returns one value in every case: the object's text, or nil when the object is nil.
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
	static int get_m_start(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A nil self casts to null, and reading the field then throws; the catch turns that
			// into the nil-index message, while any other exception passes its own message on.
			CAIListParam obj = (CAIListParam)o;
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_start);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_start on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_aiList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CAIListParam obj = (CAIListParam)o;
			LuaInterface.LuaDLL.lua_pushstring(L, obj.m_aiList);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_aiList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_start(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CAIListParam obj = (CAIListParam)o;
			// The Lua number is truncated toward zero, so 2.7 stores 2 and -2.7 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_start = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_start on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_aiList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CAIListParam obj = (CAIListParam)o;
			// CheckString raises a Lua error when argument 2 is not a string, and the field is
			// then left unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.m_aiList = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_aiList on a nil value" : e.Message);
		}
	}
}
