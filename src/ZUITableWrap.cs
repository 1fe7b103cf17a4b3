/// <summary>
/// Exposes the ZUITable component to Lua. Register builds a Lua class whose base is MonoBehaviour
/// and binds each method and property name to one static callback. Each callback reads its
/// arguments from the Lua stack, where slot 1 holds the ZUITable itself, then calls the matching
/// ZUITable member, pushes any result and returns how many values it pushed. A Lua read or
/// assignment of a registered property, such as CurrentIndex, runs its get_ or set_ callback. Every
/// callback except Lua_ToString turns a thrown .NET exception into a Lua error through
/// toluaL_exception.
/// </summary>
public class ZUITableWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// With MonoBehaviour as the base, names not registered here are looked up on the
		// MonoBehaviour binding. Every registration has to sit between BeginClass and EndClass.
		L.BeginClass(typeof(ZUITable), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("AddTitle", new LuaInterface.LuaCSFunction(AddTitle));
		L.RegFunction("SetCurrentIndex", new LuaInterface.LuaCSFunction(SetCurrentIndex));
		L.RegFunction("AddChangeIndexCallback", new LuaInterface.LuaCSFunction(AddChangeIndexCallback));
		L.RegFunction("RemoveChangeIndexCallback", new LuaInterface.LuaCSFunction(RemoveChangeIndexCallback));
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		// __eq and __tostring are Lua metamethods, so == between two wrapped objects and
		// tostring() on one land in op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter with a setter, so from Lua the name reads and writes like a
		// field.
		L.RegVar("TableTitles", new LuaInterface.LuaCSFunction(get_TableTitles), new LuaInterface.LuaCSFunction(set_TableTitles));
		L.RegVar("TablePanels", new LuaInterface.LuaCSFunction(get_TablePanels), new LuaInterface.LuaCSFunction(set_TablePanels));
		L.RegVar("CurrentIndex", new LuaInterface.LuaCSFunction(get_CurrentIndex), new LuaInterface.LuaCSFunction(set_CurrentIndex));
		L.RegVar("ChangeIndexCallback", new LuaInterface.LuaCSFunction(get_ChangeIndexCallback), new LuaInterface.LuaCSFunction(set_ChangeIndexCallback));
		L.RegVar("Interactable", new LuaInterface.LuaCSFunction(get_Interactable), new LuaInterface.LuaCSFunction(set_Interactable));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddTitle(System.IntPtr L)
	{
		try
		{
			// Both overloads take four values, with the table itself counted as the first, so the
			// count alone cannot pick one; the type checks below decide.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes tests slots 1 to 4 against the listed types. This branch takes a
			// GameObject in slot 2 and is tried before the ZUITableTitle branch.
			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUITable), typeof(UnityEngine.GameObject), typeof(UnityEngine.GameObject), typeof(System.Int32)))
			{
				ZUITable obj = (ZUITable)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 3);
				// lua_tonumber yields a double and the cast truncates toward zero, so 1.9 becomes
				// 1.
				System.Int32 arg2 = (System.Int32)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.AddTitle(arg0, arg1, arg2);
				// Returning 0 tells Lua that this call has no return values.
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUITable), typeof(ZUITableTitle), typeof(UnityEngine.GameObject), typeof(System.Int32)))
			{
				ZUITable obj = (ZUITable)LuaInterface.ToLua.ToObject(L, 1);
				ZUITableTitle arg0 = (ZUITableTitle)LuaInterface.ToLua.ToObject(L, 2);
				UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 3);
				System.Int32 arg2 = (System.Int32)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.AddTitle(arg0, arg1, arg2);
				return 0;
			}
			// Reached when the count is not 4 or neither type list matches; luaL_throw raises a
			// Lua error carrying this message.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUITable.AddTitle");
		}
		catch (System.Exception e)
		{
			// Turns any .NET exception from the branches above into a Lua error, so the exception
			// does not unwind through the native Lua call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetCurrentIndex(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly two values were passed: the table and the index.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUITable obj = (ZUITable)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITable));
			// luaL_checknumber raises a Lua error for a non-number, and the cast drops any
			// fraction, so 3.5 becomes 3.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetCurrentIndex(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddChangeIndexCallback(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUITable obj = (ZUITable)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITable));
			System.Action<System.Int32> arg0 = null;
			// The Lua type of slot 2 decides how the Action<int> is obtained.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function is handed to CheckObject, which checks it
				// against Action<int>.
				arg0 = (System.Action<System.Int32>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<System.Int32>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A plain Lua function is wrapped by DelegateFactory into a new Action<int>, so C#
				// code can invoke it with an int.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Int32>), func) as System.Action<System.Int32>;
			}

			obj.AddChangeIndexCallback(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveChangeIndexCallback(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUITable obj = (ZUITable)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITable));
			System.Action<System.Int32> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			// This uses the same conversion as AddChangeIndexCallback, and a Lua function is
			// wrapped into a fresh delegate here too. Whether that delegate matches one added
			// earlier is decided by ZUITable and delegate equality, not by this wrapper.
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<System.Int32>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<System.Int32>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Int32>), func) as System.Action<System.Int32>;
			}

			obj.RemoveChangeIndexCallback(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUITable obj = (ZUITable)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUITable));
			// Invokes OnDestroy as an ordinary method call on the checked ZUITable; the only
			// argument is the table itself.
			obj.OnDestroy();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject gives null for nil. For any other value that is not a UnityEngine.Object
			// the cast throws, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed component compares equal to nil, and
			// two references to the same live component compare equal.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// There is no try block here: the only work is ToObject on slot 1 and ToString, and a nil
		// value yields a Lua nil instead of a string.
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TableTitles(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The value is stored in o before the cast, so the catch can tell a nil receiver from
			// other failures.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			// If obj is null, reading the member throws here and the catch reports the nil-index
			// message.
			System.Collections.Generic.List<ZUITableTitle> ret = obj.TableTitles;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When o is null the error reads like Lua's own message for indexing nil; otherwise
			// the exception's own message is passed on.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TableTitles on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TablePanels(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			System.Collections.Generic.List<UnityEngine.GameObject> ret = obj.TablePanels;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TablePanels on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			System.Int32 ret = obj.CurrentIndex;
			// The Int32 is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index CurrentIndex on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChangeIndexCallback(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			System.Action<System.Int32> ret = obj.ChangeIndexCallback;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index ChangeIndexCallback on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Interactable(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			System.Boolean ret = obj.Interactable;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index Interactable on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_TableTitles(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			// Unlike the getter, the new value is checked by CheckObject against
			// List<ZUITableTitle> before the property is touched.
			System.Collections.Generic.List<ZUITableTitle> arg0 = (System.Collections.Generic.List<ZUITableTitle>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<ZUITableTitle>));
			obj.TableTitles = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TableTitles on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_TablePanels(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			// Same check as set_TableTitles, here against List<GameObject>.
			System.Collections.Generic.List<UnityEngine.GameObject> arg0 = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
			obj.TablePanels = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index TablePanels on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			// The value truncates the same way as in SetCurrentIndex, so 4.9 is stored as 4. This
			// setter assigns the CurrentIndex property rather than calling SetCurrentIndex.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CurrentIndex = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index CurrentIndex on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ChangeIndexCallback(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			System.Action<System.Int32> arg0 = null;
			// Same conversion as AddChangeIndexCallback, but the result is assigned to
			// ChangeIndexCallback, replacing whatever it held.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<System.Int32>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<System.Int32>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<System.Int32>), func) as System.Action<System.Int32>;
			}

			obj.ChangeIndexCallback = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index ChangeIndexCallback on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Interactable(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUITable obj = (ZUITable)o;
			// luaL_checkboolean raises a Lua error unless slot 2 holds a boolean.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.Interactable = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index Interactable on a nil value");
		}
	}
}
