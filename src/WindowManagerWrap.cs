public class WindowManagerWrap
{
	/// <summary>
	/// Registers WindowManager with Lua. The Lua UI reaches the window framework through its
	/// singleton, whose first use builds [GlobalUI_Root]/GlobalCanavs and its layers, the root that
	/// HangPointManager and CJoystick look up by name when the play state starts.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(WindowManager), typeof(System.Object));
		L.RegVar("Singleton", new LuaInterface.LuaCSFunction(get_Singleton), null);
		L.EndClass();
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
