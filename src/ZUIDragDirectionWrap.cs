/// <summary>
/// Exposes a ZUIDragDirection MonoBehaviour to Lua through ToLua, forwarding Lua calls and field
/// reads and writes to the C# component. Register builds the class table once, binding each Lua
/// name to a static callback that reads its arguments off the Lua stack at L. Each callback returns
/// how many values it pushed, and catches every exception so it becomes a Lua error rather than
/// escaping into native code. The three drag methods take the component plus a PointerEventData,
/// and the four fields map to a ScrollRect, two booleans and a float.
/// </summary>
public class ZUIDragDirectionWrap
{
	/// <summary>
	/// Registration must sit between BeginClass and EndClass, because the entries attach to the
	/// class opened there. The class is declared as deriving from MonoBehaviour, so Lua lookups for
	/// members not listed here fall back to the base class bindings. Each RegVar pairs a getter
	/// with a setter, so all four fields are both readable and writable from Lua.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIDragDirection), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(OnEndDrag));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("Scroll", new LuaInterface.LuaCSFunction(get_Scroll), new LuaInterface.LuaCSFunction(set_Scroll));
		L.RegVar("Vertical", new LuaInterface.LuaCSFunction(get_Vertical), new LuaInterface.LuaCSFunction(set_Vertical));
		L.RegVar("Horizontal", new LuaInterface.LuaCSFunction(get_Horizontal), new LuaInterface.LuaCSFunction(set_Horizontal));
		L.RegVar("detectDeltaTime", new LuaInterface.LuaCSFunction(get_detectDeltaTime), new LuaInterface.LuaCSFunction(set_detectDeltaTime));
		L.EndClass();
	}

	/// <summary>
	/// Each drag forwarder needs exactly two stack values, the component and a PointerEventData,
	/// both type-checked before the call; a wrong count or type throws and is turned into a Lua
	/// error by the catch. It returns 0 because nothing is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeginDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDragDirection obj = (ZUIDragDirection)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDragDirection));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnBeginDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDragDirection obj = (ZUIDragDirection)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDragDirection));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnEndDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDragDirection obj = (ZUIDragDirection)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDragDirection));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnEndDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua __eq lands here and uses UnityEngine.Object's == operator, so a destroyed component
	/// compares equal to nil instead of by plain reference. ToObject does no type check, so a
	/// non-Unity object makes the cast throw, which becomes a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This has no try block; a null object yields nil rather than an error, so tostring on a
	/// released value still returns one result.
	/// </summary>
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

	/// <summary>
	/// Getters read argument 1 without a type check and cast it directly. If it is nil, the
	/// property access throws NullReferenceException, and the catch reports it as an index on a nil
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Scroll(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			UnityEngine.UI.ScrollRect ret = obj.Scroll;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil test on o picks the error text: a nil receiver gets a Lua-style index
			// message, and any other failure keeps the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Scroll on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Vertical(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			bool ret = obj.Vertical;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Vertical on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Horizontal(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			bool ret = obj.Horizontal;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Horizontal on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_detectDeltaTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			float ret = obj.detectDeltaTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index detectDeltaTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters take the receiver at index 1 and the new value at index 2, and push nothing, so they
	/// return 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Scroll(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			// CheckUnityObject type-checks the value as a ScrollRect and throws on a mismatch, so
			// a wrong value never reaches the field.
			UnityEngine.UI.ScrollRect arg0 = (UnityEngine.UI.ScrollRect)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			obj.Scroll = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Scroll on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Vertical(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			// luaL_checkboolean rejects a non-boolean second argument, so Lua values such as 1 or
			// a string cannot be stored as true.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Vertical = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Vertical on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Horizontal(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Horizontal = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Horizontal on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_detectDeltaTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDragDirection obj = (ZUIDragDirection)o;
			// Lua numbers arrive as double and are narrowed to float here, so a value like 0.1 is
			// stored with float precision.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.detectDeltaTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index detectDeltaTime on a nil value" : e.Message);
		}
	}
}
