/// <summary>
/// Exposes UnityEngine.Component to Lua with GetComponent(typeName): a window script reaches the C#
/// class on its window's object (nil when the object has none).
/// </summary>
public class UnityEngine_ComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Component), typeof(UnityEngine.Object));
		L.RegFunction("GetComponent", new LuaInterface.LuaCSFunction(GetComponent));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetComponent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Component));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
