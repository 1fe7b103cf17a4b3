/// <summary>
/// Exposes GameRoleInfo to Lua: the role fields the channel SDK receives with a payment
/// (Tower.StaticParam.CPayInfoParam.SetRoleInfo), all strings.
/// </summary>
public class GameRoleInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers GameRoleInfo with Object as its base. Each RegVar below binds one field name
		// to a getter and a setter, so Lua reads and assigns these fields by name.
		L.BeginClass(typeof(GameRoleInfo), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateGameRoleInfo));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("serverName", new LuaInterface.LuaCSFunction(get_serverName), new LuaInterface.LuaCSFunction(set_serverName));
		L.RegVar("serverID", new LuaInterface.LuaCSFunction(get_serverID), new LuaInterface.LuaCSFunction(set_serverID));
		L.RegVar("gameRoleName", new LuaInterface.LuaCSFunction(get_gameRoleName), new LuaInterface.LuaCSFunction(set_gameRoleName));
		L.RegVar("gameRoleID", new LuaInterface.LuaCSFunction(get_gameRoleID), new LuaInterface.LuaCSFunction(set_gameRoleID));
		L.RegVar("gameRoleBalance", new LuaInterface.LuaCSFunction(get_gameRoleBalance), new LuaInterface.LuaCSFunction(set_gameRoleBalance));
		L.RegVar("vipLevel", new LuaInterface.LuaCSFunction(get_vipLevel), new LuaInterface.LuaCSFunction(set_vipLevel));
		L.RegVar("gameRoleLevel", new LuaInterface.LuaCSFunction(get_gameRoleLevel), new LuaInterface.LuaCSFunction(set_gameRoleLevel));
		L.RegVar("partyName", new LuaInterface.LuaCSFunction(get_partyName), new LuaInterface.LuaCSFunction(set_partyName));
		L.RegVar("roleCreateTime", new LuaInterface.LuaCSFunction(get_roleCreateTime), new LuaInterface.LuaCSFunction(set_roleCreateTime));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGameRoleInfo(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is exposed; passing any argument makes New raise
			// an error.
			if (count == 0)
			{
				GameRoleInfo obj = new GameRoleInfo();
				// Pushes the new object and returns 1, so New yields it to Lua.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameRoleInfo.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Backs tostring() in Lua with the object's ToString, or with nil when index 1 holds no
		// object.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// Lua's tostring and print both go through this function.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_serverName(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can tell a nil receiver apart from other
		// failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If index 1 holds null, the cast succeeds and the field read throws
			// NullReferenceException. The catch reports that as indexing a nil value.
			GameRoleInfo obj = (GameRoleInfo)o;
			string ret = obj.serverName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When o is not null, for example when another type at index 1 fails the cast, the
			// exception's own message is used instead.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_serverID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// Every field here is a string and is pushed as a Lua string, as the single result.
			string ret = obj.serverID;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameRoleName(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Getters read only the receiver at index 1 and take no other argument.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string ret = obj.gameRoleName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameRoleID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// The ID is held as a string, so the digits reach Lua exactly as they were stored.
			string ret = obj.gameRoleID;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameRoleBalance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// The balance is kept as a string, not a number, so Lua receives text.
			string ret = obj.gameRoleBalance;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleBalance on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_vipLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// The VIP level is also a string, so Lua code that compares it with numbers has to
			// convert it first.
			string ret = obj.vipLevel;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameRoleLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string ret = obj.gameRoleLevel;
			// Like vipLevel, the role level reaches Lua as a string.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_partyName(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string ret = obj.partyName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil message names the field, here partyName, which points at the access that
			// failed.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index partyName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roleCreateTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// The creation time is a string as well; its format is whatever the caller stored.
			string ret = obj.roleCreateTime;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleCreateTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_serverName(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Setters receive the object at index 1 and the new value at index 2.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// The value is read through CheckString; if it fails, the catch reports the error and
			// serverName is left unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.serverName = arg0;
			// Returns 0 because an assignment pushes nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_serverID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The string is stored as given, with no trimming or validation.
			obj.serverID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameRoleName(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null receiver is detected only at the assignment, after argument 2 has already
			// been checked.
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.gameRoleName = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameRoleID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Overwrites the earlier value without any check on its content.
			obj.gameRoleID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameRoleBalance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.gameRoleBalance = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// Errors from CheckString and from the assignment share this catch.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleBalance on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vipLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.vipLevel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// The field name vipLevel appears in the message when the receiver was nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameRoleLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			// Argument 2 is read after the receiver, so a receiver of the wrong type fails at the
			// cast before the value is checked.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.gameRoleLevel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gameRoleLevel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_partyName(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type; the cast on the next line does.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.partyName = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index partyName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roleCreateTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameRoleInfo obj = (GameRoleInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The string is stored unchanged, and the getter returns the same text.
			obj.roleCreateTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleCreateTime on a nil value" : e.Message);
		}
	}
}
