/// <summary>
/// Exposes Tower.StaticParam.CReqReviveParam to Lua: the revive window fills the entity id (value1) and the
/// mode (value2: 0 normal, else in place) and dispatches OnClickRevival_Event (CBattleService.ReqRevive).
/// </summary>
public class Tower_StaticParam_CReqReviveParamWrap
{
	/// <summary>
	/// Both value1 and value2 get a getter and a setter, so Lua reads and writes them as plain
	/// integer fields on the instance.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CReqReviveParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_Create));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("value1", new LuaInterface.LuaCSFunction(get_value1), new LuaInterface.LuaCSFunction(set_value1));
		L.RegVar("value2", new LuaInterface.LuaCSFunction(get_value2), new LuaInterface.LuaCSFunction(set_value2));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Create(System.IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an instance. Its fields keep their C# defaults
			// until Lua assigns them.
			if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
			{
				LuaInterface.ToLua.PushObject(L, new Tower.StaticParam.CReqReviveParam());
				return 1;
			}
			// This line is reached for any argument count above zero, including a lone nil.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CReqReviveParam.New");
		}
		catch (System.Exception e)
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
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value1(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil instance from other failures.
		// A nil instance is reported as "attempt to index value1 on a nil value".
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A nil instance passes this cast as null and then fails on the field read, which
			// leads to the tailored message. A userdata of another type fails the cast and keeps
			// the cast error's own message.
			Tower.StaticParam.CReqReviveParam obj = (Tower.StaticParam.CReqReviveParam)o;
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.value1);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value1 on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value1(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CReqReviveParam obj = (Tower.StaticParam.CReqReviveParam)o;
			// luaL_checknumber raises an error for a non-number. The int cast truncates toward
			// zero, so 3.9 stores 3 and -1.5 stores -1.
			obj.value1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value1 on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_value2(System.IntPtr L)
	{
		object o = null;
		try
		{
			// value2 uses the same nil handling as value1, with its own field name in the message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CReqReviveParam obj = (Tower.StaticParam.CReqReviveParam)o;
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.value2);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value2 on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_value2(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.CReqReviveParam obj = (Tower.StaticParam.CReqReviveParam)o;
			// value2 truncates the same way as value1: 0.5 stores 0 and 1.99 stores 1.
			obj.value2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index value2 on a nil value" : e.Message);
		}
	}
}
