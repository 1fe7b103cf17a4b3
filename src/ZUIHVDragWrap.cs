/// <summary>
/// Exposes the ZUIHVDrag component to Lua through tolua: Register declares the class as deriving
/// from MonoBehaviour and binds three drag callbacks, equality, string conversion and three
/// properties, and each static function then reads its arguments from the Lua stack, calls the C#
/// member and returns how many values it pushed. Register must run while the Lua state is set up,
/// before any script touches ZUIHVDrag. Every callback except Lua_ToString catches exceptions and
/// hands them back to Lua as errors rather than letting them cross into native code.
/// </summary>
public class ZUIHVDragWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIHVDrag), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("OnBeginDrag", OnBeginDrag);
		L.RegFunction("OnDrag", OnDrag);
		L.RegFunction("OnEndDrag", OnEndDrag);
		// Binding __eq lets Lua's == compare two wrapped components with Unity's own equality
		// instead of reference identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Each property pairs a getter and a setter; Lua reads such as drag.OutterScroll are
		// routed to get_OutterScroll, and assignments to set_OutterScroll.
		L.RegVar("OutterScroll", get_OutterScroll, set_OutterScroll);
		L.RegVar("InnerScroll", get_InnerScroll, set_InnerScroll);
		L.RegVar("detectDeltaTime", get_detectDeltaTime, set_detectDeltaTime);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeginDrag(System.IntPtr L)
	{
		int result;
		try
		{
			// The count of two is the instance at index 1, which a colon call such as
			// drag:OnBeginDrag(data) supplies, plus the event data at index 2; a plain dot call
			// with one argument fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag obj = (ZUIHVDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnBeginDrag(arg0);
			// A Lua C function returns the number of values it left on the stack, so zero means
			// Lua sees no return value.
			result = 0;
		}
		catch(System.Exception e)
		{
			// Any failure in the checks or in the drag handler is caught here and turned into a
			// Lua error, so it does not unwind through the native Lua frames.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag obj = (ZUIHVDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnDrag(arg0);
			result = 0;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnEndDrag(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIHVDrag obj = (ZUIHVDrag)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIHVDrag));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnEndDrag(arg0);
			result = 0;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used rather than CheckObject, so either side may be nil; a non-Unity
			// object fails the cast and lands in the catch.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed component compares equal to nil.
			bool b = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Without a try block, a nil argument yields a Lua nil rather than an error.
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
	static int get_OutterScroll(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If index 1 is nil, this cast succeeds with null and the property read below throws,
			// which the catch reports as indexing a nil value; a wrong type instead fails the cast
			// and keeps its own message.
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect outterScroll = obj2.OutterScroll;
			LuaInterface.ToLua.Push(L, outterScroll);
			result = 1;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OutterScroll on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InnerScroll(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect innerScroll = obj2.InnerScroll;
			LuaInterface.ToLua.Push(L, innerScroll);
			result = 1;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index InnerScroll on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_detectDeltaTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			float detectDeltaTime = obj2.detectDeltaTime;
			// The float is widened to double because Lua numbers are doubles.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)detectDeltaTime);
			result = 1;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index detectDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OutterScroll(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			// CheckUnityObject requires a ScrollRect or nil at index 2, so assigning nil from Lua
			// clears the reference.
			UnityEngine.UI.ScrollRect value = (UnityEngine.UI.ScrollRect)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			obj2.OutterScroll = value;
			result = 0;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OutterScroll on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_InnerScroll(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			UnityEngine.UI.ScrollRect value = (UnityEngine.UI.ScrollRect)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			obj2.InnerScroll = value;
			result = 0;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index InnerScroll on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_detectDeltaTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIHVDrag obj2 = (ZUIHVDrag)obj;
			// The Lua double is narrowed to float, so 0.1 is stored as the nearest float, about
			// 0.100000001, and a later read returns that value, not exactly 0.1.
			float detectDeltaTime = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj2.detectDeltaTime = detectDeltaTime;
			result = 0;
		}
		catch(System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index detectDeltaTime on a nil value" : e.Message);
		}
		return result;
	}
}
