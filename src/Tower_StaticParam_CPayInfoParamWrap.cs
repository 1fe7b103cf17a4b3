/// <summary>
/// Exposes Tower.StaticParam.CPayInfoParam to Lua: the pay window fills it with an OrderInfo and a
/// GameRoleInfo and dispatches SDKPay (SelroTorCallback._Pay).
/// </summary>
public class Tower_StaticParam_CPayInfoParamWrap
{
	/// <summary>
	/// Every RegFunction call has to sit between BeginClass and EndClass so that its name lands in
	/// this class's Lua table. From Lua, New builds an instance, and the other names read or
	/// replace its two stored objects.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CPayInfoParam), typeof(System.Object), null);
		L.RegFunction("GetOrderInfo", new LuaInterface.LuaCSFunction(GetOrderInfo));
		L.RegFunction("GetRoleInfo", new LuaInterface.LuaCSFunction(GetRoleInfo));
		L.RegFunction("SetRoleInfo", new LuaInterface.LuaCSFunction(SetRoleInfo));
		L.RegFunction("SetOrderInfo", new LuaInterface.LuaCSFunction(SetOrderInfo));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateTower_StaticParam_CPayInfoParam));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTower_StaticParam_CPayInfoParam(System.IntPtr L)
	{
		try
		{
			// count is the number of values Lua passed. Any argument at all, even an explicit nil,
			// fails the zero check and raises the ctor error instead of building an object.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Tower.StaticParam.CPayInfoParam obj = new Tower.StaticParam.CPayInfoParam();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.StaticParam.CPayInfoParam.New");
			}
		}
		catch (System.Exception e)
		{
			// Any C# exception, such as one thrown by the constructor, is turned into a Lua error.
			// Lua reports it as a script error, so no partial object is pushed.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// ToObject does no type check, so tostring works on whatever sits at index 1. When that
		// yields null, nil is pushed instead of calling ToString on it.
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
	static int GetOrderInfo(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is allowed: the instance itself. Lua must call
			// obj:GetOrderInfo() with a colon, because a dot call without the instance fails this
			// count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when index 1 is not a CPayInfoParam, so the cast
			// itself never sees a wrong type.
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			OrderInfo o = obj.GetOrderInfo();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleInfo(System.IntPtr L)
	{
		try
		{
			// The rule matches GetOrderInfo: the instance is the only argument, and the stored
			// GameRoleInfo comes back as the single result.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			GameRoleInfo o = obj.GetRoleInfo();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetRoleInfo(System.IntPtr L)
	{
		try
		{
			// Two arguments are required: the instance and the GameRoleInfo to store. Nothing is
			// returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			// The argument is type-checked like the instance, so passing an OrderInfo here raises
			// an error rather than storing the wrong object.
			GameRoleInfo arg0 = (GameRoleInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameRoleInfo));
			obj.SetRoleInfo(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetOrderInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Tower.StaticParam.CPayInfoParam obj = (Tower.StaticParam.CPayInfoParam)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.StaticParam.CPayInfoParam));
			// This mirrors SetRoleInfo. A GameRoleInfo or any other type at index 2 is rejected
			// before SetOrderInfo runs.
			OrderInfo arg0 = (OrderInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(OrderInfo));
			obj.SetOrderInfo(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
