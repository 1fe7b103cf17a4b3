/// <summary>
/// Binds Tower.TitleData to Lua with a zero-argument New, a __tostring metamethod and two
/// read/write fields, the integer id and the string pastTime. Each getter reads the receiver from
/// stack slot 1 and pushes one value. Each setter also reads the new value from slot 2 and returns
/// 0. All of them report a nil receiver as an indexing error on the named field.
/// </summary>
public class Tower_TitleDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.TitleData), typeof(System.Object));
		L.RegFunction("New", _CreateTower_TitleData);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("id", get_id, set_id);
		L.RegVar("pastTime", get_pastTime, set_pastTime);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_TitleData(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Arguments to New are not accepted; New(1) sees count 1 and raises the ctor error.
			if (count == 0)
			{
				Tower.TitleData obj = new Tower.TitleData();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.TitleData.New");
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

		// A null receiver gives nil rather than a string.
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
	static int get_id(System.IntPtr L)
	{
		// Kept outside the try so the catch can tell a nil receiver from other failures, such as a
		// wrong-type cast.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.TitleData obj = (Tower.TitleData)o;
			int ret = obj.id;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_pastTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.TitleData obj = (Tower.TitleData)o;
			string ret = obj.pastTime;
			// pastTime is pushed as a Lua string, and set_pastTime reads it back with CheckString.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pastTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.TitleData obj = (Tower.TitleData)o;
			// The number is cast to int, so 41.99 stores 41.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_pastTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.TitleData obj = (Tower.TitleData)o;
			// CheckString reads slot 2 before pastTime is assigned.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.pastTime = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pastTime on a nil value" : e.Message);
		}
	}
}
