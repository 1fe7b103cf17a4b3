/// <summary>
/// Binds ZUICheckBox for Lua, registered with MonoBehaviour as its base. OnPointerClick forwards a
/// PointerEventData from script to the component's click handler. Target, Group, OnValueChanged and
/// isOn are read and written as Lua fields, each through a getter and setter pair that fetches the
/// box at index 1 with ToObject and a cast. Group refers to a ZUICheckBoxGroup, the type bound by
/// ZUICheckBoxGroupWrap, whose own OnValueChanged receives the box along with the bool that this
/// type's callback gets.
/// </summary>
public class ZUICheckBoxWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUICheckBox), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("Target", new LuaInterface.LuaCSFunction(get_Target), new LuaInterface.LuaCSFunction(set_Target));
		L.RegVar("Group", new LuaInterface.LuaCSFunction(get_Group), new LuaInterface.LuaCSFunction(set_Group));
		L.RegVar("OnValueChanged", new LuaInterface.LuaCSFunction(get_OnValueChanged), new LuaInterface.LuaCSFunction(set_OnValueChanged));
		L.RegVar("isOn", new LuaInterface.LuaCSFunction(get_isOn), new LuaInterface.LuaCSFunction(set_isOn));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerClick(System.IntPtr L)
	{
		try
		{
			// Exactly the box and the event data must be passed. Unlike ZUIButtonWrap's version,
			// the count is checked with CheckArgsCount rather than by hand.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUICheckBox obj = (ZUICheckBox)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBox));
			// The event data must be a wrapped C# PointerEventData; a Lua table or any other value
			// fails CheckObject.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerClick(arg0);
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
			// Unity's == overload makes a destroyed component compare equal to null, not just
			// unequal by reference.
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
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// Lua sees the component's C# ToString text, and a first argument that yields null
			// gives nil.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Reading index 1 without CheckObject means a value of the wrong type fails at this
			// cast and is reported with the exception's message.
			ZUICheckBox obj = (ZUICheckBox)o;
			UnityEngine.UI.Graphic ret = obj.Target;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil-index message is used only when index 1 gave null, which makes reading
			// Target throw. Other failures, such as a bad cast, keep e.Message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Target on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Group(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			ZUICheckBoxGroup ret = obj.Group;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Group on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnValueChanged(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			System.Action<bool> ret = obj.OnValueChanged;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isOn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			bool ret = obj.isOn;
			// The flag is pushed as a Lua boolean, and returning 1 hands it back as the field's
			// value.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isOn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			// Setters for Unity-object fields validate the new value with CheckUnityObject, so it
			// must be a Graphic.
			UnityEngine.UI.Graphic arg0 = (UnityEngine.UI.Graphic)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Graphic));
			obj.Target = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Target on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Group(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			// The group is validated with CheckUnityObject before it is stored, just as the
			// Graphic is for Target.
			ZUICheckBoxGroup arg0 = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ZUICheckBoxGroup));
			obj.Group = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Group on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnValueChanged(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			System.Action<bool> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			// The dispatch matches the group's handler but uses Action<bool>. Lua functions are
			// wrapped by DelegateFactory, and other values must already be an Action<bool>.
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<bool>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<bool>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<bool>), func) as System.Action<bool>;
			}

			obj.OnValueChanged = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isOn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBox obj = (ZUICheckBox)o;
			// isOn accepts only a Lua boolean; a number such as 1 raises an error rather than
			// counting as true.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isOn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isOn on a nil value" : e.Message);
		}
	}
}
