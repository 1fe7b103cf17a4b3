/*
 * Binds ZUIScrollText, a MonoBehaviour component, into Lua with five methods, equality and
 * tostring metamethods, and eight fields exposed through paired getter and setter callbacks.
 * Register declares them all between BeginClass and EndClass, and it must run before scripts use
 * the type. Each callback reads its target from stack slot 1 and any value from slot 2. It returns
 * the number of results pushed: one for getters and metamethods, zero for methods and setters.
 * Exceptions are caught and passed to toluaL_exception, so they surface as Lua errors instead of
 * escaping into native code.
 */
using System;
using LuaInterface;

public class ZUIScrollTextWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is named as the base type, which places this class under that type's
		// binding in the Lua class hierarchy.
		L.BeginClass(typeof(ZUIScrollText), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("NotityTextChange", new LuaCSFunction(Lua_NotityTextChange));
		L.RegFunction("SetText", new LuaCSFunction(Lua_SetText));
		L.RegFunction("ShowBottom", new LuaCSFunction(Lua_ShowBottom));
		L.RegFunction("ShowTop", new LuaCSFunction(Lua_ShowTop));
		L.RegFunction("ShowNormalizedOffset", new LuaCSFunction(Lua_ShowNormalizedOffset));
		// The metamethods use the same pattern as the other component wrappers: Unity equality and
		// the object's own ToString.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter and a setter under one field name. A read of obj.Space goes to
		// get_Space, and an assignment such as obj.Space = 4 goes to set_Space.
		L.RegVar("Direction", new LuaCSFunction(get_Direction), new LuaCSFunction(set_Direction));
		L.RegVar("ContentTxt", new LuaCSFunction(get_ContentTxt), new LuaCSFunction(set_ContentTxt));
		L.RegVar("MaskRect", new LuaCSFunction(get_MaskRect), new LuaCSFunction(set_MaskRect));
		L.RegVar("FixWhenStart", new LuaCSFunction(get_FixWhenStart), new LuaCSFunction(set_FixWhenStart));
		L.RegVar("ShowBG", new LuaCSFunction(get_ShowBG), new LuaCSFunction(set_ShowBG));
		L.RegVar("SmallTxtScrollAble", new LuaCSFunction(get_SmallTxtScrollAble), new LuaCSFunction(set_SmallTxtScrollAble));
		L.RegVar("Align_TopLeft1_BottomRight0", new LuaCSFunction(get_Align_TopLeft1_BottomRight0), new LuaCSFunction(set_Align_TopLeft1_BottomRight0));
		L.RegVar("Space", new LuaCSFunction(get_Space), new LuaCSFunction(set_Space));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_NotityTextChange(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected. A call with any other argument count fails before
			// NotityTextChange runs.
			ToLua.CheckArgsCount(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)ToLua.CheckObject(L, 1, typeof(ZUIScrollText));
			zuiscrollText.NotityTextChange();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_SetText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIScrollText zuiscrollText = (ZUIScrollText)ToLua.CheckObject(L, 1, typeof(ZUIScrollText));
			// CheckString rejects a non-string second argument, so SetText is not reached with a
			// wrong-typed value.
			string txt = ToLua.CheckString(L, 2);
			zuiscrollText.SetText(txt);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ShowBottom(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is the only argument, and an extra value makes the count check fail.
			ToLua.CheckArgsCount(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)ToLua.CheckObject(L, 1, typeof(ZUIScrollText));
			zuiscrollText.ShowBottom();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ShowTop(IntPtr L)
	{
		int result;
		try
		{
			// This binding has the same single-argument shape as ShowBottom.
			ToLua.CheckArgsCount(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)ToLua.CheckObject(L, 1, typeof(ZUIScrollText));
			zuiscrollText.ShowTop();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ShowNormalizedOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIScrollText zuiscrollText = (ZUIScrollText)ToLua.CheckObject(L, 1, typeof(ZUIScrollText));
			// Lua numbers arrive as double and are narrowed to float, so 0.25 passes unchanged
			// while precision beyond float is dropped.
			float showNum = (float)LuaDLL.luaL_checknumber(L, 2);
			zuiscrollText.ShowNormalizedOffset(showNum);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are cast to UnityEngine.Object and compared with Unity's overloaded ==,
			// so a destroyed component equals nil. A non-Object argument makes the cast throw, and
			// the catch reports it.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try block here. A nil or null slot yields nil instead of an error, and any
		// other value is turned into text by its own ToString.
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
	static int get_Direction(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from a
		// failure inside the property.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A nil receiver casts to null without error. The property read on the next line then
			// throws, and the catch substitutes the index-on-nil message.
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			ZUIList.Deriction direction = zuiscrollText.Direction;
			// The enum goes through ToLua.Push, while the bool and int fields below use the raw
			// LuaDLL push calls.
			ToLua.Push(L, direction);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Direction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContentTxt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			UnityEngine.UI.Text contentTxt = zuiscrollText.ContentTxt;
			// The component reference is handed to ToLua.Push, which decides how the Text object
			// appears in Lua.
			ToLua.Push(L, contentTxt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ContentTxt on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaskRect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			UnityEngine.UI.Image maskRect = zuiscrollText.MaskRect;
			// This getter follows the same path as ContentTxt, but for the Image field.
			ToLua.Push(L, maskRect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index MaskRect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FixWhenStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool fixWhenStart = zuiscrollText.FixWhenStart;
			// The bool is pushed directly as a Lua boolean, with no object wrapping.
			LuaDLL.lua_pushboolean(L, fixWhenStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FixWhenStart on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowBG(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool showBG = zuiscrollText.ShowBG;
			// This getter returns the flag as a plain Lua boolean, the same way FixWhenStart does.
			LuaDLL.lua_pushboolean(L, showBG);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ShowBG on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SmallTxtScrollAble(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool smallTxtScrollAble = zuiscrollText.SmallTxtScrollAble;
			// This getter returns the flag as a plain Lua boolean, the same way FixWhenStart does.
			LuaDLL.lua_pushboolean(L, smallTxtScrollAble);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SmallTxtScrollAble on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Align_TopLeft1_BottomRight0(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool align_TopLeft1_BottomRight = zuiscrollText.Align_TopLeft1_BottomRight0;
			// The local drops the trailing 0 from the field name, but it reads the same
			// Align_TopLeft1_BottomRight0 property.
			LuaDLL.lua_pushboolean(L, align_TopLeft1_BottomRight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Align_TopLeft1_BottomRight0 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Space(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			int space = zuiscrollText.Space;
			// The int is pushed as a Lua integer, so scripts see a whole number.
			LuaDLL.lua_pushinteger(L, space);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Space on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Direction(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			// Slot 2 must hold a ZUIList.Deriction. The checked value is cast through int and back
			// to the enum before it is assigned.
			ZUIList.Deriction direction = (ZUIList.Deriction)((int)ToLua.CheckObject(L, 2, typeof(ZUIList.Deriction)));
			zuiscrollText.Direction = direction;
			result = 0;
		}
		catch (Exception e)
		{
			// Setters share the getters' error rule: only a nil receiver gets the fixed message,
			// and other failures keep the exception's own text.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Direction on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ContentTxt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			// CheckUnityObject requires slot 2 to be a Text component before assignment. A
			// successful set pushes nothing and returns zero.
			UnityEngine.UI.Text contentTxt = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			zuiscrollText.ContentTxt = contentTxt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ContentTxt on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaskRect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			// The argument is validated as an Image through the same check that set_ContentTxt
			// uses for Text.
			UnityEngine.UI.Image maskRect = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			zuiscrollText.MaskRect = maskRect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index MaskRect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FixWhenStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			// luaL_checkboolean requires a boolean in slot 2, so a number or string is rejected
			// rather than converted.
			bool fixWhenStart = LuaDLL.luaL_checkboolean(L, 2);
			zuiscrollText.FixWhenStart = fixWhenStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FixWhenStart on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowBG(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool showBG = LuaDLL.luaL_checkboolean(L, 2);
			// The receiver is checked for nil only in the catch. A nil receiver fails at this
			// assignment with a null reference.
			zuiscrollText.ShowBG = showBG;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ShowBG on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SmallTxtScrollAble(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool smallTxtScrollAble = LuaDLL.luaL_checkboolean(L, 2);
			// This setter follows the same boolean path as set_FixWhenStart.
			zuiscrollText.SmallTxtScrollAble = smallTxtScrollAble;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index SmallTxtScrollAble on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Align_TopLeft1_BottomRight0(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			bool align_TopLeft1_BottomRight = LuaDLL.luaL_checkboolean(L, 2);
			// The value is stored under the full property name, even though the local omits the
			// trailing 0.
			zuiscrollText.Align_TopLeft1_BottomRight0 = align_TopLeft1_BottomRight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Align_TopLeft1_BottomRight0 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Space(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIScrollText zuiscrollText = (ZUIScrollText)obj;
			// The int cast truncates toward zero, so 3.7 becomes 3 and -1.5 becomes -1.
			int space = (int)LuaDLL.luaL_checknumber(L, 2);
			zuiscrollText.Space = space;
			result = 0;
		}
		catch (Exception e)
		{
			// This is the last accessor, and as in all the others the catch returns the result of
			// toluaL_exception.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Space on a nil value");
		}
		return result;
	}
}
