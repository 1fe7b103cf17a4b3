/// <summary>
/// Exposes Tower.CAIAttackMoveParam to Lua: the skill button fills the skill id (and the inherited event id)
/// and dispatches InputAttackEvent with it (CAIManager starts CAIAttackMove).
/// </summary>
public class Tower_CAIAttackMoveParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// CNewAIParam is named as the base, so the members registered for it are reachable from
		// this class in Lua.
		L.BeginClass(typeof(Tower.CAIAttackMoveParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_Create));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("skillId", new LuaInterface.LuaCSFunction(get_skillId), new LuaInterface.LuaCSFunction(set_skillId));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Create(System.IntPtr L)
	{
		try
		{
			// The constructor accepts only zero arguments; any argument raises a Lua error instead
			// of building an object.
			if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
			{
				LuaInterface.ToLua.PushObject(L, new Tower.CAIAttackMoveParam());
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CAIAttackMoveParam.New");
		}
		catch (System.Exception e)
		{
			// C# exceptions are turned into Lua errors rather than crossing the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		// A nil or non-object first argument yields nil rather than an error.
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
	static int get_skillId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CAIAttackMoveParam obj = (Tower.CAIAttackMoveParam)o;
			// skillId is a string and is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.skillId);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets a readable "index on a nil value" message; any other failure,
			// such as a wrong type in the cast, reports the exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skillId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_skillId(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CAIAttackMoveParam obj = (Tower.CAIAttackMoveParam)o;
			// CheckString validates argument 2 as a string; the setter pushes nothing, hence 0
			// results.
			obj.skillId = LuaInterface.ToLua.CheckString(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skillId on a nil value" : e.Message);
		}
	}
}
