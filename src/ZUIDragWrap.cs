/// <summary>
/// Exposes a ZUIDrag MonoBehaviour to Lua through ToLua: drag event forwarding, begin and end drag
/// callback registration, a delegate field used to obtain the dragged object, a free-form
/// CustomData slot and a read-only DraggingObj. Register binds each Lua name to a static callback
/// that works on the Lua stack at L and returns how many values it pushed. Callback arguments may
/// be a Lua function, wrapped into a C# delegate by DelegateFactory, or an existing delegate
/// object. Exceptions are caught in each callback except Lua_ToString and raised as Lua errors.
/// GetDragObjDelegate lets Lua build that delegate type explicitly before assigning it.
/// </summary>
public class ZUIDragWrap
{
	/// <summary>
	/// Entries must be added between BeginClass and EndClass; the class is declared as deriving
	/// from MonoBehaviour, so unlisted members resolve through the base class bindings.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIDrag), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetBeginDragCallBack", new LuaInterface.LuaCSFunction(SetBeginDragCallBack));
		L.RegFunction("AddBeginDragCallBack", new LuaInterface.LuaCSFunction(AddBeginDragCallBack));
		L.RegFunction("SetEndDragCallBack", new LuaInterface.LuaCSFunction(SetEndDragCallBack));
		L.RegFunction("AddEndDragCallBack", new LuaInterface.LuaCSFunction(AddEndDragCallBack));
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(OnEndDrag));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("GetDragingObjFunc", new LuaInterface.LuaCSFunction(get_GetDragingObjFunc), new LuaInterface.LuaCSFunction(set_GetDragingObjFunc));
		L.RegVar("CustomData", new LuaInterface.LuaCSFunction(get_CustomData), new LuaInterface.LuaCSFunction(set_CustomData));
		// DraggingObj is registered with a null setter, so Lua can read it but not assign it.
		L.RegVar("DraggingObj", new LuaInterface.LuaCSFunction(get_DraggingObj), null);
		// Registered as a function rather than a field: calling it with a Lua function returns a
		// ZUIDrag.GetDragObjDelegate built from that function.
		L.RegFunction("GetDragObjDelegate", new LuaInterface.LuaCSFunction(ZUIDrag_GetDragObjDelegate));
		L.EndClass();
	}

	/// <summary>
	/// Requires exactly two arguments: the ZUIDrag and a callback. The callback is converted to
	/// System.Action before being passed on, and nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBeginDragCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			// A plain Lua function is wrapped through DelegateFactory into an Action; any other
			// value must already be an Action object, or CheckObject throws and the call ends in a
			// Lua error.
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.SetBeginDragCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same argument handling as SetBeginDragCallBack; only the ZUIDrag method called at the end
	/// differs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddBeginDragCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.AddBeginDragCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Converts its callback exactly like the begin-drag pair, then hands it to the end-drag
	/// setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetEndDragCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.SetEndDragCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same conversion again; the Action is passed to AddEndDragCallBack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddEndDragCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.AddEndDragCallBack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The three drag forwarders need the ZUIDrag and a PointerEventData, both type-checked, and
	/// return 0 since they push nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeginDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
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
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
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
			ZUIDrag obj = (ZUIDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDrag));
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
	/// Uses UnityEngine.Object's == operator, so a destroyed component equals nil; a non-Unity
	/// argument makes the cast throw, reported as a Lua error.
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
	/// No exception handling here; a null receiver pushes nil, so exactly one value is always
	/// returned.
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
	/// The receiver is cast without a type check; a nil receiver throws on the field read and is
	/// reported as an index on a nil value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GetDragingObjFunc(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDrag obj = (ZUIDrag)o;
			ZUIDrag.GetDragObjDelegate ret = obj.GetDragingObjFunc;
			// The stored delegate is pushed back as a delegate object; assigning it to the field
			// again succeeds through the non-function branch of the setter.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GetDragingObjFunc on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CustomData(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDrag obj = (ZUIDrag)o;
			System.Object ret = obj.CustomData;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CustomData on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DraggingObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDrag obj = (ZUIDrag)o;
			UnityEngine.GameObject ret = obj.DraggingObj;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DraggingObj on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Accepts either a Lua function, wrapped into a GetDragObjDelegate through DelegateFactory, or
	/// a value CheckObject accepts as that delegate type; anything else throws and becomes a Lua
	/// error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GetDragingObjFunc(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDrag obj = (ZUIDrag)o;
			ZUIDrag.GetDragObjDelegate arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (ZUIDrag.GetDragObjDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIDrag.GetDragObjDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(ZUIDrag.GetDragObjDelegate), func) as ZUIDrag.GetDragObjDelegate;
			}

			obj.GetDragingObjFunc = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GetDragingObjFunc on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CustomData(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDrag obj = (ZUIDrag)o;
			// ToVarObject converts any Lua value without a type check, so CustomData can hold
			// numbers, strings, tables or objects.
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.CustomData = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CustomData on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Builds a ZUIDrag.GetDragObjDelegate from the Lua function at index 1 and pushes it,
	/// returning one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ZUIDrag_GetDragObjDelegate(System.IntPtr L)
	{
		try
		{
			// CheckLuaFunction throws when argument 1 is not a function, so no delegate is created
			// from other values.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate ret = DelegateFactory.CreateDelegate(typeof(ZUIDrag.GetDragObjDelegate), func);
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
