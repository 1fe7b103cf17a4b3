/*
 * Exposes ChatWnd to Lua through tolua. Register declares the class with MonoBehaviour as its base
 * and binds Lua names to the static callbacks below. Lua invokes each callback with the receiver
 * at stack index 1. A method callback checks its argument count, converts the Lua arguments, calls
 * the matching ChatWnd member, pushes any return value and returns how many values it pushed.
 * Field callbacks read or write four ChatWnd fields directly. Every callback except __tostring
 * routes thrown exceptions to LuaDLL.toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class ChatWndWrap
{
	/// <summary>
	/// BeginClass opens the ChatWnd table and EndClass closes it, so every RegFunction and RegVar
	/// must sit between them to land on this class. Naming MonoBehaviour as the base lets lookups
	/// that miss here fall back to the bindings registered for that base.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ChatWnd), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CreateRichText", new LuaInterface.LuaCSFunction(ChatWndWrap.CreateRichText));
		L.RegFunction("OpenMenu", new LuaInterface.LuaCSFunction(ChatWndWrap.OpenMenu));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(ChatWndWrap.Clear));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(ChatWndWrap.Init));
		L.RegFunction("OnClike", new LuaInterface.LuaCSFunction(ChatWndWrap.OnClike));
		L.RegFunction("SetChatVoice", new LuaInterface.LuaCSFunction(ChatWndWrap.SetChatVoice));
		L.RegFunction("GetChatVoice", new LuaInterface.LuaCSFunction(ChatWndWrap.GetChatVoice));
		L.RegFunction("SetIsVoice", new LuaInterface.LuaCSFunction(ChatWndWrap.SetIsVoice));
		L.RegFunction("GetIsVoice", new LuaInterface.LuaCSFunction(ChatWndWrap.GetIsVoice));
		L.RegFunction("SetCellSize", new LuaInterface.LuaCSFunction(ChatWndWrap.SetCellSize));
		L.RegFunction("GetProfessionalIcon", new LuaInterface.LuaCSFunction(ChatWndWrap.GetProfessionalIcon));
		L.RegFunction("GetChannel", new LuaInterface.LuaCSFunction(ChatWndWrap.GetChannel));
		L.RegFunction("GetAtlasName", new LuaInterface.LuaCSFunction(ChatWndWrap.GetAtlasName));
		L.RegFunction("GetBubbleIcon", new LuaInterface.LuaCSFunction(ChatWndWrap.GetBubbleIcon));
		L.RegFunction("GetBubbleAtlasName", new LuaInterface.LuaCSFunction(ChatWndWrap.GetBubbleAtlasName));
		L.RegFunction("ScreenToUIPoint", new LuaInterface.LuaCSFunction(ChatWndWrap.ScreenToUIPoint));
		// __eq and __tostring are Lua metamethods, so == between two wrapped values and tostring()
		// on one reach these callbacks instead of named methods.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(ChatWndWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ChatWndWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter: reading wnd.mLoop in Lua calls get_mLoop and
		// assigning it calls set_mLoop.
		L.RegVar("mLoop", new LuaInterface.LuaCSFunction(ChatWndWrap.get_mLoop), new LuaInterface.LuaCSFunction(ChatWndWrap.set_mLoop));
		L.RegVar("mLengthSec", new LuaInterface.LuaCSFunction(ChatWndWrap.get_mLengthSec), new LuaInterface.LuaCSFunction(ChatWndWrap.set_mLengthSec));
		L.RegVar("mFrequency", new LuaInterface.LuaCSFunction(ChatWndWrap.get_mFrequency), new LuaInterface.LuaCSFunction(ChatWndWrap.set_mFrequency));
		L.RegVar("canvasScaler", new LuaInterface.LuaCSFunction(ChatWndWrap.get_canvasScaler), new LuaInterface.LuaCSFunction(ChatWndWrap.set_canvasScaler));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which AOT platforms
	/// such as IL2CPP require for reverse callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateRichText(IntPtr L)
	{
		int result;
		try
		{
			// The Lua call form is wnd:CreateRichText(a, b), so the count of 3 includes the
			// receiver, and any other count fails before any argument is read.
			ToLua.CheckArgsCount(L, 3);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			string text = ToLua.CheckString(L, 2);
			string text2 = ToLua.CheckString(L, 3);
			chatWnd.CreateRichText(text, text2);
			// Zero tells Lua that nothing was pushed, so the Lua call returns no values.
			result = 0;
		}
		catch (Exception e)
		{
			// Handing the exception to toluaL_exception makes it surface as a Lua error instead of
			// escaping into native code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenMenu(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			string text = ToLua.CheckString(L, 2);
			chatWnd.OpenMenu(text);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		int result;
		try
		{
			// Only the receiver is expected, so wnd:Clear() with any extra argument fails the
			// count check.
			ToLua.CheckArgsCount(L, 1);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			chatWnd.Clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 2.9 arrives as fadetime 2 and -0.5 arrives as 0.
			int fadetime = (int)LuaDLL.luaL_checknumber(L, 2);
			// CheckUnityObject requires argument 3 to be a CanvasScaler, and the cast through
			// object then types it for Init.
			CanvasScaler canvasScaler = (CanvasScaler)((object)ToLua.CheckUnityObject(L, 3, typeof(CanvasScaler)));
			chatWnd.Init(fadetime, canvasScaler);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClike(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			string data = ToLua.CheckString(L, 2);
			chatWnd.OnClike(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetChatVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// CheckObject checks that argument 2 is a ChatVoice before the cast, so a wrong type
			// fails here and not inside SetChatVoice.
			ChatVoice chatVoice = (ChatVoice)ToLua.CheckObject(L, 2, typeof(ChatVoice));
			chatWnd.SetChatVoice(chatVoice);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChatVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			ChatVoice chatVoice = chatWnd.GetChatVoice();
			// PushObject wraps the returned ChatVoice for Lua, and returning 1 makes it the single
			// result of wnd:GetChatVoice().
			ToLua.PushObject(L, chatVoice);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetIsVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			bool isVoice = LuaDLL.luaL_checkboolean(L, 2);
			chatWnd.SetIsVoice(isVoice);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIsVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			bool isVoice = chatWnd.GetIsVoice();
			// The value goes back as a Lua boolean, so Lua can test it directly.
			LuaDLL.lua_pushboolean(L, isVoice);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCellSize(IntPtr L)
	{
		int result;
		try
		{
			// Four arguments are expected: the receiver, an integer type selector and two sizes.
			ToLua.CheckArgsCount(L, 4);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// type is truncated like the other integer arguments, so 1.8 becomes 1. The two sizes
			// are narrowed from double to float, which can drop precision on very large or very
			// fine values.
			int type = (int)LuaDLL.luaL_checknumber(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			float num2 = (float)LuaDLL.luaL_checknumber(L, 4);
			chatWnd.SetCellSize(type, num, num2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetProfessionalIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// index is truncated from the Lua number. The returned string is pushed with
			// lua_pushstring and becomes the single result, and the other string getters below
			// follow the same pattern.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			string value = chatWnd.GetProfessionalIcon(index);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			int channelKey = (int)LuaDLL.luaL_checknumber(L, 2);
			string value = chatWnd.GetChannel(channelKey);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAtlasName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// Besides the receiver, no argument is read, unlike GetBubbleIcon, which also needs an
			// index.
			string atlasName = chatWnd.GetAtlasName();
			LuaDLL.lua_pushstring(L, atlasName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBubbleIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			string value = chatWnd.GetBubbleIcon(index);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBubbleAtlasName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			string bubbleAtlasName = chatWnd.GetBubbleAtlasName();
			LuaDLL.lua_pushstring(L, bubbleAtlasName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScreenToUIPoint(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChatWnd chatWnd = (ChatWnd)ToLua.CheckObject(L, 1, typeof(ChatWnd));
			// ToVector2 reads argument 2 as a Vector2. The point returned by
			// ChatWnd.ScreenToUIPoint is pushed back as one Lua Vector2 result.
			Vector2 screenpoint = ToLua.ToVector2(L, 2);
			Vector2 v = chatWnd.ScreenToUIPoint(screenpoint);
			ToLua.Push(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject so either side may be nil. Comparing as
			// UnityEngine.Object applies Unity's equality, under which a destroyed object equals
			// nil.
			UnityEngine.Object @object = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = @object == object2;
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// Without a try block, this callback pushes nil when argument 1 yields no object, so
		// tostring still receives exactly one value.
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
	private static int get_mLoop(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// A null obj still casts to ChatWnd, and then the field read throws. The catch reports
			// "attempt to index mLoop on a nil value" instead of the NullReferenceException text.
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			bool mLoop = chatWnd.mLoop;
			LuaDLL.lua_pushboolean(L, mLoop);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mLoop on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mLengthSec(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			int mLengthSec = chatWnd.mLengthSec;
			// mLengthSec goes out as a Lua integer, while mLoop goes out as a boolean.
			LuaDLL.lua_pushinteger(L, mLengthSec);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mLengthSec on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mFrequency(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			int mFrequency = chatWnd.mFrequency;
			LuaDLL.lua_pushinteger(L, mFrequency);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mFrequency on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canvasScaler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			CanvasScaler canvasScaler = chatWnd.canvasScaler;
			// The CanvasScaler is pushed through the UnityEngine.Object overload of Push.
			ToLua.Push(L, (UnityEngine.Object)canvasScaler);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mLoop(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			// In a Lua field assignment, the receiver arrives at index 1 and the new value at
			// index 2.
			bool mLoop = LuaDLL.luaL_checkboolean(L, 2);
			chatWnd.mLoop = mLoop;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mLoop on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mLengthSec(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			// Truncation applies here too, so assigning 4.7 stores 4.
			int mLengthSec = (int)LuaDLL.luaL_checknumber(L, 2);
			chatWnd.mLengthSec = mLengthSec;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mLengthSec on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mFrequency(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			int mFrequency = (int)LuaDLL.luaL_checknumber(L, 2);
			chatWnd.mFrequency = mFrequency;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mFrequency on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canvasScaler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ChatWnd chatWnd = (ChatWnd)obj;
			// CheckUnityObject checks the new value's type before the field is written, so a wrong
			// type fails and leaves canvasScaler unchanged.
			CanvasScaler canvasScaler = (CanvasScaler)((object)ToLua.CheckUnityObject(L, 2, typeof(CanvasScaler)));
			chatWnd.canvasScaler = canvasScaler;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvasScaler on a nil value");
		}
		return result;
	}
}
