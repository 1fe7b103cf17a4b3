public class WindowManagerWrap
{
	/// <summary>
	/// Registers WindowManager with Lua. The Lua UI reaches the window framework through its
	/// singleton, whose first use builds [GlobalUI_Root]/GlobalCanavs and its layers, the root that
	/// HangPointManager and CJoystick look up by name when the play state starts; its windows are
	/// opened and closed by instance name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(WindowManager), typeof(System.Object));
		L.RegFunction("Open", new LuaInterface.LuaCSFunction(Open));
		L.RegFunction("Close", new LuaInterface.LuaCSFunction(Close));
		L.RegVar("Singleton", new LuaInterface.LuaCSFunction(get_Singleton), null);
		L.RegVar("canvasScaler", new LuaInterface.LuaCSFunction(get_canvasScaler), null);
		L.EndClass();
	}

	/// <summary>
	/// Open(name, layer, insName, asRoot, luaScriptName): the window made from Resources/_Prefab/UI/name,
	/// or nil when its prefab is missing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Open(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			WindowManager obj = (WindowManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(WindowManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UILayer arg1 = (UILayer)LuaInterface.ToLua.CheckObject(L, 3, typeof(UILayer));
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			string arg4 = LuaInterface.ToLua.CheckString(L, 6);
			BaseWindow o = obj.Open<BaseWindow>(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			WindowManager obj = (WindowManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(WindowManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Close(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_canvasScaler(System.IntPtr L)
	{
		try
		{
			WindowManager obj = (WindowManager)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.canvasScaler);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Singleton(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, WindowManager.Singleton);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
