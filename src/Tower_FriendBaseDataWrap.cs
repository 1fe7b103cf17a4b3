/// <summary>
/// Exposes Tower.FriendBaseData to Lua. Register builds a Lua class table for it with a
/// zero-argument New, a __tostring hook and five read-write fields: roleId, roleName, profession,
/// transLevel and level. Each field is backed by a getter and a setter callback. Every callback
/// receives the raw Lua state and takes the target object from stack slot 1; setters also take the
/// new value from slot 2. Each callback returns how many values it left on the stack, and C#
/// exceptions are caught and passed to toluaL_exception so they surface as Lua errors.
/// </summary>
public class Tower_FriendBaseDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered until EndClass attaches to this type's table, with System.Object
		// given as its base.
		L.BeginClass(typeof(Tower.FriendBaseData), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_FriendBaseData));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each field gets both a getter and a setter, so Lua can read obj.roleId and also assign
		// to it.
		L.RegVar("roleId", new LuaInterface.LuaCSFunction(get_roleId), new LuaInterface.LuaCSFunction(set_roleId));
		L.RegVar("roleName", new LuaInterface.LuaCSFunction(get_roleName), new LuaInterface.LuaCSFunction(set_roleName));
		L.RegVar("profession", new LuaInterface.LuaCSFunction(get_profession), new LuaInterface.LuaCSFunction(set_profession));
		L.RegVar("transLevel", new LuaInterface.LuaCSFunction(get_transLevel), new LuaInterface.LuaCSFunction(set_transLevel));
		L.RegVar("level", new LuaInterface.LuaCSFunction(get_level), new LuaInterface.LuaCSFunction(set_level));
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback, which AOT platforms need before Lua can call it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_FriendBaseData(System.IntPtr L)
	{
		try
		{
			#region argc == 0
			// Counts the arguments on the Lua stack: FriendBaseData.New() gives 0 and builds an
			// object, while FriendBaseData.New(5) gives 1 and falls through to the error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.FriendBaseData obj = new Tower.FriendBaseData();
				LuaInterface.ToLua.PushObject(L, obj);
				// One return value: the new object just pushed.
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.FriendBaseData.New");
			#endregion
		}
		catch (System.Exception e)
		{
			// Any exception from the constructor or the push becomes a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Slot 1 holds the object __tostring was invoked on.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// A null object yields Lua nil instead of a string, and either branch returns one
			// value.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roleId(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a null target apart from other failures.
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			// A null o or an object of another type makes this cast or the field read below throw,
			// and the catch reports it.
			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			string ret = obj.roleId;
			// The string is pushed as is, and returning 1 tells Lua that one value is waiting.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When slot 1 gave null, the message reads like a Lua nil-index error; otherwise the
			// exception's own message is kept.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roleName(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			string ret = obj.roleName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_profession(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			// Integer fields use lua_pushinteger instead of lua_pushstring but otherwise follow
			// the same shape as the string getters.
			int ret = obj.profession;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index profession on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_transLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			int ret = obj.transLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			int ret = obj.level;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roleId(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			// Slot 2 holds the right-hand side of the Lua assignment, for example "x" in
			// obj.roleId = "x".
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.roleId = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roleName(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.roleName = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_profession(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			// luaL_checknumber raises a Lua error for a non-number and otherwise returns a double.
			// The cast then truncates toward zero, so 3.9 stores 3 and -2.5 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.profession = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index profession on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_transLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.transLevel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			#region Validate object
			o = LuaInterface.ToLua.ToObject(L, 1);
			#endregion

			Tower.FriendBaseData obj = (Tower.FriendBaseData)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// transLevel and level are stored after the same double-to-int truncation as
			// profession.
			obj.level = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// Setters report failures with the same nil-index message that the getter for this
			// field uses.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index level on a nil value" : e.Message);
		}
	}
}
