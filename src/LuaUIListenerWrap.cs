/// <summary>
/// Exposes LuaUIListener's static setters to Lua: each one binds a Lua function (and the value handed
/// back to it first) to a control's event, so the Lua UI receives clicks, changes, list cells, tween ends.
/// </summary>
public class LuaUIListenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// LuaUIListener is registered with Object as its base. Every method except New and
		// __tostring is static, so Lua calls them with '.', and index 1 is the first real argument
		// rather than an instance.
		L.BeginClass(typeof(LuaUIListener), typeof(System.Object));
		L.RegFunction("SetListener", new LuaInterface.LuaCSFunction(SetListener));
		L.RegFunction("InvokeEvent", new LuaInterface.LuaCSFunction(InvokeEvent));
		L.RegFunction("AddClickListener", new LuaInterface.LuaCSFunction(AddClickListener));
		L.RegFunction("RemoveClickListener", new LuaInterface.LuaCSFunction(RemoveClickListener));
		L.RegFunction("SetWordsTyperFinishCallBack", new LuaInterface.LuaCSFunction(SetWordsTyperFinishCallBack));
		L.RegFunction("SetBtnClickListener", new LuaInterface.LuaCSFunction(SetBtnClickListener));
		L.RegFunction("SetLongTriggerListener", new LuaInterface.LuaCSFunction(SetLongTriggerListener));
		L.RegFunction("SetLongPressListener", new LuaInterface.LuaCSFunction(SetLongPressListener));
		L.RegFunction("SetTglChangeListener", new LuaInterface.LuaCSFunction(SetTglChangeListener));
		L.RegFunction("SetInputTextChangeListener", new LuaInterface.LuaCSFunction(SetInputTextChangeListener));
		L.RegFunction("SetScrollBarChangeListener", new LuaInterface.LuaCSFunction(SetScrollBarChangeListener));
		L.RegFunction("SetScrollRectChangeListener", new LuaInterface.LuaCSFunction(SetScrollRectChangeListener));
		L.RegFunction("SetTableChangeListener", new LuaInterface.LuaCSFunction(SetTableChangeListener));
		L.RegFunction("SetCheckChangeListener", new LuaInterface.LuaCSFunction(SetCheckChangeListener));
		L.RegFunction("SetDragBeginListener", new LuaInterface.LuaCSFunction(SetDragBeginListener));
		L.RegFunction("SetDragEndListener", new LuaInterface.LuaCSFunction(SetDragEndListener));
		L.RegFunction("SetDropListener", new LuaInterface.LuaCSFunction(SetDropListener));
		L.RegFunction("SetDragEnterListener", new LuaInterface.LuaCSFunction(SetDragEnterListener));
		L.RegFunction("SetDragOutListener", new LuaInterface.LuaCSFunction(SetDragOutListener));
		L.RegFunction("SetFrameAniProxy", new LuaInterface.LuaCSFunction(SetFrameAniProxy));
		L.RegFunction("SetImageTextProxy", new LuaInterface.LuaCSFunction(SetImageTextProxy));
		L.RegFunction("DoWindowEffectShow", new LuaInterface.LuaCSFunction(DoWindowEffectShow));
		L.RegFunction("DoWindowEffectHide", new LuaInterface.LuaCSFunction(DoWindowEffectHide));
		L.RegFunction("SetListProxy", new LuaInterface.LuaCSFunction(SetListProxy));
		L.RegFunction("SetDropDowdChangge", new LuaInterface.LuaCSFunction(SetDropDowdChangge));
		L.RegFunction("SetDropDowdClick", new LuaInterface.LuaCSFunction(SetDropDowdClick));
		L.RegFunction("SetRichTextClick", new LuaInterface.LuaCSFunction(SetRichTextClick));
		L.RegFunction("SetRichTextProxy", new LuaInterface.LuaCSFunction(SetRichTextProxy));
		L.RegFunction("SetTweenFinishCallBack", new LuaInterface.LuaCSFunction(SetTweenFinishCallBack));
		L.RegFunction("SetUGUIBeginDragListener", new LuaInterface.LuaCSFunction(SetUGUIBeginDragListener));
		L.RegFunction("SetUGUIEndDragListener", new LuaInterface.LuaCSFunction(SetUGUIEndDragListener));
		L.RegFunction("ClearNullListeners", new LuaInterface.LuaCSFunction(ClearNullListeners));
		L.RegFunction("RemoveCellForLua", new LuaInterface.LuaCSFunction(RemoveCellForLua));
		// New needs no arguments and creates an instance, though none of the static methods
		// registered above use one.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaUIListener));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaUIListener(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Any argument to New raises an error, because only the parameterless constructor is
			// exposed.
			if (count == 0)
			{
				LuaUIListener obj = new LuaUIListener();
				// Pushes the new instance as the single result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaUIListener.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetListener(System.IntPtr L)
	{
		try
		{
			// Takes exactly four arguments: the GameObject, the event type, the Lua function and
			// the extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The event type is read with CheckObject against typeof(ZUIEventType), so a value of
			// another type raises an error.
			ZUIEventType arg1 = (ZUIEventType)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIEventType));
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			// ToVarObject is used without any type check, so this argument may be any Lua value.
			object arg3 = LuaInterface.ToLua.ToVarObject(L, 4);
			LuaUIListener.SetListener(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			// Every wrapper here turns exceptions, including failed argument checks, into a Lua
			// error through toluaL_exception.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InvokeEvent(System.IntPtr L)
	{
		try
		{
			// Takes only the GameObject and the event type; no Lua function or extra value is
			// passed here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			ZUIEventType arg1 = (ZUIEventType)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIEventType));
			// Any exception that InvokeEvent throws reaches Lua as an error through the catch
			// below.
			LuaUIListener.InvokeEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddClickListener(System.IntPtr L)
	{
		try
		{
			// Three arguments: the GameObject, the Lua function and the extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// The local named o holds the int result, not an object.
			int o = LuaUIListener.AddClickListener(arg0, arg1, arg2);
			// The int from LuaUIListener.AddClickListener is pushed back, so this wrapper returns
			// one result, unlike the Set methods.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveClickListener(System.IntPtr L)
	{
		try
		{
			// Takes a single number and nothing else, not a GameObject.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua number is truncated to int before it is passed on, so 5.9 becomes 5.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			LuaUIListener.RemoveClickListener(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetWordsTyperFinishCallBack(System.IntPtr L)
	{
		try
		{
			// Four arguments, with a string at index 2 between the GameObject and the function.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			// The extra value is the fourth argument here because the string occupies index 2.
			object arg3 = LuaInterface.ToLua.ToVarObject(L, 4);
			LuaUIListener.SetWordsTyperFinishCallBack(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBtnClickListener(System.IntPtr L)
	{
		try
		{
			// The same three-argument shape as AddClickListener, but nothing is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetBtnClickListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLongTriggerListener(System.IntPtr L)
	{
		try
		{
			// Four arguments, with a number at index 3 after the function and before the extra
			// value.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			// The number arrives as a double and is narrowed to float.
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			object arg3 = LuaInterface.ToLua.ToVarObject(L, 4);
			// Arguments are forwarded in the same order in which they arrive from Lua.
			LuaUIListener.SetLongTriggerListener(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLongPressListener(System.IntPtr L)
	{
		try
		{
			// Unlike SetLongTriggerListener, no number is taken: only the GameObject, the function
			// and the extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// Returns 0, because nothing is pushed back to Lua.
			LuaUIListener.SetLongPressListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTglChangeListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// The control is passed as its GameObject rather than as a component.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetTglChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetInputTextChangeListener(System.IntPtr L)
	{
		try
		{
			// Three arguments in the common order: GameObject, Lua function, extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetInputTextChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetScrollBarChangeListener(System.IntPtr L)
	{
		try
		{
			// The argument count is checked before any conversion, so a wrong count fails before
			// the GameObject is looked at.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetScrollBarChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetScrollRectChangeListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Index 2 goes through CheckLuaFunction, while index 3 is not checked at all.
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetScrollRectChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTableChangeListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// The call is forwarded unchanged; this wrapper only converts arguments and turns
			// exceptions into Lua errors.
			LuaUIListener.SetTableChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCheckChangeListener(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts an explicit nil, so Lua must pass a nil extra value rather than
			// leave it out.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetCheckChangeListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDragBeginListener(System.IntPtr L)
	{
		try
		{
			// The drag setters below share this shape, except SetDragOutListener, which takes no
			// extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetDragBeginListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDragEndListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// Pairs with SetDragBeginListener and uses the same argument count and order.
			LuaUIListener.SetDragEndListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDropListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// The same three-argument conversion as the drag setters around it.
			LuaUIListener.SetDropListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDragEnterListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// Forwards the GameObject, the function and the extra value with no conversion beyond
			// the checks above.
			LuaUIListener.SetDragEnterListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDragOutListener(System.IntPtr L)
	{
		try
		{
			// Only two arguments: no extra value is accepted, and passing one fails the count
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			// Forwards just the GameObject and the function.
			LuaUIListener.SetDragOutListener(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetFrameAniProxy(System.IntPtr L)
	{
		try
		{
			// Six arguments: the GameObject, a string array, a string, a number, the function and
			// the extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// CheckStringArray converts the Lua value at index 2 into a C# string array.
			string[] arg1 = LuaInterface.ToLua.CheckStringArray(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			// The number at index 4 is narrowed from double to float.
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			// Forwards all six values in their Lua order.
			LuaUIListener.SetFrameAniProxy(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetImageTextProxy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// The GameObject, the function and the extra value are forwarded as received.
			LuaUIListener.SetImageTextProxy(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DoWindowEffectShow(System.IntPtr L)
	{
		try
		{
			// The argument list matches the listener setters: GameObject, function, extra value.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.DoWindowEffectShow(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DoWindowEffectHide(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// Mirrors DoWindowEffectShow argument for argument.
			LuaUIListener.DoWindowEffectHide(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetListProxy(System.IntPtr L)
	{
		try
		{
			// Five arguments in a different order: the extra value is at index 2, followed by
			// three Lua functions.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Because the extra value comes second here, Lua calls must not use the
			// function-then-value order of the other setters.
			object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			// Each of the three functions is checked separately, and the first one that fails
			// raises the error.
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			// Forwards the value before the functions, keeping the Lua order.
			LuaUIListener.SetListProxy(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDropDowdChangge(System.IntPtr L)
	{
		try
		{
			// Registered under this exact name, so Lua calls must spell it the same way.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetDropDowdChangge(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetDropDowdClick(System.IntPtr L)
	{
		try
		{
			// Three arguments, as for SetDropDowdChangge.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetDropDowdClick(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRichTextClick(System.IntPtr L)
	{
		try
		{
			// Three arguments; the extra value at index 3 is forwarded without a type check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetRichTextClick(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRichTextProxy(System.IntPtr L)
	{
		try
		{
			// The same three arguments as SetRichTextClick.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetRichTextProxy(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenFinishCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// Index 1 must be a ZUITween component, not a GameObject; passing the GameObject fails
			// the check.
			ZUITween arg0 = (ZUITween)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(ZUITween));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			// Forwards the component itself, not its GameObject.
			LuaUIListener.SetTweenFinishCallBack(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetUGUIBeginDragListener(System.IntPtr L)
	{
		try
		{
			// A separate entry from SetDragBeginListener, with identical argument handling.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetUGUIBeginDragListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetUGUIEndDragListener(System.IntPtr L)
	{
		try
		{
			// Pairs with SetUGUIBeginDragListener and takes the same three arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUIListener.SetUGUIEndDragListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearNullListeners(System.IntPtr L)
	{
		try
		{
			// Takes no arguments; passing any argument makes the count check fail.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Runs with no input, and any exception it throws still reaches Lua as an error.
			LuaUIListener.ClearNullListeners();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCellForLua(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Takes a ZUIList component and a Lua function, with no extra value.
			ZUIList arg0 = (ZUIList)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(ZUIList));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			// Returns 0; RemoveCellForLua passes nothing back to Lua.
			LuaUIListener.RemoveCellForLua(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Index 1 is a LuaUIListener instance created by New.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// When there is no object at index 1, this pushes nil instead of raising an error.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Always returns one result, either a string or nil.
		return 1;
	}
}
