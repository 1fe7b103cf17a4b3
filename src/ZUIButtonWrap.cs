/// <summary>
/// Exposes ZUIButton to Lua scripts. Register adds the type to a Lua state with
/// UnityEngine.UI.Button as its base, maps method names to the static callbacks and maps field
/// names to getter and setter pairs. Each callback reads its arguments off the Lua stack, with the
/// button at index 1, calls the matching ZUIButton member, pushes any result and returns how many
/// values it pushed. Failures inside a try block are passed to toluaL_exception so that they reach
/// the script as Lua errors. GlobalCoolTime is a static member shared by every ZUIButton, while
/// ColdTime belongs to each instance.
/// </summary>
public class ZUIButtonWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming Button as the base type lets Lua lookups that are not registered here fall
		// through to the members registered for Button.
		L.BeginClass(typeof(ZUIButton), typeof(UnityEngine.UI.Button));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
		L.RegFunction("GetCDLeftTime", new LuaInterface.LuaCSFunction(GetCDLeftTime));
		L.RegFunction("SetNotColdCallBack", new LuaInterface.LuaCSFunction(SetNotColdCallBack));
		L.RegFunction("SetInteractableWithGray", new LuaInterface.LuaCSFunction(SetInteractableWithGray));
		// __eq and __tostring are Lua metamethods, so == between two wrapped buttons and
		// tostring() on one are routed to these callbacks.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter with a setter: reading the field in Lua runs the first callback,
		// and assigning to it runs the second.
		L.RegVar("GlobalCoolTime", new LuaInterface.LuaCSFunction(get_GlobalCoolTime), new LuaInterface.LuaCSFunction(set_GlobalCoolTime));
		L.RegVar("ColdTime", new LuaInterface.LuaCSFunction(get_ColdTime), new LuaInterface.LuaCSFunction(set_ColdTime));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerClick(System.IntPtr L)
	{
		// As in the other wrappers, a C# exception thrown by CheckObject or by the click handler
		// is turned into a Lua error here.
		try
		{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// The count is checked by hand here instead of with CheckArgsCount. The button plus the
		// event data make exactly 2, so any other count, such as a call that passes no event data,
		// reaches luaL_throw.
		if (count == 2)
		{
			ZUIButton obj = (ZUIButton)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIButton));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerClick(arg0);
			return 0;
		}
		else
		{
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIButton.OnPointerClick");
		}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCDLeftTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIButton obj = (ZUIButton)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIButton));
			int o = obj.GetCDLeftTime();
			// The count is pushed as a Lua integer, and returning 1 tells Lua that one result is
			// on the stack.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetNotColdCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIButton obj = (ZUIButton)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIButton));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			// The type of argument 2 picks the path. A Lua function is wrapped into a
			// System.Action by DelegateFactory, and any other value must already be a C# Action
			// for CheckObject to accept it.
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.SetNotColdCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetInteractableWithGray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIButton obj = (ZUIButton)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIButton));
			// luaL_checkboolean raises a Lua error if argument 2 is not a boolean; a number such
			// as 1 does not count as true.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetInteractableWithGray(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == overload, so a destroyed object compares equal to
			// null. A non-Unity value at either index fails the cast and becomes a Lua error.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// This callback has no try block. A first argument that yields null gives nil instead of a
		// string.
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
	static int get_GlobalCoolTime(System.IntPtr L)
	{
		// The getter reads no arguments because the value is static on ZUIButton.
		LuaInterface.LuaDLL.lua_pushinteger(L, ZUIButton.GlobalCoolTime);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ColdTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIButton obj = (ZUIButton)o;
			int ret = obj.ColdTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// If index 1 yields null, the cast still succeeds and reading ColdTime throws a
			// NullReferenceException. The message is then replaced with the nil-index text, and
			// any other failure keeps e.Message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ColdTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GlobalCoolTime(System.IntPtr L)
	{
		try
		{
			// The value is read from index 2 even for this static field, matching the instance
			// setters. The cast truncates toward zero, so 2.9 stores 2 and -2.9 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			ZUIButton.GlobalCoolTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ColdTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIButton obj = (ZUIButton)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ColdTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ColdTime on a nil value" : e.Message);
		}
	}
}
