/// <summary>
/// Exposes the channel SDK's OrderInfo to Lua: the order a payment sends
/// (Tower.StaticParam.CPayInfoParam.SetOrderInfo).
/// </summary>
public class OrderInfoWrap
{
	/// <summary>
	/// Registers OrderInfo with System.Object as its base. Reading order.goodsID in Lua calls
	/// get_goodsID and assigning to it calls set_goodsID, and the same pairing holds for every
	/// field listed below.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(OrderInfo), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateOrderInfo));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("goodsID", new LuaInterface.LuaCSFunction(get_goodsID), new LuaInterface.LuaCSFunction(set_goodsID));
		L.RegVar("goodsName", new LuaInterface.LuaCSFunction(get_goodsName), new LuaInterface.LuaCSFunction(set_goodsName));
		L.RegVar("goodsDesc", new LuaInterface.LuaCSFunction(get_goodsDesc), new LuaInterface.LuaCSFunction(set_goodsDesc));
		L.RegVar("count", new LuaInterface.LuaCSFunction(get_count), new LuaInterface.LuaCSFunction(set_count));
		L.RegVar("amount", new LuaInterface.LuaCSFunction(get_amount), new LuaInterface.LuaCSFunction(set_amount));
		L.RegVar("cpOrderID", new LuaInterface.LuaCSFunction(get_cpOrderID), new LuaInterface.LuaCSFunction(set_cpOrderID));
		L.RegVar("extrasParams", new LuaInterface.LuaCSFunction(get_extrasParams), new LuaInterface.LuaCSFunction(set_extrasParams));
		L.RegVar("callbackUrl", new LuaInterface.LuaCSFunction(get_callbackUrl), new LuaInterface.LuaCSFunction(set_callbackUrl));
		L.EndClass();
	}

	/// <summary>
	/// Wrapped in try so that an exception from the OrderInfo constructor becomes a Lua error
	/// rather than escaping the callback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateOrderInfo(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, so OrderInfo.New() yields 0 and builds an
			// object with the parameterless constructor.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				OrderInfo obj = new OrderInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument at all, even nil, makes the count nonzero and ends in a Lua error
				// naming OrderInfo.New.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OrderInfo.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs tostring(order). It pushes the result of OrderInfo.ToString, or nil when index 1 holds
	/// no object, and unlike the accessors it has no try block.
	/// </summary>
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
	static int get_goodsID(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil self from other failures. A
		// nil self makes the cast yield null and reading goodsID throw NullReferenceException,
		// which is reported as indexing goodsID on nil. Any other exception keeps its own message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			string ret = obj.goodsID;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_goodsName(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Like the other string getters, this returns 1 for the one value pushed.
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			string ret = obj.goodsName;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil message names the field, so a script error points at order.goodsName.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_goodsDesc(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			string ret = obj.goodsDesc;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsDesc on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_count(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			int ret = obj.count;
			// count is pushed with lua_pushinteger, so Lua receives a whole number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index count on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_amount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			double ret = obj.amount;
			// amount is a double and goes out as a Lua number with its fraction, so 6.5 stays 6.5.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index amount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_cpOrderID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// lua_pushstring copies the text into Lua, so changing cpOrderID later does not alter
			// a string a script already holds.
			string ret = obj.cpOrderID;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cpOrderID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_extrasParams(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// extrasParams is handed to Lua as one string; the wrapper does not split or parse it.
			string ret = obj.extrasParams;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extrasParams on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_callbackUrl(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Self is read with ToObject and only the cast checks its type, so a self that is not
			// an OrderInfo surfaces as an InvalidCastException message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			string ret = obj.callbackUrl;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index callbackUrl on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Called for order.goodsID = v. Index 1 holds the object and index 2 the new value, and the
	/// method returns 0 because nothing is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goodsID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// CheckString reads argument 2 and raises a Lua error when it cannot be taken as a
			// string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.goodsID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goodsName(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The cast happens before the value is read, so a self of the wrong type fails with
			// the cast's message whatever the value is.
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.goodsName = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goodsDesc(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// The value is read before the assignment, so with a nil self a valid value still ends
			// in the nil-value message when the assignment throws.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.goodsDesc = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsDesc on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_count(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// luaL_checknumber raises a Lua error for a non-number. The cast to int truncates
			// toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.count = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index count on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_amount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// The value stays a double, so 9.99 is stored without being rounded to a whole number,
			// unlike count.
			double arg0 = (double)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.amount = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index amount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_cpOrderID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// Follows the same path as set_goodsID, with cpOrderID named in the nil message.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.cpOrderID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cpOrderID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_extrasParams(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// The string is stored as given, and no format is checked here.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.extrasParams = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extrasParams on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_callbackUrl(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			OrderInfo obj = (OrderInfo)o;
			// The address text is stored as given, with no check on its form.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.callbackUrl = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index callbackUrl on a nil value" : e.Message);
		}
	}
}
