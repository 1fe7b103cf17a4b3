/*
 * Binds Tower.CEventDispatcher into Lua as a class offering a constructor, listener adding and
 * removal, dispatch, clearing and string conversion. Register builds the class table once. After
 * that, each callback validates the Lua stack, unpacks the arguments into C# values and forwards
 * them to the matching dispatcher method. Only New and __tostring push a result back. Exceptions
 * raised inside a callback are caught and turned into Lua errors instead of escaping into native
 * code.
 */
using System;
using LuaInterface;

public class Tower_CEventDispatcherWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Tower.CEventDispatcher), typeof(System.Object));
		L.RegFunction("RemoveEventListener", RemoveEventListener);
		L.RegFunction("RemoveEventListenerOfObj", RemoveEventListenerOfObj);
		L.RegFunction("DispatchEvent", DispatchEvent);
		L.RegFunction("Clear", Clear);
		L.RegFunction("AddLuaEventListener", AddLuaEventListener);
		L.RegFunction("New", _CreateTower_CEventDispatcher);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTower_CEventDispatcher(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts only an empty argument list; any other argument count raises a Lua error
			// instead of constructing an object.
			if (count == 0)
			{
				Tower.CEventDispatcher obj = new Tower.CEventDispatcher();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CEventDispatcher.New");
			}
		}
		catch(Exception e)
		{
			// toluaL_exception converts the caught exception into a Lua error, and its return
			// value is handed straight back as this callback's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEventListener(IntPtr L)
	{
		try
		{
			// Exactly four stack slots are required: the dispatcher, the event id, the callback
			// and a fourth value of any type.
			ToLua.CheckArgsCount(L, 4);
			Tower.CEventDispatcher obj = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			Tower.EEventID arg0 = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			System.Action<Tower.IParam> arg1 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			// A third argument that is not a function must already be a delegate of this exact
			// type. A Lua function is first wrapped in a new delegate through DelegateFactory.
			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (System.Action<Tower.IParam>)ToLua.CheckObject(L, 3, typeof(System.Action<Tower.IParam>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<Tower.IParam>), func) as System.Action<Tower.IParam>;
			}

			// ToVarObject converts whatever Lua value sits in slot 4 without a type check.
			System.Object arg2 = ToLua.ToVarObject(L, 4);
			obj.RemoveEventListener(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveEventListenerOfObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.CEventDispatcher obj = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			System.Object arg0 = ToLua.ToVarObject(L, 2);
			obj.RemoveEventListenerOfObj(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DispatchEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Tower.CEventDispatcher obj = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			Tower.EEventID arg0 = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			Tower.IParam arg1 = (Tower.IParam)ToLua.CheckObject(L, 3, typeof(Tower.IParam));
			obj.DispatchEvent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.CEventDispatcher obj = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			obj.Clear();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLuaEventListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Tower.CEventDispatcher obj = (Tower.CEventDispatcher)ToLua.CheckObject(L, 1, typeof(Tower.CEventDispatcher));
			Tower.EEventID arg0 = (Tower.EEventID)ToLua.CheckObject(L, 2, typeof(Tower.EEventID));
			// Unlike RemoveEventListener, this takes the Lua function directly without wrapping it
			// in a delegate, and CheckLuaFunction rejects any value that is not a function.
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 3);
			System.Object arg2 = ToLua.ToVarObject(L, 4);
			obj.AddLuaEventListener(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// ToObject is used rather than CheckObject, so a nil argument yields null and the method
		// pushes nil instead of raising an error.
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
}
