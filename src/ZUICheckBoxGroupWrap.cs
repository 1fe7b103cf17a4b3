/// <summary>
/// Binds ZUICheckBoxGroup for Lua, registered with MonoBehaviour as its base. Method callbacks
/// check the argument count, resolve the group at stack index 1 with CheckObject, call the member
/// of the same name and push at most one result: an integer count, or the checked boxes as a list
/// or an array. Field callbacks for MaxOnLen, MinOnLen, CanOverWirte and OnValueChanged instead
/// fetch index 1 with ToObject and a cast. When that lookup fails on a null value, they report a
/// nil-index message. OnValueChanged holds a C# Action taking a box and a bool, and a Lua function
/// assigned to it is first wrapped into that delegate type.
/// </summary>
public class ZUICheckBoxGroupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// With MonoBehaviour as the base, members that are not registered here are looked up on
		// the MonoBehaviour class table.
		L.BeginClass(typeof(ZUICheckBoxGroup), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("AddCheckBox", new LuaInterface.LuaCSFunction(AddCheckBox));
		L.RegFunction("GetOnBoxLen", new LuaInterface.LuaCSFunction(GetOnBoxLen));
		L.RegFunction("GetOffBoxLen", new LuaInterface.LuaCSFunction(GetOffBoxLen));
		// The Lua names copy the C# member names exactly, including the lower-case checkAll and
		// getAllChecked, so scripts must use the same casing.
		L.RegFunction("checkAll", new LuaInterface.LuaCSFunction(checkAll));
		L.RegFunction("UncheckAll", new LuaInterface.LuaCSFunction(UncheckAll));
		L.RegFunction("getAllChecked", new LuaInterface.LuaCSFunction(getAllChecked));
		L.RegFunction("GetAllCheckedArr", new LuaInterface.LuaCSFunction(GetAllCheckedArr));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("MaxOnLen", new LuaInterface.LuaCSFunction(get_MaxOnLen), new LuaInterface.LuaCSFunction(set_MaxOnLen));
		L.RegVar("MinOnLen", new LuaInterface.LuaCSFunction(get_MinOnLen), new LuaInterface.LuaCSFunction(set_MinOnLen));
		// The spelling CanOverWirte must match the C# member, because the getter and setter read
		// and write that member directly.
		L.RegVar("CanOverWirte", new LuaInterface.LuaCSFunction(get_CanOverWirte), new LuaInterface.LuaCSFunction(set_CanOverWirte));
		L.RegVar("OnValueChanged", new LuaInterface.LuaCSFunction(get_OnValueChanged), new LuaInterface.LuaCSFunction(set_OnValueChanged));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddCheckBox(System.IntPtr L)
	{
		try
		{
			// Exactly two values are required: the group and the box. The colon-call form
			// group:AddCheckBox(box) supplies both.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			// The box is checked with CheckUnityObject, while the group at index 1 goes through
			// plain CheckObject.
			ZUICheckBox arg0 = (ZUICheckBox)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ZUICheckBox));
			obj.AddCheckBox(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOnBoxLen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			// The count is pushed as a Lua integer, and returning 1 tells Lua that one result is
			// on the stack.
			int o = obj.GetOnBoxLen();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOffBoxLen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			int o = obj.GetOffBoxLen();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int checkAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			// Nothing is pushed, so the callback returns 0 and the Lua call yields no value.
			obj.checkAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UncheckAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			obj.UncheckAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getAllChecked(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			// The List<ZUICheckBox> goes through PushObject, while GetAllCheckedArr pushes a
			// ZUICheckBox[] through Push. The two calls therefore hand scripts different kinds of
			// value for the same set of boxes.
			System.Collections.Generic.List<ZUICheckBox> o = obj.getAllChecked();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAllCheckedArr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUICheckBoxGroup));
			ZUICheckBox[] o = obj.GetAllCheckedArr();
			LuaInterface.ToLua.Push(L, o);
			return 1;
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
			// Unity's == overload on UnityEngine.Object makes two references to the same component
			// compare true and makes a destroyed component compare equal to null.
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
		// This callback has no try block. For a first argument that yields null it pushes nil
		// instead of calling ToString.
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
	static int get_MaxOnLen(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Unlike the method callbacks, field access does not validate the type with
			// CheckObject. A value of the wrong type fails at the cast and is reported with the
			// exception's own message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			int ret = obj.MaxOnLen;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When index 1 yields null, reading the field throws a NullReferenceException and the
			// message becomes the nil-index text. Every other failure keeps e.Message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxOnLen on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MinOnLen(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			int ret = obj.MinOnLen;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MinOnLen on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CanOverWirte(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			bool ret = obj.CanOverWirte;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanOverWirte on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnValueChanged(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			System.Action<ZUICheckBox, bool> ret = obj.OnValueChanged;
			// The stored delegate is pushed through Push as it is.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxOnLen(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			// luaL_checknumber raises a Lua error for a non-number. The cast to int truncates
			// toward zero, so assigning 3.8 to MaxOnLen stores 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MaxOnLen = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxOnLen on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MinOnLen(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			// This follows the same conversion as MaxOnLen: -1.5 from Lua stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MinOnLen = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MinOnLen on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CanOverWirte(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			// A real Lua boolean is required; luaL_checkboolean raises an error for any other
			// type.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.CanOverWirte = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanOverWirte on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnValueChanged(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUICheckBoxGroup obj = (ZUICheckBoxGroup)o;
			System.Action<ZUICheckBox, bool> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);

			// The type of argument 2 picks the path. A Lua function is wrapped into
			// Action<ZUICheckBox, bool> by DelegateFactory, and any other value must already be
			// that C# delegate type for CheckObject to accept it.
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<ZUICheckBox, bool>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<ZUICheckBox, bool>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUICheckBox, bool>), func) as System.Action<ZUICheckBox, bool>;
			}

			// Plain assignment replaces the stored delegate rather than adding to it, so the
			// previous handler is no longer held by this member.
			obj.OnValueChanged = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
	}
}
