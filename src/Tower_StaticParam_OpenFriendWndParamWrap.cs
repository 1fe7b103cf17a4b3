/// <summary>
/// Binds Tower.StaticParam.OpenFriendWndParam to Lua with a zero-argument New, a __tostring
/// metamethod and a read/write string field, roleId. The getter pushes the field and returns 1; the
/// setter reads a string from stack slot 2 and returns 0.
/// </summary>
public class Tower_StaticParam_OpenFriendWndParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.OpenFriendWndParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_OpenFriendWndParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("roleId", get_roleId, set_roleId);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_OpenFriendWndParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Any argument to New, for example New("x"), makes count 1 and raises the ctor error.
			if (count == 0)
			{
				Tower.StaticParam.OpenFriendWndParam obj = new Tower.StaticParam.OpenFriendWndParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.OpenFriendWndParam.New");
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
			// ToString on the wrapped object supplies the text, so its format is whatever that
			// type defines.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roleId(System.IntPtr L)
	{
		// Kept outside the try so a nil receiver, which fails at the field read, gets the message
		// naming roleId instead of e.Message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.OpenFriendWndParam obj = (Tower.StaticParam.OpenFriendWndParam)o;
			string ret = obj.roleId;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roleId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.OpenFriendWndParam obj = (Tower.StaticParam.OpenFriendWndParam)o;
			// CheckString reads slot 2 before roleId is assigned, so a failed check leaves the
			// field unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.roleId = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}
}
