/*
 * Exposes the ZUIRichText component to Lua through the ToLua binding layer. Register binds the
 * type and its base, then maps each Lua-visible name to a static callback. Every callback reads
 * its arguments from the Lua stack, with index 1 holding the component itself. It then calls the
 * component, pushes any results, and returns how many values it pushed. Almost every callback
 * wraps its work in try/catch and turns a C# exception into a Lua error through toluaL_exception.
 * Callbacks that take a delegate accept either a Lua function, wrapped by DelegateFactory, or an
 * existing C# delegate of the exact type.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds no state: it is a set of static callbacks plus the Register method that installs them into
/// a LuaState.
/// </summary>
public class ZUIRichTextWrap
{
	/// <summary>
	/// Declares ZUIRichText with UnityEngine.MonoBehaviour as its base, so Lua lookups of names not
	/// registered here go to the base class's bindings. Every RegFunction and RegVar call must sit
	/// between BeginClass and EndClass. The string names are the names Lua scripts use, so renaming
	/// one changes the script-facing API even if the C# member stays the same.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ZUIRichText), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("removeAllElements", new LuaCSFunction(removeAllElements));
		L.RegFunction("insertElement", new LuaCSFunction(insertElement));
		L.RegFunction("reloadData", new LuaCSFunction(reloadData));
		L.RegFunction("GetOneHigt", new LuaCSFunction(GetOneHigt));
		L.RegFunction("SetSetImageDelegate", new LuaCSFunction(SetSetImageDelegate));
		L.RegFunction("SetGetSpriteDelegate", new LuaCSFunction(SetGetSpriteDelegate));
		L.RegFunction("GetShowRow", new LuaCSFunction(GetShowRow));
		L.RegFunction("SetClick", new LuaCSFunction(SetClick));
		L.RegFunction("OnPointerClick", new LuaCSFunction(OnPointerClick));
		L.RegFunction("parseRichElemString", new LuaCSFunction(parseRichElemString));
		L.RegFunction("parseRichDefaultString", new LuaCSFunction(parseRichDefaultString));
		L.RegFunction("StringToColor", new LuaCSFunction(StringToColor));
		L.RegFunction("Clear", new LuaCSFunction(Clear));
		// These two are Lua metamethods rather than ordinary methods: __eq backs the == operator
		// between wrapped objects, and __tostring backs Lua's tostring().
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter with a setter, so Lua property reads and assignments such as
		// rt.alignType = x are routed to the get_ and set_ callbacks below.
		L.RegVar("alignType", new LuaCSFunction(get_alignType), new LuaCSFunction(set_alignType));
		L.RegVar("verticalSpace", new LuaCSFunction(get_verticalSpace), new LuaCSFunction(set_verticalSpace));
		L.RegVar("maxLineWidth", new LuaCSFunction(get_maxLineWidth), new LuaCSFunction(set_maxLineWidth));
		L.RegVar("font", new LuaCSFunction(get_font), new LuaCSFunction(set_font));
		L.RegVar("onClickHandler", new LuaCSFunction(get_onClickHandler), new LuaCSFunction(set_onClickHandler));
		L.RegVar("defaultLabSize", new LuaCSFunction(get_defaultLabSize), new LuaCSFunction(set_defaultLabSize));
		L.RegVar("defaultLabColor", new LuaCSFunction(get_defaultLabColor), new LuaCSFunction(set_defaultLabColor));
		L.RegVar("imgWide", new LuaCSFunction(get_imgWide), new LuaCSFunction(set_imgWide));
		L.RegVar("imgHigh", new LuaCSFunction(get_imgHigh), new LuaCSFunction(set_imgHigh));
		L.RegVar("content", new LuaCSFunction(get_content), new LuaCSFunction(set_content));
		L.RegVar("oneHigt", new LuaCSFunction(get_oneHigt), new LuaCSFunction(set_oneHigt));
		L.RegVar("mOutLineColor", new LuaCSFunction(get_mOutLineColor), new LuaCSFunction(set_mOutLineColor));
		// The setter slot is null for realLineHeight and realLineWidth, so only reads are bound
		// for these two and no assignment path exists from Lua.
		L.RegVar("realLineHeight", new LuaCSFunction(get_realLineHeight), null);
		L.RegVar("realLineWidth", new LuaCSFunction(get_realLineWidth), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback target so it can be passed to the
	/// Lua runtime under ahead-of-time compilation. The same pattern repeats for every callback in
	/// this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int removeAllElements(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is allowed, the component passed by colon syntax
			// (rt:removeAllElements()), and any other count raises a Lua error. The return value
			// of 0 tells Lua that nothing was pushed.
			ToLua.CheckArgsCount(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			zUIRichText.removeAllElements();
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the C# exception as a Lua error, and its return value is
			// handed back as the callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int insertElement(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by the total stack size, which includes self, and then by the
			// exact argument types. For example, rt:insertElement("txt", "icon") gives 3 slots and
			// two strings, so the content/imageName overload runs. Each count maps to only one
			// overload, so the branch order has no effect.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(int)))
			{
				// ToObject is enough here because CheckTypes has already confirmed that slot 1
				// holds a ZUIRichText.
				ZUIRichText zUIRichText = (ZUIRichText)ToLua.ToObject(L, 1);
				// lua_tonumber returns a double, and the cast truncates toward zero, so 2.7
				// becomes index 2 and -1.5 becomes -1.
				int index = (int)LuaDLL.lua_tonumber(L, 2);
				zUIRichText.insertElement(index);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(string)))
			{
				ZUIRichText zUIRichText = (ZUIRichText)ToLua.ToObject(L, 1);
				string content = ToLua.ToString(L, 2);
				string imageName = ToLua.ToString(L, 3);
				zUIRichText.insertElement(content, imageName);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(float), typeof(string)))
			{
				ZUIRichText zUIRichText = (ZUIRichText)ToLua.ToObject(L, 1);
				string imgName = ToLua.ToString(L, 2);
				// The double from Lua is narrowed to float, so very precise values lose digits
				// before reaching the component.
				float imgheight = (float)LuaDLL.lua_tonumber(L, 3);
				string clickname = ToLua.ToString(L, 4);
				zUIRichText.insertElement(imgName, imgheight, clickname);
				result = 0;
			}
			else if (num == 8 && TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(UnityEngine.Color), typeof(int), typeof(bool), typeof(bool), typeof(UnityEngine.Color), typeof(string)))
			{
				ZUIRichText zUIRichText = (ZUIRichText)ToLua.ToObject(L, 1);
				string content2 = ToLua.ToString(L, 2);
				UnityEngine.Color fontColor = ToLua.ToColor(L, 3);
				int fontSize = (int)LuaDLL.lua_tonumber(L, 4);
				bool aac = LuaDLL.lua_toboolean(L, 5);
				bool fontShadow = LuaDLL.lua_toboolean(L, 6);
				UnityEngine.Color shadowColor = ToLua.ToColor(L, 7);
				string clickName = ToLua.ToString(L, 8);
				zUIRichText.insertElement(content2, fontColor, fontSize, aac, fontShadow, shadowColor, clickName);
				result = 0;
			}
			else
			{
				// Any other shape, such as five arguments or a number where a string is expected,
				// raises this Lua error instead of guessing an overload.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIRichText.insertElement");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int reloadData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			zUIRichText.reloadData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetOneHigt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// The int result is pushed as one Lua integer, and the return value of 1 tells Lua
			// there is one result.
			int nValue = zUIRichText.GetOneHigt();
			LuaDLL.lua_pushinteger(L, nValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSetImageDelegate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// Slot 2 follows one of two paths. A Lua function is wrapped in a new Action<ZUIImage,
			// string, string> by DelegateFactory. Anything else must already be a C# delegate of
			// that exact type, or CheckObject raises a Lua error. The as cast leaves action null
			// if the factory returns a different delegate type.
			Action<ZUIImage, string, string> action = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<ZUIImage, string, string>)ToLua.CheckObject(L, 2, typeof(Action<ZUIImage, string, string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				action = (DelegateFactory.CreateDelegate(typeof(Action<ZUIImage, string, string>), func) as Action<ZUIImage, string, string>);
			}
			zUIRichText.SetSetImageDelegate(action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGetSpriteDelegate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// Same two-way conversion as SetSetImageDelegate, but the target is Func<string,
			// string, Sprite>. When a Lua function is wrapped, the Sprite it returns is what the
			// component receives.
			Func<string, string, UnityEngine.Sprite> func = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				func = (Func<string, string, UnityEngine.Sprite>)ToLua.CheckObject(L, 2, typeof(Func<string, string, UnityEngine.Sprite>));
			}
			else
			{
				LuaFunction func2 = ToLua.ToLuaFunction(L, 2);
				func = (DelegateFactory.CreateDelegate(typeof(Func<string, string, UnityEngine.Sprite>), func2) as Func<string, string, UnityEngine.Sprite>);
			}
			zUIRichText.SetGetSpriteDelegate(func);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShowRow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// Returns the component's row count to Lua as a single integer.
			int nValue = zUIRichText.GetShowRow();
			LuaDLL.lua_pushinteger(L, nValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// The click callback takes one string. A Lua function passed here is wrapped into a
			// UnityAction<string> before SetClick sees it.
			UnityEngine.Events.UnityAction<string> call = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				call = (UnityEngine.Events.UnityAction<string>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				call = (DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>);
			}
			zUIRichText.SetClick(call);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// The event data must be a PointerEventData userdata already known to ToLua, so Lua
			// can forward a real event or one it obtained elsewhere into the component's click
			// handling.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUIRichText.OnPointerClick(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int parseRichElemString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			// The text is read with CheckString, and a non-string argument is reported to Lua as
			// an error before any parsing happens.
			string str = ToLua.CheckString(L, 2);
			// The handler type differs from onClickHandler: it takes a string plus a
			// Dictionary<string, string>, so the Lua function wrapped here is called with two
			// arguments.
			UnityEngine.Events.UnityAction<string, Dictionary<string, string>> onClickHandler = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onClickHandler = (UnityEngine.Events.UnityAction<string, Dictionary<string, string>>)ToLua.CheckObject(L, 3, typeof(UnityEngine.Events.UnityAction<string, Dictionary<string, string>>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				onClickHandler = (DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string, Dictionary<string, string>>), func) as UnityEngine.Events.UnityAction<string, Dictionary<string, string>>);
			}
			zUIRichText.parseRichElemString(str, onClickHandler);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int parseRichDefaultString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			string attrString = ToLua.CheckString(L, 2);
			// Takes one string argument and returns nothing to Lua; all of its effect is on the
			// component.
			zUIRichText.parseRichDefaultString(attrString);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StringToColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			string colorString = ToLua.CheckString(L, 2);
			// The parsed Color is pushed with ToLua.Push, so Lua receives a Color value rather
			// than a string.
			UnityEngine.Color o = zUIRichText.StringToColor(colorString);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)ToLua.CheckObject(L, 1, typeof(ZUIRichText));
			zUIRichText.Clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object, so a non-Unity value throws
			// InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses Unity's overloaded == on UnityEngine.Object rather than plain reference
			// equality, so a destroyed component compares equal to null.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Unlike the other callbacks this has no try/catch, and a nil or unknown slot 1 yields Lua
		// nil instead of an error.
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_alignType(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil self apart from other
		// failures. When ToObject gives null, the cast also gives null, the member read throws
		// NullReferenceException, and the Lua message becomes "attempt to index alignType on a nil
		// value". Otherwise the exception's own message is used. Every getter and setter below
		// follows this pattern.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			RichAlignType alignType = zUIRichText.alignType;
			// The enum is pushed through ToLua.Push, so Lua gets the bound enum value rather than
			// a bare number.
			ToLua.Push(L, alignType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alignType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_verticalSpace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int verticalSpace = zUIRichText.verticalSpace;
			// Integer properties are pushed with lua_pushinteger, so Lua sees a whole number.
			LuaDLL.lua_pushinteger(L, verticalSpace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index verticalSpace on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxLineWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int maxLineWidth = zUIRichText.maxLineWidth;
			LuaDLL.lua_pushinteger(L, maxLineWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index maxLineWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_font(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			UnityEngine.Font font = zUIRichText.font;
			// The Font reference is pushed as a Unity object userdata.
			ToLua.Push(L, font);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index font on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onClickHandler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			UnityEngine.Events.UnityAction<string> onClickHandler = zUIRichText.onClickHandler;
			// The stored UnityAction<string> is pushed back as a delegate object. It can be passed
			// to SetClick or set_onClickHandler again, because both take the non-function path
			// through CheckObject.
			ToLua.Push(L, onClickHandler);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onClickHandler on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defaultLabSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int defaultLabSize = zUIRichText.defaultLabSize;
			LuaDLL.lua_pushinteger(L, defaultLabSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index defaultLabSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defaultLabColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// The default label colour is kept as a string, not a Color, and is returned to Lua
			// unchanged. StringToColor is the bound way to convert such a string.
			string defaultLabColor = zUIRichText.defaultLabColor;
			LuaDLL.lua_pushstring(L, defaultLabColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index defaultLabColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_imgWide(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int imgWide = zUIRichText.imgWide;
			LuaDLL.lua_pushinteger(L, imgWide);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imgWide on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_imgHigh(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int imgHigh = zUIRichText.imgHigh;
			LuaDLL.lua_pushinteger(L, imgHigh);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imgHigh on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_content(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			string content = zUIRichText.content;
			LuaDLL.lua_pushstring(L, content);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index content on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_oneHigt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int oneHigt = zUIRichText.oneHigt;
			// oneHigt is read directly as the field here, while GetOneHigt calls the component's
			// method; the two are bound under separate Lua names.
			LuaDLL.lua_pushinteger(L, oneHigt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index oneHigt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_mOutLineColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			string mOutLineColor = zUIRichText.mOutLineColor;
			LuaDLL.lua_pushstring(L, mOutLineColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mOutLineColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_realLineHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// The read-only line height is returned as an integer.
			int realLineHeight = zUIRichText.realLineHeight;
			LuaDLL.lua_pushinteger(L, realLineHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index realLineHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_realLineWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int realLineWidth = zUIRichText.realLineWidth;
			LuaDLL.lua_pushinteger(L, realLineWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index realLineWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_alignType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// CheckObject returns the enum boxed. Unboxing to int relies on RichAlignType having
			// int as its underlying type, and the cast back restores the enum.
			RichAlignType alignType = (RichAlignType)((int)ToLua.CheckObject(L, 2, typeof(RichAlignType)));
			zUIRichText.alignType = alignType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alignType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_verticalSpace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// luaL_checknumber raises a Lua error for a non-number, then the cast truncates, so
			// 3.9 is stored as 3. Every integer setter below reads its value this way.
			int verticalSpace = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.verticalSpace = verticalSpace;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index verticalSpace on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxLineWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int maxLineWidth = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.maxLineWidth = maxLineWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index maxLineWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_font(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// CheckUnityObject requires slot 2 to be a UnityEngine.Font object, and a wrong type
			// is reported to Lua as an error.
			UnityEngine.Font font = (UnityEngine.Font)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Font));
			zUIRichText.font = font;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index font on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onClickHandler(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// This uses the same Lua-function-or-delegate conversion as SetClick, but stores the
			// result by assigning the field directly instead of calling a component method.
			UnityEngine.Events.UnityAction<string> onClickHandler = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onClickHandler = (UnityEngine.Events.UnityAction<string>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onClickHandler = (DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>);
			}
			zUIRichText.onClickHandler = onClickHandler;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onClickHandler on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defaultLabSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int defaultLabSize = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.defaultLabSize = defaultLabSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index defaultLabSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defaultLabColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// String setters read slot 2 with CheckString, so a non-string value is rejected
			// before the field changes.
			string defaultLabColor = ToLua.CheckString(L, 2);
			zUIRichText.defaultLabColor = defaultLabColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index defaultLabColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_imgWide(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int imgWide = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.imgWide = imgWide;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imgWide on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_imgHigh(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int imgHigh = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.imgHigh = imgHigh;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imgHigh on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_content(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// content is assigned as a plain string.
			string content = ToLua.CheckString(L, 2);
			zUIRichText.content = content;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index content on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_oneHigt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			int oneHigt = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRichText.oneHigt = oneHigt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index oneHigt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mOutLineColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRichText zUIRichText = (ZUIRichText)obj;
			// The outline colour is also kept as a string field, just like defaultLabColor, and no
			// conversion to Color happens in this setter.
			string mOutLineColor = ToLua.CheckString(L, 2);
			zUIRichText.mOutLineColor = mOutLineColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mOutLineColor on a nil value" : e.Message);
		}
		return result;
	}
}
