/// <summary>
/// Exposes Tower.CNewAIParam to Lua: the event id, flag and object that Lua fills before it
/// dispatches an AI input event (CAIManager reads them).
/// </summary>
public class Tower_CNewAIParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registered with System.Object as base, the root of the AI parameter classes seen by Lua.
		L.BeginClass(typeof(Tower.CNewAIParam), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_CNewAIParam));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("evtId", new LuaInterface.LuaCSFunction(get_evtId), new LuaInterface.LuaCSFunction(set_evtId));
		L.RegVar("boolValue", new LuaInterface.LuaCSFunction(get_boolValue), new LuaInterface.LuaCSFunction(set_boolValue));
		L.RegVar("objValue", new LuaInterface.LuaCSFunction(get_objValue), new LuaInterface.LuaCSFunction(set_objValue));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_CNewAIParam(System.IntPtr L)
	{
		try
		{
			#region argc == 0
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted, matching the parameterless C# constructor.
			if (count == 0)
			{
				Tower.CNewAIParam obj = new Tower.CNewAIParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Any other argument count raises a Lua error instead of returning a value.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CNewAIParam.New");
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
	static int get_evtId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// evtId is an EEventID enum and goes through ToLua.Push rather than a raw integer
			// push.
			LuaInterface.ToLua.Push(L, obj.evtId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index evtId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_boolValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// Pushed as a native Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, obj.boolValue);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index boolValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_objValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// objValue may hold any object, so the general Push is used and null arrives in Lua as
			// nil.
			LuaInterface.ToLua.Push(L, obj.objValue);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_evtId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// CheckObject validates argument 2 against the EEventID type before the cast.
			Tower.EEventID arg0 = (Tower.EEventID)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			obj.evtId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index evtId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_boolValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// luaL_checkboolean raises a Lua error when argument 2 is not a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.boolValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index boolValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_objValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CNewAIParam obj = (Tower.CNewAIParam)o;
			// ToVarObject accepts any Lua value, so objValue can receive numbers, strings, tables
			// or userdata.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.objValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// Getters and setters share this error shape: a nil receiver gives the "index on a nil
			// value" text, anything else gives the exception message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objValue on a nil value" : e.Message);
		}
	}
}
