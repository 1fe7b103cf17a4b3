/// <summary>
/// Exposes the ZUIDropdown component to Lua. Register declares the class and binds each Lua-visible
/// name to one of the static callbacks below. Each callback reads its arguments off the Lua stack,
/// calls into or reads from the component, and pushes any result back. Method callbacks take the
/// dropdown from stack slot 1 through CheckObject. The field getters and setters read slot 1 with
/// ToObject and report a nil instance with an index-on-nil message. Every callback except
/// Lua_ToString runs inside a try/catch, so C# exceptions go through toluaL_exception instead of
/// unwinding into native code.
/// </summary>
public class ZUIDropdownWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must fall between BeginClass and EndClass so the names are
	/// recorded for ZUIDropdown. MonoBehaviour is passed as the base type of the class being
	/// declared.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIDropdown), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetChangge", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.SetChangge));
		L.RegFunction("SetClick", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.SetClick));
		L.RegFunction("Show", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.Show));
		L.RegFunction("Hide", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.Hide));
		L.RegFunction("SetText", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.SetText));
		L.RegFunction("GetIndex", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.GetIndex));
		L.RegFunction("SetItemList", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.SetItemList));
		L.RegFunction("SetList", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.SetList));
		// __eq and __tostring are Lua metamethod names, so Lua's == operator and tostring() on a
		// dropdown are routed to op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.Lua_ToString));
		// Each RegVar pairs a getter callback with a setter callback, so Lua reads and assigns
		// these fields with plain dot syntax.
		L.RegVar("m_type", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_type), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_type));
		L.RegVar("m_curText", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_curText), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_curText));
		L.RegVar("m_listPanel", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_listPanel), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_listPanel));
		L.RegVar("m_listBg", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_listBg), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_listBg));
		L.RegVar("m_listBgOffset", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_listBgOffset), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_listBgOffset));
		L.RegVar("m_startOffset", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_startOffset), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_startOffset));
		L.RegVar("m_spacing", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_spacing), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_spacing));
		L.RegVar("m_content", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_content), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_content));
		L.RegVar("m_item", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_item), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_item));
		L.RegVar("m_itemBag", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_itemBag), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_itemBag));
		L.RegVar("m_list", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_m_list), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_m_list));
		// enabled uses the same getter/setter pattern as the dropdown's own fields, so Lua can
		// toggle the component directly.
		L.RegVar("enabled", new LuaInterface.LuaCSFunction(ZUIDropdownWrap.get_enabled), new LuaInterface.LuaCSFunction(ZUIDropdownWrap.set_enabled));
		L.EndClass();
	}

	/// <summary>
	/// Expects the dropdown at slot 1 and a callback at slot 2. The callback may be a Lua function
	/// or an existing UnityAction&lt;int&gt; object. Nothing is pushed back, so the method returns
	/// 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetChangge(System.IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the instance and the callback.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			UnityEngine.Events.UnityAction<int> arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);
			// Anything that is not a Lua function goes through CheckObject, which type-checks it
			// against UnityAction<int>.
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (UnityEngine.Events.UnityAction<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<int>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped into a UnityAction<int> through DelegateFactory. The
				// as cast leaves arg0 null if the factory returns something of another type, and
				// that value is passed on to SetChangge as it is.
				arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<int>), func) as UnityEngine.Events.UnityAction<int>;
			}
			obj.SetChangge(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			// Reports the exception through toluaL_exception, whose return value becomes this
			// callback's result count.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same shape as SetChangge, but the callback takes no arguments, so a Lua function is wrapped
	/// as a parameterless UnityAction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			UnityEngine.Events.UnityAction arg0 = null;
			LuaInterface.LuaTypes funcType = LuaInterface.LuaDLL.lua_type(L, 2);
			if (funcType != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A non-function argument must type-check as a UnityAction object.
				arg0 = (UnityEngine.Events.UnityAction)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func) as UnityEngine.Events.UnityAction;
			}
			obj.SetClick(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes only the instance and pushes nothing, which is why it returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Show(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			obj.Show();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Mirror of Show: one stack value in and no results out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Hide(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			obj.Hide();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Takes the instance and one number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			// luaL_checknumber yields a double, and the int cast truncates toward zero. For
			// example, 2.7 from Lua becomes 2 and -1.5 becomes -1 before SetText sees it.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetText(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIndex(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected on the stack.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			int index = obj.GetIndex();
			// The index is pushed as a Lua integer, and the return of 1 tells Lua that one result
			// is on the stack.
			LuaInterface.LuaDLL.lua_pushinteger(L, index);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetItemList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			// Unlike SetList, which type-checks slot 2 against List<string>, this method reads
			// slot 2 through CheckStringArray and passes a string[].
			string[] arg0 = LuaInterface.ToLua.CheckStringArray(L, 2);
			obj.SetItemList(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIDropdown obj = (ZUIDropdown)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIDropdown));
			// Slot 2 goes through CheckObject with the exact List<string> type, not the
			// string-array conversion that SetItemList uses.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			System.Collections.Generic.List<UnityEngine.GameObject> items = obj.SetList(arg0);
			// The GameObject list returned by SetList is pushed with PushObject as the single
			// result.
			LuaInterface.ToLua.PushObject(L, items);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Backs Lua's == for dropdowns. ToObject does no type check, so a non-Unity argument fails the
	/// cast to UnityEngine.Object and lands in the catch block. The comparison uses
	/// UnityEngine.Object's == operator, which treats a destroyed object as equal to null. As a
	/// result, nil and a destroyed dropdown compare equal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool equal = left == right;
			LuaInterface.LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Always reports one result: the instance's ToString() text, or nil when slot 1 resolves to
	/// null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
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
	/// Getters read the instance with ToObject rather than CheckObject. A nil self therefore
	/// reaches the field read as null, and the NullReferenceException is reported with the
	/// index-on-nil text because o is still null. A self of the wrong type fails the cast instead;
	/// o is then non-null, so the exception's own message is used. The other getters and setters
	/// below follow the same pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_type(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can tell a nil instance apart from
		// other failures.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			ZUIDropdown.UISelectListType ret = obj.m_type;
			// The enum value is pushed with Push and counted as one result.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_type on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_curText(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			ZUIText ret = obj.m_curText;
			// The cast to UnityEngine.Object selects the Push overload for Unity objects. The same
			// cast appears in each getter for a component or GameObject field.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_curText on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_listPanel(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The panel RectTransform is pushed as a Unity object.
			UnityEngine.RectTransform ret = obj.m_listPanel;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listPanel on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_listBg(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The background RectTransform is pushed the same way as m_listPanel.
			UnityEngine.RectTransform ret = obj.m_listBg;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listBg on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_listBgOffset(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			float ret = obj.m_listBgOffset;
			// Float fields are widened to double and pushed as plain Lua numbers.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listBgOffset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_startOffset(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same float pattern as m_listBgOffset.
			float ret = obj.m_startOffset;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_startOffset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_spacing(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same float pattern as m_listBgOffset.
			float ret = obj.m_spacing;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_spacing on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_content(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Transform fields use the Unity-object Push overload through the cast.
			UnityEngine.Transform ret = obj.m_content;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_content on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_item(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The GameObject field is pushed through the same Unity-object overload.
			UnityEngine.GameObject ret = obj.m_item;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_item on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_itemBag(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same Transform pattern as m_content.
			UnityEngine.Transform ret = obj.m_itemBag;
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_itemBag on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_list(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			System.Collections.Generic.List<string> ret = obj.m_list;
			// A List<string> is not a Unity object, so it goes through PushObject, like the list
			// that SetList returns.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_list on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_enabled(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// enabled comes from the Behaviour base class and is pushed as a Lua boolean.
			bool ret = obj.enabled;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enabled on a nil value");
		}
	}

	/// <summary>
	/// Setters resolve the instance at slot 1 the same way the getters do, and validate only the
	/// new value at slot 2. They push nothing, so they return 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_type(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The new value is checked with CheckObject against the enum type and then unboxed by
			// the cast.
			ZUIDropdown.UISelectListType arg0 = (ZUIDropdown.UISelectListType)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIDropdown.UISelectListType));
			obj.m_type = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_type on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_curText(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Unity-object fields are validated with CheckUnityObject against the exact field type
			// before the assignment.
			ZUIText arg0 = (ZUIText)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ZUIText));
			obj.m_curText = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_curText on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_listPanel(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same CheckUnityObject validation, here against RectTransform.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			obj.m_listPanel = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listPanel on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_listBg(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			obj.m_listBg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listBg on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_listBgOffset(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Lua numbers are doubles, so the float cast narrows them. Precision beyond float is
			// lost; for example, 0.1 is stored as the nearest float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_listBgOffset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_listBgOffset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_startOffset(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same narrowing as m_listBgOffset.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_startOffset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_startOffset on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_spacing(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// Same narrowing as m_listBgOffset.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.m_spacing = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_spacing on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_content(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The value must pass CheckUnityObject as a Transform.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.m_content = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_content on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_item(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The value must pass CheckUnityObject as a GameObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_item = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_item on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_itemBag(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.m_itemBag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_itemBag on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_list(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// The value is type-checked with CheckObject against List<string> before the reference
			// is assigned.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			obj.m_list = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index m_list on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_enabled(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIDropdown obj = (ZUIDropdown)o;
			// luaL_checkboolean reads slot 2 as a boolean before enabled is set.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.enabled = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o != null ? e.Message : "attempt to index enabled on a nil value");
		}
	}
}
