/// <summary>
/// Binds Tower.StaticParam.ObtainTitleParam to Lua with a zero-argument New, a __tostring
/// metamethod and two read/write fields, the integer titleId and the boolean isAdd. Each getter
/// pulls the receiver from stack slot 1 and pushes one value. Each setter also reads the new value
/// from slot 2 and pushes nothing.
/// </summary>
public class Tower_StaticParam_ObtainTitleParamWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.ObtainTitleParam), typeof(System.Object));
		L.RegFunction("New", _CreateTower_StaticParam_ObtainTitleParam);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("titleId", get_titleId, set_titleId);
		L.RegVar("isAdd", get_isAdd, set_isAdd);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_ObtainTitleParam(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only New() with an empty stack creates an object; any argument leads to the ctor
			// error.
			if (count == 0)
			{
				Tower.StaticParam.ObtainTitleParam obj = new Tower.StaticParam.ObtainTitleParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.ObtainTitleParam.New");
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

		// A null receiver makes __tostring return nil.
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
	static int get_titleId(System.IntPtr L)
	{
		// Declared before the try so the catch can choose its message: a nil receiver gives the
		// indexing error naming titleId, and anything else gives e.Message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam obj = (Tower.StaticParam.ObtainTitleParam)o;
			int ret = obj.titleId;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index titleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isAdd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam obj = (Tower.StaticParam.ObtainTitleParam)o;
			bool ret = obj.isAdd;
			// isAdd goes to Lua as a boolean, the same type set_isAdd demands.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isAdd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_titleId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam obj = (Tower.StaticParam.ObtainTitleParam)o;
			// The number in slot 2 is cast to int, dropping any fraction: 12.6 becomes 12.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.titleId = arg0;
			// Returns zero because a setter leaves no value for Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index titleId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isAdd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Tower.StaticParam.ObtainTitleParam obj = (Tower.StaticParam.ObtainTitleParam)o;
			// A non-boolean in slot 2 is rejected by luaL_checkboolean before isAdd changes.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isAdd = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isAdd on a nil value" : e.Message);
		}
	}
}
