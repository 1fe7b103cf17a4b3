/// <summary>
/// Exposes CloseWndParam to Lua: m_id, the id of the window being closed (the CloseWnd event's payload).
/// </summary>
public class Tower_StaticParam_CloseWndParamWrap
{
	/// <summary>
	/// Only the m_id field is registered. There is no New, so Lua cannot construct this object and
	/// only reads or writes instances handed to it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Tower.StaticParam.CloseWndParam), typeof(System.Object));
		L.RegVar("m_id", new LuaInterface.LuaCSFunction(get_m_id), new LuaInterface.LuaCSFunction(set_m_id));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_id(System.IntPtr L)
	{
		try
		{
			// Unlike the other field wrappers, a nil or wrong instance surfaces the raw exception
			// message rather than an "attempt to index" one.
			Tower.StaticParam.CloseWndParam obj = (Tower.StaticParam.CloseWndParam)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.m_id);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_id(System.IntPtr L)
	{
		try
		{
			Tower.StaticParam.CloseWndParam obj = (Tower.StaticParam.CloseWndParam)LuaInterface.ToLua.ToObject(L, 1);
			// luaL_checknumber rejects non-numbers. The int cast truncates toward zero, so 12.7
			// stores 12.
			obj.m_id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
