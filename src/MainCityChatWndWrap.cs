/// <summary>
/// Exposes MainCityChatWnd to Lua: Init, which fills the main-city chat feed and follows new lines.
/// </summary>
public class MainCityChatWndWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MainCityChatWnd), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MainCityChatWnd obj = (MainCityChatWnd)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainCityChatWnd));
			obj.Init();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
