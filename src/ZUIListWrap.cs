/// <summary>
/// Exposes ZUIList to Lua: cells are added with their parameters, placed by Reposition and shown as they
/// come into view; Lua hears of them through LuaUIListener.SetListProxy.
/// </summary>
public class ZUIListWrap
{
	/// <summary>
	/// Methods and properties below are reachable from Lua only under the names given here.
	/// Thirteen of them are properties, each with a getter and a setter.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ZUIList), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ToggleMaskAndScroll", new LuaInterface.LuaCSFunction(ToggleMaskAndScroll));
		L.RegFunction("Reposition", new LuaInterface.LuaCSFunction(Reposition));
		L.RegFunction("RefreshView", new LuaInterface.LuaCSFunction(RefreshView));
		// The ForLua variants take a raw LuaFunction. RefreshView and RemoveCells instead take C#
		// delegates, built from a Lua function when needed.
		L.RegFunction("RefreshViewForLua", new LuaInterface.LuaCSFunction(RefreshViewForLua));
		L.RegFunction("GetCurrentIndex", new LuaInterface.LuaCSFunction(GetCurrentIndex));
		L.RegFunction("GetIndexOffset", new LuaInterface.LuaCSFunction(GetIndexOffset));
		L.RegFunction("GetCurrentOffset", new LuaInterface.LuaCSFunction(GetCurrentOffset));
		L.RegFunction("GotoIndex", new LuaInterface.LuaCSFunction(GotoIndex));
		L.RegFunction("GotoOffset", new LuaInterface.LuaCSFunction(GotoOffset));
		L.RegFunction("TweenToIdx", new LuaInterface.LuaCSFunction(TweenToIdx));
		L.RegFunction("TweenToOffset", new LuaInterface.LuaCSFunction(TweenToOffset));
		L.RegFunction("StopMovement", new LuaInterface.LuaCSFunction(StopMovement));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		L.RegFunction("SetCellParam", new LuaInterface.LuaCSFunction(SetCellParam));
		L.RegFunction("AddCells", new LuaInterface.LuaCSFunction(AddCells));
		L.RegFunction("AddCell", new LuaInterface.LuaCSFunction(AddCell));
		L.RegFunction("RemoveCells", new LuaInterface.LuaCSFunction(RemoveCells));
		L.RegFunction("RemoveCellAt", new LuaInterface.LuaCSFunction(RemoveCellAt));
		L.RegFunction("RemoveCell", new LuaInterface.LuaCSFunction(RemoveCell));
		L.RegFunction("RemoveCellForLua", new LuaInterface.LuaCSFunction(RemoveCellForLua));
		L.RegFunction("SetCellSize", new LuaInterface.LuaCSFunction(SetCellSize));
		L.RegFunction("GetViews", new LuaInterface.LuaCSFunction(GetViews));
		L.RegFunction("GetCellLength", new LuaInterface.LuaCSFunction(GetCellLength));
		L.RegFunction("GetView", new LuaInterface.LuaCSFunction(GetView));
		// __eq uses the Unity equality rule in op_Equality below.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("CellSpaceX", new LuaInterface.LuaCSFunction(get_CellSpaceX), new LuaInterface.LuaCSFunction(set_CellSpaceX));
		L.RegVar("CellSpaceY", new LuaInterface.LuaCSFunction(get_CellSpaceY), new LuaInterface.LuaCSFunction(set_CellSpaceY));
		L.RegVar("BeginOffset", new LuaInterface.LuaCSFunction(get_BeginOffset), new LuaInterface.LuaCSFunction(set_BeginOffset));
		L.RegVar("EndOffset", new LuaInterface.LuaCSFunction(get_EndOffset), new LuaInterface.LuaCSFunction(set_EndOffset));
		L.RegVar("QueueNum", new LuaInterface.LuaCSFunction(get_QueueNum), new LuaInterface.LuaCSFunction(set_QueueNum));
		// The Lua name keeps the C# spelling deriction, so scripts must use it exactly.
		L.RegVar("deriction", new LuaInterface.LuaCSFunction(get_deriction), new LuaInterface.LuaCSFunction(set_deriction));
		L.RegVar("alignment", new LuaInterface.LuaCSFunction(get_alignment), new LuaInterface.LuaCSFunction(set_alignment));
		L.RegVar("RefreshSensitivity", new LuaInterface.LuaCSFunction(get_RefreshSensitivity), new LuaInterface.LuaCSFunction(set_RefreshSensitivity));
		L.RegVar("UseTemplate", new LuaInterface.LuaCSFunction(get_UseTemplate), new LuaInterface.LuaCSFunction(set_UseTemplate));
		L.RegVar("RecycleCells", new LuaInterface.LuaCSFunction(get_RecycleCells), new LuaInterface.LuaCSFunction(set_RecycleCells));
		L.RegVar("FrameDealNum", new LuaInterface.LuaCSFunction(get_FrameDealNum), new LuaInterface.LuaCSFunction(set_FrameDealNum));
		L.RegVar("ShowMaskGraphic", new LuaInterface.LuaCSFunction(get_ShowMaskGraphic), new LuaInterface.LuaCSFunction(set_ShowMaskGraphic));
		L.RegVar("SmallContentScrollAble", new LuaInterface.LuaCSFunction(get_SmallContentScrollAble), new LuaInterface.LuaCSFunction(set_SmallContentScrollAble));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToggleMaskAndScroll(System.IntPtr L)
	{
		try
		{
			// Exactly three arguments are allowed: the list and two flags, passed in that order to
			// ToggleMaskAndScroll.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Both flags are read with luaL_checkboolean, not lua_toboolean, so the value is
			// checked rather than taken by truthiness.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.ToggleMaskAndScroll(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reposition(System.IntPtr L)
	{
		try
		{
			// Overloads are picked by argument count and types. The count includes the list
			// itself, so list:Reposition() is 1 and list:Reposition(true) is 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				obj.Reposition();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(bool)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				// CheckTypes has already confirmed a boolean, so lua_toboolean reads it without a
				// second check.
				bool arg0 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				obj.Reposition(arg0);
				return 0;
			}
			else
			{
				// Any other shape, such as list:Reposition(1) or three arguments, raises this
				// error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.Reposition");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshView(System.IntPtr L)
	{
		try
		{
			// Three overloads share the count 2, and the checks run top to bottom with the first
			// match winning. A number therefore always takes the index form, and a value accepted
			// by the first delegate check never reaches the second.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				obj.RefreshView();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				// The value comes from lua_tonumber and is truncated by the int cast, so
				// list:RefreshView(2.7) passes 2.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				obj.RefreshView(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(System.Func<object[],bool>)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				System.Func<object[],bool> arg0 = null;
				// The argument is wrapped only when it is a raw Lua function. Anything else that
				// passed CheckTypes is fetched with CheckObject as an existing delegate.
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg0 = (System.Func<object[],bool>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Func<object[],bool>));
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					// DelegateFactory builds a delegate that calls the Lua function. The as cast
					// gives null if the factory returns another delegate type.
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<object[],bool>), func) as System.Func<object[],bool>;
				}

				obj.RefreshView(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(System.Func<ZUIListCellView,bool>)))
			{
				// This branch is reached only when the argument failed the Func<object[],bool>
				// check above but passes this one.
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				System.Func<ZUIListCellView,bool> arg0 = null;
				LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					// Wrapping follows the same rule as the branch above, with ZUIListCellView as
					// the delegate's input.
					arg0 = (System.Func<ZUIListCellView,bool>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Func<ZUIListCellView,bool>));
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<ZUIListCellView,bool>), func) as System.Func<ZUIListCellView,bool>;
				}

				obj.RefreshView(arg0);
				return 0;
			}
			else
			{
				// The error is raised for other counts, or for a second argument matching none of
				// the three types.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.RefreshView");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshViewForLua(System.IntPtr L)
	{
		try
		{
			// The callback must be a Lua function, or CheckLuaFunction raises an error. It is
			// passed on as a LuaFunction, without delegate wrapping.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.RefreshViewForLua(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentIndex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Only the list is accepted. The int result comes back through lua_pushinteger.
			int o = obj.GetCurrentIndex();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIndexOffset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The index is truncated by the int cast before GetIndexOffset runs. The float result
			// is pushed as a Lua number.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetIndexOffset(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurrentOffset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Only the list is accepted. The float result is pushed as a Lua number.
			float o = obj.GetCurrentOffset();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GotoIndex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// luaL_checknumber rejects non-numbers, and the cast truncates, so GotoIndex(3.6)
			// passes 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GotoIndex(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GotoOffset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The offset keeps its fraction, narrowed from a double to a float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GotoOffset(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TweenToIdx(System.IntPtr L)
	{
		try
		{
			// Three arguments call TweenToIdx with the index and a float. With a fourth argument,
			// an Ease value is passed as well.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int), typeof(float)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				// The index is truncated by the int cast, while the float keeps its fraction.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.TweenToIdx(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int), typeof(float), typeof(DG.Tweening.Ease)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				// The fourth value is fetched with CheckObject, which raises an error if it is not
				// a DG.Tweening.Ease.
				DG.Tweening.Ease arg2 = (DG.Tweening.Ease)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.Ease));
				obj.TweenToIdx(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.TweenToIdx");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TweenToOffset(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The shape is the same as TweenToIdx, but the target is a float.
			// list:TweenToOffset(120.5, 0.3) passes 120.5 unchanged.
			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(float), typeof(float)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.TweenToOffset(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(float), typeof(float), typeof(DG.Tweening.Ease)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				float arg0 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				DG.Tweening.Ease arg2 = (DG.Tweening.Ease)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.Ease));
				obj.TweenToOffset(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// The error covers any count other than 3 or 4, or types that fail the checks.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.TweenToOffset");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopMovement(System.IntPtr L)
	{
		try
		{
			// Only the list is accepted. StopMovement takes no further arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			obj.StopMovement();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(System.IntPtr L)
	{
		try
		{
			// Reset takes only the list. Any extra argument fails the count check before Reset
			// runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			obj.Reset();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCellParam(System.IntPtr L)
	{
		try
		{
			// The argument list is variable: the list and an int index are required, and
			// everything after them is gathered as parameters.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes checks only the first two positions, so the trailing values may be of any
			// type.
			if (count >= 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				// ToParamsObject collects count - 2 values starting at index 3.
				// list:SetCellParam(4, a, b) has count 4 and passes two values, while
				// list:SetCellParam(4) passes none.
				object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
				obj.SetCellParam(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.SetCellParam");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddCells(System.IntPtr L)
	{
		try
		{
			// Exactly three arguments are allowed: the list, a GameObject and an IList.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// CheckUnityObject is used for the GameObject, so a wrong type raises a Lua error
			// before AddCells runs.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			System.Collections.IList arg1 = (System.Collections.IList)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.IList));
			obj.AddCells(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddCell(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The variable-argument rule matches SetCellParam, with a GameObject in place of the
			// index.
			if (count >= 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(UnityEngine.GameObject)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				// list:AddCell(go, x) gives count 3 and a one-value array, and list:AddCell(go)
				// gives count 2 and no values.
				object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
				obj.AddCell(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.AddCell");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCells(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			System.Func<object[],bool> arg0 = null;
			// Wrapping follows RefreshView: a raw Lua function becomes a Func<object[],bool>
			// through DelegateFactory, and any other value must already be that delegate.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Func<object[],bool>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Func<object[],bool>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<object[],bool>), func) as System.Func<object[],bool>;
			}

			obj.RemoveCells(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCellAt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The index is truncated, so RemoveCellAt(2.9) passes 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveCellAt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCell(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The argument must be a ZUIListCellView userdata, such as one returned by GetView or
			// GetViews.
			ZUIListCellView arg0 = (ZUIListCellView)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIListCellView));
			obj.RemoveCell(arg0);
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
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The argument must be a raw Lua function, which is handed over as a LuaFunction
			// without wrapping.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.RemoveCellForLua(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCellSize(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Three overloads are chosen by count: 2 passes the index only, 3 adds one float and 4
			// adds two floats. Types are checked for each count.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				// The index is truncated by the int cast, so SetCellSize(2.5) passes 2.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				obj.SetCellSize(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int), typeof(float)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.SetCellSize(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int), typeof(float), typeof(float)))
			{
				ZUIList obj = (ZUIList)LuaInterface.ToLua.ToObject(L, 1);
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				float arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.SetCellSize(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Wrong shapes end here, for example SetCellSize(1, "a") or five arguments.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.SetCellSize");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetViews(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The returned list is pushed as an object, not converted to a Lua table, so Lua
			// indexes it through its wrapper.
			System.Collections.Generic.List<ZUIListCellView> o = obj.GetViews();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCellLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Only the list is accepted. The int result comes back through lua_pushinteger.
			int o = obj.GetCellLength();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetView(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIList obj = (ZUIList)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIList));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The index is truncated before GetView runs, and whatever GetView returns is pushed
			// as the single result.
			ZUIListCellView o = obj.GetView(arg0);
			LuaInterface.ToLua.PushObject(L, o);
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
			// Casting to UnityEngine.Object makes Unity's == decide equality. Under that rule, a
			// destroyed list compares equal to nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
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
		// When index 1 gives null, nil is pushed instead of calling ToString.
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
	static int get_CellSpaceX(System.IntPtr L)
	{
		// All property getters share this pattern. o is kept outside the try so a nil instance
		// gets the "attempt to index" message, and any other failure keeps its own message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float ret = obj.CellSpaceX;
			// A float property is pushed with lua_pushnumber, so Lua receives a number with its
			// fraction.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CellSpaceX on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CellSpaceY(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float ret = obj.CellSpaceY;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CellSpaceY on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BeginOffset(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float ret = obj.BeginOffset;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BeginOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EndOffset(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float ret = obj.EndOffset;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EndOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_QueueNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// QueueNum is an int and is pushed with lua_pushinteger.
			int ret = obj.QueueNum;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index QueueNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_deriction(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			ZUIList.Deriction ret = obj.deriction;
			// The enum value is pushed through PushObject rather than as a plain integer.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deriction on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_alignment(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			ZUIList.Alignment ret = obj.alignment;
			// alignment is pushed the same way as deriction, as a ZUIList.Alignment value.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index alignment on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RefreshSensitivity(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float ret = obj.RefreshSensitivity;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RefreshSensitivity on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UseTemplate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			bool ret = obj.UseTemplate;
			// Boolean properties are pushed with lua_pushboolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseTemplate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RecycleCells(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			bool ret = obj.RecycleCells;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecycleCells on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FrameDealNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// FrameDealNum is an int and is pushed with lua_pushinteger.
			int ret = obj.FrameDealNum;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FrameDealNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShowMaskGraphic(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			bool ret = obj.ShowMaskGraphic;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShowMaskGraphic on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SmallContentScrollAble(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// This is the last getter and follows the same nil handling as the others.
			bool ret = obj.SmallContentScrollAble;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SmallContentScrollAble on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CellSpaceX(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// Setters read index 2 with a checked conversion before assigning, so a bad value
			// raises an error and leaves the property unchanged.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CellSpaceX = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CellSpaceX on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CellSpaceY(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CellSpaceY = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CellSpaceY on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BeginOffset(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// The value is narrowed from a double to a float, so fractions are kept.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.BeginOffset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BeginOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EndOffset(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.EndOffset = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EndOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_QueueNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// The int cast truncates, so QueueNum = 5.8 stores 5.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.QueueNum = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index QueueNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_deriction(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// The value must be a ZUIList.Deriction. CheckObject raises an error for any other
			// type before the field changes.
			ZUIList.Deriction arg0 = (ZUIList.Deriction)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIList.Deriction));
			obj.deriction = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index deriction on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_alignment(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// Like deriction, the value must be a ZUIList.Alignment, checked before assignment.
			ZUIList.Alignment arg0 = (ZUIList.Alignment)LuaInterface.ToLua.CheckObject(L, 2, typeof(ZUIList.Alignment));
			obj.alignment = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index alignment on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_RefreshSensitivity(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RefreshSensitivity = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RefreshSensitivity on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UseTemplate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// luaL_checkboolean is used rather than truthiness, so the value is checked before
			// UseTemplate is set.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.UseTemplate = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseTemplate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_RecycleCells(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.RecycleCells = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecycleCells on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_FrameDealNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// The int cast truncates, so 2.9 stores 2 in FrameDealNum.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.FrameDealNum = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FrameDealNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ShowMaskGraphic(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// The boolean is checked before ShowMaskGraphic is assigned.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.ShowMaskGraphic = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShowMaskGraphic on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SmallContentScrollAble(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ZUIList obj = (ZUIList)o;
			// This is the last setter. It checks the boolean before SmallContentScrollAble
			// changes, and a nil instance gets the tailored message.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SmallContentScrollAble = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SmallContentScrollAble on a nil value" : e.Message);
		}
	}
}
