/// <summary>
/// Exposes LuaUITools to Lua: SetImageSprite loads a sprite from its atlas bundle onto an Image; the
/// trailing arguments are optional, as in C#.
/// </summary>
public class LuaUIToolsWrap
{
	/// <summary>
	/// Fills the Lua class table for LuaUITools, with System.Object as its base. Every RegFunction
	/// call must sit between BeginClass and EndClass, which open and close that table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaUITools), typeof(System.Object));
		L.RegFunction("SetImageSprite", new LuaInterface.LuaCSFunction(SetImageSprite));
		// Lua builds an instance through LuaUITools.New, which maps to _CreateLuaUITools.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaUITools));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The callback attribute lets this static method be handed to native Lua as a function pointer
	/// when the code is compiled ahead of time.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaUITools(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object; any argument makes the call raise a
			// Lua error.
			if (count == 0)
			{
				LuaUITools obj = new LuaUITools();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaUITools.New");
			}
		}
		catch (System.Exception e)
		{
			// C# exceptions are handed to Lua as errors instead of propagating out of the
			// callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetImageSprite(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overload is picked by exact argument count, then the types are checked from
			// stack index 1. For example, (image, "a", "b") has count 3 and takes the second
			// branch, while (image, 5) matches no branch and falls to the error.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string)))
			{
				UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaUITools.SetImageSprite(arg0, arg1);
				// Returning 0 tells Lua that the call pushed no results.
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string), typeof(string)))
			{
				UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				LuaUITools.SetImageSprite(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string), typeof(string), typeof(bool)))
			{
				UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				LuaUITools.SetImageSprite(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string), typeof(string), typeof(bool), typeof(bool)))
			{
				UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				bool arg4 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
				LuaUITools.SetImageSprite(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaUITools.SetImageSprite");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// When ToObject gives null, nil is pushed instead, so this function always returns exactly
		// one value.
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
}
