/*
 * Exposes ZUIRawImage to Lua scripts through the tolua LuaInterface bindings. Register declares
 * the class with RawImage as its base and binds two methods, two metamethods and thirteen
 * properties to the static callbacks below. Each callback receives the raw Lua state pointer,
 * reads self from stack index 1 and any argument from index 2, forwards to the matching
 * ZUIRawImage member, and returns how many values it pushed back onto the stack. Every callback
 * except Lua_ToString catches C# exceptions and turns them into Lua errors through
 * toluaL_exception, so Lua can reach these names only after Register has run on that state.
 */
using System;
using UnityEngine;
using LuaInterface;
public class ZUIRawImageWrap
{
	/// <summary>
	/// Builds the Lua-side class table for ZUIRawImage. All RegFunction and RegVar calls must sit
	/// between BeginClass and EndClass, because they attach to whichever class is currently open.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing RawImage as the base type lets the Lua class inherit whatever the RawImage
		// registration exposes, so only members ZUIRawImage adds need binding here.
		L.BeginClass(typeof(ZUIRawImage), typeof(UnityEngine.UI.RawImage));
		L.RegFunction("ResetRender", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.ResetRender));
		L.RegFunction("Copy", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.Copy));
		// __eq and __tostring are Lua metamethod names, so Lua's == operator and tostring() route
		// to these callbacks rather than to ordinary methods.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter, so reading the field from Lua calls get_ and
		// assigning it calls set_.
		L.RegVar("createRenderTexture", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_createRenderTexture), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_createRenderTexture));
		L.RegVar("sharedRTName", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_sharedRTName), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_sharedRTName));
		L.RegVar("RenderCamera", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_RenderCamera), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_RenderCamera));
		L.RegVar("RenderTextureSize", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_RenderTextureSize), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_RenderTextureSize));
		L.RegVar("RenderText", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_RenderText), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_RenderText));
		L.RegVar("IsScale", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_IsScale), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_IsScale));
		L.RegVar("useFade", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_useFade), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_useFade));
		L.RegVar("horStart", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_horStart), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_horStart));
		L.RegVar("horEnd", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_horEnd), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_horEnd));
		L.RegVar("verStart", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_verStart), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_verStart));
		L.RegVar("verEnd", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_verEnd), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_verEnd));
		L.RegVar("Gray", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_Gray), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_Gray));
		L.RegVar("Blur", new LuaInterface.LuaCSFunction(ZUIRawImageWrap.get_Blur), new LuaInterface.LuaCSFunction(ZUIRawImageWrap.set_Blur));
		// Closes the class opened by BeginClass.
		L.EndClass();
	}
	/// <summary>
	/// Bound to ResetRender, normally called from Lua as img:ResetRender(), where the colon call
	/// supplies self as the only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResetRender(IntPtr L)
	{
		int result;
		try
		{
			// An argument count of exactly 1 means only self is accepted, so any extra argument
			// raises an error before the method runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRawImage));
			zUIRawImage.ResetRender();
			// Nothing is pushed, so Lua sees no return values.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is converted into a Lua error, and toluaL_exception's return value is
			// handed back as the result.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Bound to Copy, called as img:Copy(other). It needs exactly two stack values, self and the
	/// source image.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Copy(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ZUIRawImage zUIRawImage = (ZUIRawImage)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRawImage));
			// The source is read with CheckUnityObject and self with CheckObject, so each slot
			// goes through its own typed check before Copy runs.
			ZUIRawImage image = (ZUIRawImage)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ZUIRawImage));
			zUIRawImage.Copy(image);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Lua's == reaches this callback through __eq. The comparison uses UnityEngine.Object's
	/// overloaded ==, so Unity's rules for destroyed objects apply rather than plain reference
	/// equality.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object. A value that is not one throws
			// InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool flag = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Backs tostring(). It has no try/catch, and a nil self yields nil rather than an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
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
	/// The getters all follow one pattern: fetch self, read one member, push it, and return 1. Only
	/// the push call changes with the member's type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_createRenderTexture(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil self apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A nil obj casts to null without error, so the member access on the next line throws
			// NullReferenceException instead. For example, calling a getter on nil lands in the
			// catch with obj == null.
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool createRenderTexture = zUIRawImage.createRenderTexture;
			LuaInterface.LuaDLL.lua_pushboolean(L, createRenderTexture);
			result = 1;
		}
		catch (Exception e)
		{
			// With a nil self, Lua gets the readable "attempt to index ... on a nil value"
			// message. With a non-nil self, such as one of the wrong type causing
			// InvalidCastException, it gets the exception's own message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRenderTexture on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sharedRTName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The string is pushed as-is. What a null string becomes in Lua depends on
			// lua_pushstring.
			string sharedRTName = zUIRawImage.sharedRTName;
			LuaInterface.LuaDLL.lua_pushstring(L, sharedRTName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sharedRTName on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RenderCamera(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The generic ToLua.Push wraps the Camera as a userdata object for Lua, unlike the
			// primitive pushes used for bools and floats.
			LuaInterface.ToLua.Push(L, zUIRawImage.RenderCamera);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderCamera on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RenderTextureSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			Vector2 renderTextureSize = zUIRawImage.RenderTextureSize;
			// The Vector2 overload of Push hands the value to Lua as a vector value rather than as
			// a generic object.
			LuaInterface.ToLua.Push(L, renderTextureSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderTextureSize on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RenderText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// RenderText is a RenderTexture, pushed as a Unity object reference the same way
			// RenderCamera is.
			LuaInterface.ToLua.Push(L, zUIRawImage.RenderText);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderText on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool isScale = zUIRawImage.IsScale;
			LuaInterface.LuaDLL.lua_pushboolean(L, isScale);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index IsScale on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_useFade(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool flag = zUIRawImage.useFade;
			LuaInterface.LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index useFade on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_horStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float horStart = zUIRawImage.horStart;
			// The float is widened to double for Lua, so the exact binary value shows through. For
			// example, 0.25f reads as 0.25, but 0.1f reads as 0.100000001490116.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)horStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horStart on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_horEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float horEnd = zUIRawImage.horEnd;
			// Same widening as horStart, so floats that are not exactly representable show extra
			// digits in Lua.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)horEnd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horEnd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_verStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float verStart = zUIRawImage.verStart;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)verStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verStart on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_verEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float verEnd = zUIRawImage.verEnd;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)verEnd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verEnd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Gray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Gray and Blur are pushed as Lua booleans, not numbers, so Lua tests them with plain
			// truthiness.
			bool gray = zUIRawImage.Gray;
			LuaInterface.LuaDLL.lua_pushboolean(L, gray);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Gray on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Blur(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool blur = zUIRawImage.Blur;
			LuaInterface.LuaDLL.lua_pushboolean(L, blur);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Blur on a nil value");
		}
		return result;
	}
	/// <summary>
	/// The setters all follow one pattern: fetch self from index 1, validate the new value at index
	/// 2 with a typed check, assign it, and return 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_createRenderTexture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// luaL_checkboolean rejects a value at index 2 that it cannot accept as a boolean and
			// raises an error before the assignment, leaving the field unchanged.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.createRenderTexture = flag;
			result = 0;
		}
		catch (Exception e)
		{
			// Error handling matches the getters: a nil self gives the "attempt to index" message,
			// and any other failure gives the exception's message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRenderTexture on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_sharedRTName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// CheckString validates index 2 as a string before it is stored in sharedRTName.
			string text = LuaInterface.ToLua.CheckString(L, 2);
			zUIRawImage.sharedRTName = text;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sharedRTName on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RenderCamera(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// CheckUnityObject enforces the Camera type at index 2 before the assignment, so a
			// value of the wrong type errors instead of being stored.
			UnityEngine.Camera renderCamera = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			zUIRawImage.RenderCamera = renderCamera;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderCamera on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RenderTextureSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// ToVector2 converts the Lua value at index 2 into a Vector2 before it is assigned to
			// RenderTextureSize.
			Vector2 renderTextureSize = LuaInterface.ToLua.ToVector2(L, 2);
			zUIRawImage.RenderTextureSize = renderTextureSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderTextureSize on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RenderText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The value at index 2 must pass CheckUnityObject as a RenderTexture before RenderText
			// is replaced.
			RenderTexture renderText = (RenderTexture)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(RenderTexture));
			zUIRawImage.RenderText = renderText;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderText on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IsScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool isScale = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.IsScale = isScale;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index IsScale on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_useFade(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool useFade = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.useFade = useFade;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index useFade on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_horStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Lua numbers arrive as double and are narrowed to float, so precision can drop. For
			// example, 0.1 is stored as 0.1f, and reading it back gives 0.100000001490116.
			float horStart = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.horStart = horStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horStart on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_horEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Same double-to-float narrowing as horStart. A non-number at index 2 errors in
			// luaL_checknumber, so horEnd is left untouched.
			float horEnd = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.horEnd = horEnd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horEnd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_verStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// verStart goes through the same numeric check and float narrowing as the horizontal
			// bounds.
			float verStart = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.verStart = verStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verStart on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_verEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// verEnd is validated and narrowed the same way, with the error path leaving the
			// previous value in place.
			float verEnd = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.verEnd = verEnd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verEnd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Gray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The Gray flag is validated as a boolean before assignment, so a non-boolean argument
			// never reaches the component.
			bool gray = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.Gray = gray;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Gray on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Blur(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Blur uses the same boolean check, so a failure leaves the component's previous Blur
			// value unchanged.
			bool blur = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.Blur = blur;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Blur on a nil value");
		}
		return result;
	}
}
