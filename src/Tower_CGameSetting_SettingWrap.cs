public class Tower_CGameSetting_SettingWrap
{
	/// <summary>
	/// Registers CGameSetting.Setting with a constructor, a string conversion and the read-write Value
	/// property. GetValue is marked NoToLua and is left out, so Lua reads and writes the stored value
	/// through Value only.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.CGameSetting.Setting), typeof(System.Object));
		L.RegFunction("New", _CreateTower_CGameSetting_Setting);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Value", get_Value, set_Value);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_CGameSetting_Setting(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(object)))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
				Tower.CGameSetting.Setting obj = new Tower.CGameSetting.Setting(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.CGameSetting.Setting.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Value(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting.Setting obj = (Tower.CGameSetting.Setting)o;
			// The stored value goes to Lua as its own kind: a boolean, a number or a string.
			object ret = obj.Value;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Value on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Value(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.CGameSetting.Setting obj = (Tower.CGameSetting.Setting)o;
			// A Lua number arrives as a double; GetValue converts it back for int settings.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.Value = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Value on a nil value" : e.Message);
		}
	}
}
