/// <summary>
/// Exposes the static methods of DotweenLua to Lua scripts as a static library named "DotweenLua".
/// Register has to run on a LuaState before Lua code can call any of these functions. Each wrapper
/// is a native callback that reads its arguments from the Lua stack by 1-based index, converts them
/// to CLR types, calls the matching DotweenLua method, pushes any result and returns how many
/// values it pushed. To and DOScale choose an overload from the argument count and types, while
/// every other wrapper requires a fixed argument count. Every wrapper turns a thrown CLR exception
/// into a Lua error.
/// </summary>
public class DotweenLuaWrap
{
	/// <summary>
	/// Each Lua-visible name below is bound to the wrapper of the same name, so a Lua call
	/// DotweenLua.DOMove(...) lands in DOMove here. A new wrapper needs its own RegFunction line
	/// between BeginStaticLibs and EndStaticLibs; without it, Lua code cannot reach the wrapper.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the "DotweenLua" library table; the RegFunction calls that follow add their
		// entries to it until EndStaticLibs closes it.
		L.BeginStaticLibs("DotweenLua");
		L.RegFunction("To", new LuaInterface.LuaCSFunction(To));
		L.RegFunction("DOLocalMove", new LuaInterface.LuaCSFunction(DOLocalMove));
		L.RegFunction("DOLocalMoveX", new LuaInterface.LuaCSFunction(DOLocalMoveX));
		L.RegFunction("DOLocalMoveY", new LuaInterface.LuaCSFunction(DOLocalMoveY));
		L.RegFunction("DOLocalMoveZ", new LuaInterface.LuaCSFunction(DOLocalMoveZ));
		L.RegFunction("DOLocalRotate", new LuaInterface.LuaCSFunction(DOLocalRotate));
		L.RegFunction("DOLocalRotateQuaternion", new LuaInterface.LuaCSFunction(DOLocalRotateQuaternion));
		L.RegFunction("DOMove", new LuaInterface.LuaCSFunction(DOMove));
		L.RegFunction("DOMoveX", new LuaInterface.LuaCSFunction(DOMoveX));
		L.RegFunction("DOMoveY", new LuaInterface.LuaCSFunction(DOMoveY));
		L.RegFunction("DOMoveZ", new LuaInterface.LuaCSFunction(DOMoveZ));
		L.RegFunction("DORotate", new LuaInterface.LuaCSFunction(DORotate));
		L.RegFunction("DORotateQuaternion", new LuaInterface.LuaCSFunction(DORotateQuaternion));
		L.RegFunction("DOScale", new LuaInterface.LuaCSFunction(DOScale));
		L.RegFunction("DOScaleX", new LuaInterface.LuaCSFunction(DOScaleX));
		L.RegFunction("DOScaleY", new LuaInterface.LuaCSFunction(DOScaleY));
		L.RegFunction("DOScaleZ", new LuaInterface.LuaCSFunction(DOScaleZ));
		L.RegFunction("DOAlpha", new LuaInterface.LuaCSFunction(DOAlpha));
		L.RegFunction("DOFade", new LuaInterface.LuaCSFunction(DOFade));
		L.RegFunction("Kill", new LuaInterface.LuaCSFunction(Kill));
		L.RegFunction("KillAll", new LuaInterface.LuaCSFunction(KillAll));
		// Closes the library opened above, so every RegFunction must come before this call.
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute marks the method as a native-callable delegate target, which ahead-of-time
	/// compiled Mono builds need in order to call it from the Lua runtime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int To(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, because the arguments occupy
			// stack slots 1 through count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The Vector3 overload is tested first; a call such as To(0, 1, 0.5, ease, f1, f2,
			// tag) fails this check because of its numbers and falls through to the float branch
			// below. Both branches need exactly seven arguments.
			if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(DG.Tweening.Ease), typeof(LuaInterface.LuaFunction), typeof(LuaInterface.LuaFunction), typeof(object)))
			{
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				// lua_tonumber returns a double, which is narrowed to float here; a duration such
				// as 0.1 loses precision beyond float range but stays about 0.1.
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				// CheckTypes has already confirmed each slot's type, so the unchecked To* readers
				// are enough here and in the rest of this branch.
				DG.Tweening.Ease arg3 = (DG.Tweening.Ease)LuaInterface.ToLua.ToObject(L, 4);
				LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.ToLuaFunction(L, 5);
				LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.ToLuaFunction(L, 6);
				// The seventh slot is typed object, so ToVarObject accepts whatever Lua value is
				// there and hands it to DotweenLua unchanged.
				object arg6 = LuaInterface.ToLua.ToVarObject(L, 7);
				DotweenLua.To(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				// Nothing is pushed, so the Lua call returns no values whichever overload ran.
				return 0;
			}
			else if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(DG.Tweening.Ease), typeof(LuaInterface.LuaFunction), typeof(LuaInterface.LuaFunction), typeof(object)))
			{
				System.Single arg0 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 1);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				DG.Tweening.Ease arg3 = (DG.Tweening.Ease)LuaInterface.ToLua.ToObject(L, 4);
				LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.ToLuaFunction(L, 5);
				LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.ToLuaFunction(L, 6);
				object arg6 = LuaInterface.ToLua.ToVarObject(L, 7);
				DotweenLua.To(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else
			{
				// Reached when the count is not seven or neither type list matches, for example
				// when a table is passed in slot 1. This raises a Lua error carrying the message.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DotweenLua.To");
			}
		}
		catch(System.Exception e)
		{
			// Converts any exception from argument conversion or from DotweenLua into a Lua error,
			// so the exception never propagates out of the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMove(System.IntPtr L)
	{
		try
		{
			// Exactly six arguments are required; any other count raises a Lua error before
			// anything is read.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			// CheckUnityObject raises a Lua error unless slot 1 holds a Transform, so arg0 has the
			// right type when the cast runs.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			// The target position is read from slot 2 as a Vector3, while the duration in slot 3
			// must be a number or luaL_checknumber raises an error.
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// luaL_checkboolean requires a boolean in slot 4, and the value is passed straight
			// through to DotweenLua.DOLocalMove.
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			// CheckLuaFunction reads slot 5 as a Lua function reference for DotweenLua to keep.
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMove(arg0,arg1,arg2,arg3,arg4,arg5);
			// The returned Tweener is pushed as a userdata so Lua can hold it, and the 1 returned
			// below tells Lua one value was pushed.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveX(System.IntPtr L)
	{
		try
		{
			// Same six-slot layout as DOLocalMove, except slot 2 is a single number instead of a
			// vector.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveX(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveY(System.IntPtr L)
	{
		try
		{
			// Same layout as DOLocalMoveX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveY(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveZ(System.IntPtr L)
	{
		try
		{
			// Same layout as DOLocalMoveX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveZ(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalRotate(System.IntPtr L)
	{
		try
		{
			// Six arguments; slot 4 is a RotateMode instead of the boolean used by the move
			// wrappers.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// CheckObject raises a Lua error unless slot 4 holds a DG.Tweening.RotateMode, so the
			// cast cannot receive another type.
			DG.Tweening.RotateMode arg3 = (DG.Tweening.RotateMode)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.RotateMode));
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalRotate(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalRotateQuaternion(System.IntPtr L)
	{
		try
		{
			// Five arguments only: there is no mode or boolean slot, so the Lua function moves to
			// slot 4 and the extra value to slot 5.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			// Slot 2 is read as a Quaternion rather than Euler angles in a Vector3.
			UnityEngine.Quaternion arg1 = LuaInterface.ToLua.ToQuaternion(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOLocalRotateQuaternion(arg0,arg1,arg2,arg3,arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMove(System.IntPtr L)
	{
		try
		{
			// Same argument layout as DOLocalMove: Transform, Vector3, number, boolean, Lua
			// function and any value.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMove(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveX(System.IntPtr L)
	{
		try
		{
			// Same layout as DOLocalMoveX: slot 2 holds one number instead of a Vector3.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveX(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveY(System.IntPtr L)
	{
		try
		{
			// Same layout as DOMoveX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveY(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveZ(System.IntPtr L)
	{
		try
		{
			// Same layout as DOMoveX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveZ(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DORotate(System.IntPtr L)
	{
		try
		{
			// Same layout as DOLocalRotate, including the RotateMode check on slot 4.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.RotateMode arg3 = (DG.Tweening.RotateMode)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.RotateMode));
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DORotate(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DORotateQuaternion(System.IntPtr L)
	{
		try
		{
			// Five arguments, as in DOLocalRotateQuaternion: Transform, Quaternion, number, Lua
			// function and any value.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Quaternion arg1 = LuaInterface.ToLua.ToQuaternion(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DORotateQuaternion(arg0,arg1,arg2,arg3,arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScale(System.IntPtr L)
	{
		try
		{
			// The argument count is read so the two five-argument overloads below can be chosen by
			// the type in slot 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The Vector3 overload is tried first; DOScale(t, 2, 0.3, f, tag) fails it because
			// slot 2 is a number, and it then matches the float branch.
			if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(LuaInterface.LuaFunction), typeof(object)))
			{
				// CheckTypes has already confirmed slot 1 is a Transform, so the unchecked
				// ToObject read and cast are enough.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
				DG.Tweening.Tweener o = DotweenLua.DOScale(arg0,arg1,arg2,arg3,arg4);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Single), typeof(System.Single), typeof(LuaInterface.LuaFunction), typeof(object)))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
				DG.Tweening.Tweener o = DotweenLua.DOScale(arg0,arg1,arg2,arg3,arg4);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Reached when the count is not five or slot 2 is neither a Vector3 nor a number.
				// This raises a Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DotweenLua.DOScale");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleX(System.IntPtr L)
	{
		try
		{
			// Five arguments: Transform, number, number, Lua function and any value. There is no
			// boolean slot as in the move wrappers.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleX(arg0,arg1,arg2,arg3,arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleY(System.IntPtr L)
	{
		try
		{
			// Same layout as DOScaleX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleY(arg0,arg1,arg2,arg3,arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleZ(System.IntPtr L)
	{
		try
		{
			// Same layout as DOScaleX; only the DotweenLua method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleZ(arg0,arg1,arg2,arg3,arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOAlpha(System.IntPtr L)
	{
		try
		{
			// Five arguments, with a GameObject in slot 1 instead of a Transform; CheckUnityObject
			// raises a Lua error for any other type.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DotweenLua.DOAlpha(arg0,arg1,arg2,arg3,arg4);
			// Nothing is pushed, so a Lua caller receives no tween handle from DOAlpha, unlike
			// DOFade.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOFade(System.IntPtr L)
	{
		try
		{
			// Six arguments: a GameObject followed by three numbers in slots 2 to 4, then the Lua
			// function and any value.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Single arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			// The Tweener is pushed back to Lua, unlike DOAlpha, so the caller receives a tween
			// handle.
			DG.Tweening.Tweener o = DotweenLua.DOFade(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Kill(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments: any Lua value in slot 1 and a required boolean in slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToVarObject accepts any Lua value in slot 1, so no type check applies to the first
			// argument.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			int o = DotweenLua.Kill(arg0,arg1);
			// The int from DotweenLua.Kill is pushed as a Lua integer, and the 1 returned below
			// makes it the call's single result.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int KillAll(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, which must be a boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			int o = DotweenLua.KillAll(arg0);
			// The int from DotweenLua.KillAll is pushed as a Lua integer and returned as the
			// call's single result.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
