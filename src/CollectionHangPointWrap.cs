/*
 * Exposes CollectionHangPoint to Lua through tolua, with MonoBehaviour as its registered base.
 * Register binds Init, Update, the __eq and __tostring metamethods and a canvasScaler property to
 * the static callbacks below. Each callback takes the receiver at Lua stack index 1, calls or
 * accesses the matching member and returns the count of values it pushed. Every callback except
 * __tostring routes exceptions through LuaDLL.toluaL_exception.
 */
using System;
using LuaInterface;
using Tower;
using UnityEngine;
using UnityEngine.UI;

public class CollectionHangPointWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CollectionHangPoint), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(CollectionHangPointWrap.Init));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(CollectionHangPointWrap.Update));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(CollectionHangPointWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(CollectionHangPointWrap.Lua_ToString));
		L.RegVar("canvasScaler", new LuaInterface.LuaCSFunction(CollectionHangPointWrap.get_canvasScaler), new LuaInterface.LuaCSFunction(CollectionHangPointWrap.set_canvasScaler));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			CollectionHangPoint collectionHangPoint = (CollectionHangPoint)ToLua.CheckObject(L, 1, typeof(CollectionHangPoint));
			// index is truncated from the Lua number, so 2.5 becomes 2. Argument 3 must then pass
			// CheckObject as an IParam before Init runs.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			IParam param = (IParam)ToLua.CheckObject(L, 3, typeof(IParam));
			collectionHangPoint.Init(index, param);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int result;
		try
		{
			// Lua can call Update directly with only the receiver. As a parameterless
			// MonoBehaviour method named Update, it is also the method Unity invokes each frame
			// while the component is enabled.
			ToLua.CheckArgsCount(L, 1);
			CollectionHangPoint collectionHangPoint = (CollectionHangPoint)ToLua.CheckObject(L, 1, typeof(CollectionHangPoint));
			collectionHangPoint.Update();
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
			// ToObject accepts nil on either side. The UnityEngine.Object comparison treats a
			// destroyed object as equal to nil.
			UnityEngine.Object @object = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = @object == object2;
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// When no object is found, nil is pushed, so exactly one value is always returned.
		object obj = ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canvasScaler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// When obj is null, the field read throws, and the catch reports "attempt to index
			// canvasScaler on a nil value".
			obj = ToLua.ToObject(L, 1);
			CollectionHangPoint collectionHangPoint = (CollectionHangPoint)obj;
			CanvasScaler canvasScaler = collectionHangPoint.canvasScaler;
			ToLua.Push(L, (UnityEngine.Object)canvasScaler);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canvasScaler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CollectionHangPoint collectionHangPoint = (CollectionHangPoint)obj;
			// The type check runs before the assignment, so a wrong type leaves the field
			// unchanged.
			CanvasScaler canvasScaler = (CanvasScaler)((object)ToLua.CheckUnityObject(L, 2, typeof(CanvasScaler)));
			collectionHangPoint.canvasScaler = canvasScaler;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}
}
