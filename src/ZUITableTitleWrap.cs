/*
 * Exposes the ZUITableTitle component to Lua scripts through the ToLua binding layer. Register
 * builds one Lua class table, inheriting from MonoBehaviour, and maps each Lua-visible name to a
 * static callback. Each callback reads its arguments from the Lua stack, calls the component,
 * pushes any result and returns how many values it pushed. Managed exceptions are caught in every
 * callback except Lua_ToString and handed to toluaL_exception, which turns them into Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine.EventSystems;
using UnityEngine;

public class ZUITableTitleWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call between BeginClass and EndClass attaches to the
	/// ZUITableTitle table, so new members must be added before EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base type links this class table to the MonoBehaviour one,
		// so Lua lookups can reach inherited members.
		L.BeginClass(typeof(ZUITableTitle), typeof(MonoBehaviour));
		L.RegFunction("OnPointerClick", new LuaCSFunction(ZUITableTitleWrap.OnPointerClick));
		L.RegFunction("OnPointerEnter", new LuaCSFunction(ZUITableTitleWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaCSFunction(ZUITableTitleWrap.OnPointerExit));
		L.RegFunction("OnPointerDown", new LuaCSFunction(ZUITableTitleWrap.OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaCSFunction(ZUITableTitleWrap.OnPointerUp));
		L.RegFunction("Select", new LuaCSFunction(ZUITableTitleWrap.Select));
		L.RegFunction("UnSelect", new LuaCSFunction(ZUITableTitleWrap.UnSelect));
		// __eq and __tostring are Lua metamethods: Lua calls them for == between two of these
		// userdata values and for tostring().
		L.RegFunction("__eq", new LuaCSFunction(ZUITableTitleWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ZUITableTitleWrap.Lua_ToString));
		// RegVar pairs a getter with a setter: reading title.Owner in Lua calls get_Owner, and
		// assigning to it calls set_Owner.
		L.RegVar("Owner", new LuaCSFunction(ZUITableTitleWrap.get_Owner), new LuaCSFunction(ZUITableTitleWrap.set_Owner));
		L.RegVar("SelectType", new LuaCSFunction(ZUITableTitleWrap.get_SelectType), new LuaCSFunction(ZUITableTitleWrap.set_SelectType));
		L.RegVar("UnSelectType", new LuaCSFunction(ZUITableTitleWrap.get_UnSelectType), new LuaCSFunction(ZUITableTitleWrap.set_UnSelectType));
		L.RegVar("OnSelect", new LuaCSFunction(ZUITableTitleWrap.get_OnSelect), new LuaCSFunction(ZUITableTitleWrap.set_OnSelect));
		L.RegVar("OnUnselect", new LuaCSFunction(ZUITableTitleWrap.get_OnUnselect), new LuaCSFunction(ZUITableTitleWrap.set_OnUnselect));
		L.RegVar("SelectAble", new LuaCSFunction(ZUITableTitleWrap.get_SelectAble), new LuaCSFunction(ZUITableTitleWrap.set_SelectAble));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method serve as a native callback under AOT builds, where Lua
	/// calls into it through a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the component as self (supplied by colon syntax,
			// title:OnPointerClick(e)) and the event data. A wrong count throws, and the catch
			// below reports it.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject validates the type of each stack slot, so passing the wrong object type
			// raises an error instead of a bad cast later.
			ZUITableTitle zuitableTitle = (ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			zuitableTitle.OnPointerClick(eventData);
			// Zero means no return values were pushed onto the Lua stack.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error, so it does not unwind through the native
			// Lua frames.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as OnPointerClick: it checks for self plus event data and forwards to the
	/// component's enter handler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUITableTitle zuitableTitle = (ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			zuitableTitle.OnPointerEnter(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same pattern, forwarding the pointer-exit event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUITableTitle zuitableTitle = (ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			zuitableTitle.OnPointerExit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same pattern, forwarding the pointer-down event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUITableTitle zuitableTitle = (ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			zuitableTitle.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same pattern, forwarding the pointer-up event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUITableTitle zuitableTitle = (ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle));
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject(L, 2, typeof(PointerEventData));
			zuitableTitle.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Select(IntPtr L)
	{
		int result;
		try
		{
			// Select takes no arguments apart from self, so exactly one stack slot is expected.
			ToLua.CheckArgsCount(L, 1);
			((ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle))).Select();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnSelect(IntPtr L)
	{
		int result;
		try
		{
			// Like Select, only the self argument is allowed.
			ToLua.CheckArgsCount(L, 1);
			((ZUITableTitle)ToLua.CheckObject(L, 1, typeof(ZUITableTitle))).UnSelect();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does not check types, so either side can be any object. A value that is not
			// a UnityEngine.Object fails this cast and becomes a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used.
			// That means a destroyed component compares equal to null, not just by reference.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike the other callbacks, this one has no try/catch: a null object pushes nil, and any
	/// other object pushes its ToString() text. Either way, one value is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Owner(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from a failure
		// inside the property itself.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Casting null succeeds, so with a nil receiver the NullReferenceException happens on
			// the next line. The catch then reports it as an attempt to index Owner on a nil
			// value.
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			ZUITable owner = zuitableTitle.Owner;
			ToLua.Push(L, owner);
			result = 1;
		}
		catch (Exception e)
		{
			// A non-null receiver passes on the real exception message. The nil-receiver text
			// mimics Lua's own indexing error.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Owner on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject is used instead of CheckObject, so type mismatches show up as cast
			// exceptions caught below.
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			ButtonTrigger selectType = zuitableTitle.SelectType;
			ToLua.Push(L, selectType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SelectType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnSelectType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			ButtonTrigger unSelectType = zuitableTitle.UnSelectType;
			ToLua.Push(L, unSelectType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index UnSelectType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			// The stored delegate is pushed as-is; it may be one made from a Lua function by
			// set_OnSelect.
			Action onSelect = zuitableTitle.OnSelect;
			ToLua.Push(L, onSelect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnSelect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnUnselect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			Action onUnselect = zuitableTitle.OnUnselect;
			ToLua.Push(L, onUnselect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnUnselect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectAble(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			bool selectAble = zuitableTitle.SelectAble;
			// A C# bool maps directly to a Lua boolean, with no userdata wrapper.
			LuaDLL.lua_pushboolean(L, selectAble);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SelectAble on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Owner(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			// CheckUnityObject validates that argument 2 is a ZUITable before it is assigned.
			ZUITable owner = (ZUITable)ToLua.CheckUnityObject(L, 2, typeof(ZUITable));
			zuitableTitle.Owner = owner;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Owner on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SelectType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			// CheckObject returns the enum boxed, so it is unboxed as int and converted back to
			// ButtonTrigger.
			ButtonTrigger selectType = (ButtonTrigger)((int)ToLua.CheckObject(L, 2, typeof(ButtonTrigger)));
			zuitableTitle.SelectType = selectType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SelectType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UnSelectType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			ButtonTrigger unSelectType = (ButtonTrigger)((int)ToLua.CheckObject(L, 2, typeof(ButtonTrigger)));
			zuitableTitle.UnSelectType = unSelectType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index UnSelectType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			// Two kinds of argument are accepted. A plain Lua function is wrapped into a new
			// Action; anything else must already be an Action object.
			Action onSelect = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onSelect = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				// The LuaFunction reference keeps the Lua closure reachable from C#, so the
				// delegate can call back into Lua when the title invokes OnSelect.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The "as" cast yields null instead of throwing if the factory returns some other
				// delegate type, which would leave OnSelect cleared.
				onSelect = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			// Assignment replaces any earlier handler; it does not add to it.
			zuitableTitle.OnSelect = onSelect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnSelect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnUnselect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			Action onUnselect = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Same two-way handling as set_OnSelect: a Lua function is wrapped through
			// DelegateFactory, and anything else must already be an Action.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onUnselect = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onUnselect = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			zuitableTitle.OnUnselect = onUnselect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnUnselect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SelectAble(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUITableTitle zuitableTitle = (ZUITableTitle)obj;
			// luaL_checkboolean requires argument 2 to be a Lua boolean, so passing a number or
			// nil raises an argument error instead of being coerced.
			bool selectAble = LuaDLL.luaL_checkboolean(L, 2);
			zuitableTitle.SelectAble = selectAble;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SelectAble on a nil value");
		}
		return result;
	}
}
