/*
 * Binds ZUIListCellView to Lua with ToLua so Lua scripts can create cells and drive them. Register
 * maps New to a parameterless constructor and maps the instance methods to wrappers that check
 * self with CheckObject before forwarding the call. It exposes ShowObj, IsShowing and Index as
 * read-only properties, because their setters are registered as null. Every callback returns the
 * count of values it pushed onto the Lua stack, and any exception becomes a Lua error through
 * toluaL_exception.
 */
using System;

public class ZUIListCellViewWrap
{
	public static void Register(global::LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIListCellView), typeof(object), null);
		L.RegFunction("CacheComponents", CacheComponents);
		L.RegFunction("ClearComponents", ClearComponents);
		L.RegFunction("Show", Show);
		L.RegFunction("Refresh", Refresh);
		L.RegFunction("Hide", Hide);
		L.RegFunction("GetParams", GetParams);
		L.RegFunction("SetParam", SetParam);
		L.RegFunction("New", _CreateZUIListCellView);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("ShowObj", get_ShowObj, null);
		L.RegVar("IsShowing", get_IsShowing, null);
		L.RegVar("Index", get_Index, null);
		L.EndClass();
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int _CreateZUIListCellView(global::System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count. Only ZUIListCellView.New() with no arguments
			// builds a cell; any argument, as in New(1), raises the ctor error.
			int num = global::LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				ZUIListCellView obj = new ZUIListCellView();
				global::LuaInterface.ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = global::LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ZUIListCellView.New");
			}
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int CacheComponents(global::System.IntPtr L)
	{
		int result;
		try
		{
			// The argument count must be exactly 1, which is the cell itself, as passed by the
			// colon call cell:CacheComponents(). CheckObject then rejects a value that is not a
			// ZUIListCellView, and the other method wrappers below follow the same pattern.
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			zUIListCellView.CacheComponents();
			// Nothing is pushed back to Lua, so the call yields no results.
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int ClearComponents(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			zUIListCellView.ClearComponents();
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int Show(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			zUIListCellView.Show();
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int Refresh(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			zUIListCellView.Refresh();
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int Hide(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			zUIListCellView.Hide();
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int GetParams(global::System.IntPtr L)
	{
		int result;
		try
		{
			global::LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			object[] @params = zUIListCellView.GetParams();
			// The object array goes through the System.Array overload, so Lua receives one array
			// value rather than its elements spread as separate results.
			global::LuaInterface.ToLua.Push(L, (global::System.Array)@params);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int SetParam(global::System.IntPtr L)
	{
		int result;
		try
		{
			// SetParam is variadic and has no count check: every stack slot after self becomes one
			// element of args.
			int num = global::LuaInterface.LuaDLL.lua_gettop(L);
			ZUIListCellView zUIListCellView = (ZUIListCellView)global::LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIListCellView));
			// For cell:SetParam(a, b) the top is 3, so ToParamsObject reads num - 1 = 2 values
			// starting at index 2.
			object[] args = global::LuaInterface.ToLua.ToParamsObject(L, 2, num - 1);
			zUIListCellView.SetParam(args);
			result = 0;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(global::System.IntPtr L)
	{
		// There is no try block here, and a nil receiver yields nil instead of an error.
		object obj = global::LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			global::LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			global::LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int get_ShowObj(global::System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = global::LuaInterface.ToLua.ToObject(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)obj;
			global::UnityEngine.GameObject showObj = zUIListCellView.ShowObj;
			global::LuaInterface.ToLua.Push(L, (global::UnityEngine.Object)showObj);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			// A nil self passes the cast as null and fails on the property read, so it gets the
			// "attempt to index" message. Any other failure, such as a self of the wrong type,
			// keeps its own message. The IsShowing and Index getters follow the same split.
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ShowObj on a nil value" : e.Message);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int get_IsShowing(global::System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = global::LuaInterface.ToLua.ToObject(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)obj;
			bool isShowing = zUIListCellView.IsShowing;
			global::LuaInterface.LuaDLL.lua_pushboolean(L, isShowing);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsShowing on a nil value" : e.Message);
		}
		return result;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	private static int get_Index(global::System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = global::LuaInterface.ToLua.ToObject(L, 1);
			ZUIListCellView zUIListCellView = (ZUIListCellView)obj;
			int index = zUIListCellView.Index;
			// Index is pushed exactly as read, with no offset applied between the C# value and
			// Lua's 1-based conventions.
			global::LuaInterface.LuaDLL.lua_pushinteger(L, index);
			result = 1;
		}
		catch (global::System.Exception e)
		{
			result = global::LuaInterface.LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Index on a nil value" : e.Message);
		}
		return result;
	}
}
