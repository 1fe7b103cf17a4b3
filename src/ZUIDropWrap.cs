/*
 * Exposes the ZUIDrop component to Lua through ToLua bindings. Register declares the class and
 * maps each Lua-visible name to a static stub. Each stub reads its arguments from the Lua stack L,
 * checks their count and types, calls the matching ZUIDrop method, and returns how many values it
 * pushed back to Lua. The callback setters accept either a Lua function, which is wrapped into an
 * Action<ZUIDrag>, or a delegate object that already exists. Exceptions inside the stubs, except
 * Lua_ToString, are turned into Lua errors instead of propagating into native code.
 */
using System;
using LuaInterface;
public class ZUIDropWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers ZUIDrop with MonoBehaviour as its base type; every RegFunction call must come
		// between this BeginClass and the EndClass below.
		L.BeginClass(typeof(ZUIDrop), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetOnDropCallBack", new LuaCSFunction(SetOnDropCallBack));
		L.RegFunction("AddOnDropCallBack", new LuaCSFunction(AddOnDropCallBack));
		L.RegFunction("SetOnDragEnterCallBack", new LuaCSFunction(SetOnDragEnterCallBack));
		L.RegFunction("AddOnDragEnterCallBack", new LuaCSFunction(AddOnDragEnterCallBack));
		L.RegFunction("SetOnDragExitCallBack", new LuaCSFunction(SetOnDragExitCallBack));
		L.RegFunction("AddOnDragExitCallBack", new LuaCSFunction(AddOnDragExitCallBack));
		L.RegFunction("OnDrop", new LuaCSFunction(OnDrop));
		L.RegFunction("OnPointerEnter", new LuaCSFunction(OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaCSFunction(OnPointerExit));
		// Binds the __eq metamethod, so Lua's == on two bound objects runs op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		// Binds __tostring, so Lua's tostring() on a ZUIDrop runs Lua_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Marks the stub as a callback that native Lua code can invoke, which ahead-of-time compiled
	/// platforms need for static callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnDropCallBack(IntPtr L)
	{
		try
		{
			// A Lua call such as obj:SetOnDropCallBack(f) passes two arguments: self at index 1
			// and f at index 2; any other count raises an error.
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			// A value that is not a Lua function must already convert to Action<ZUIDrag>,
			// otherwise CheckObject raises a type error.
			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				// Wraps the Lua function in a C# delegate, so ZUIDrop can call Lua code when the
				// event fires.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			obj.SetOnDropCallBack(arg0);
			// Returns 0 because the stub pushes no results onto the Lua stack.
			return 0;
		}
		catch(Exception e)
		{
			// Converts the C# exception into a Lua error and returns what toluaL_exception gives,
			// so the failure surfaces in the calling Lua code.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnDropCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			// Argument handling matches SetOnDropCallBack; only the ZUIDrop method that receives
			// the delegate differs.
			obj.AddOnDropCallBack(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnDragEnterCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			// Same conversion as the drop setters, but the delegate is handed to the drag-enter
			// setter.
			obj.SetOnDragEnterCallBack(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnDragEnterCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			obj.AddOnDragEnterCallBack(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnDragExitCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			// Same conversion again; the delegate goes to the drag-exit setter.
			obj.SetOnDragExitCallBack(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnDragExitCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			System.Action<ZUIDrag> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUIDrag>)ToLua.CheckObject(L, 2, typeof(System.Action<ZUIDrag>));
			}
			else
			{
				LuaFunction func1 = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIDrag>), func1) as System.Action<ZUIDrag>;
			}

			obj.AddOnDragExitCallBack(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			// The second argument must be a PointerEventData, which lets Lua forward event data
			// into the component's drop handler.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnDrop(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerEnter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			// Forwards the pointer event to the component's enter handler; nothing is pushed back
			// to Lua.
			obj.OnPointerEnter(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIDrop obj = (ZUIDrop)ToLua.CheckObject(L, 1, typeof(ZUIDrop));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerExit(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here, unlike CheckObject; a value that is not a
			// UnityEngine.Object fails at the cast and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses Unity's overloaded == operator, so a destroyed object compares equal to null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// Returns 1 for the single boolean pushed above.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Has no try/catch and no argument-count check; it reads only index 1.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// A null object yields Lua nil rather than a string, and either way exactly one value
			// is returned.
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}
