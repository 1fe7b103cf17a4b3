/// <summary>
/// Exposes the ZUIEventType enum to Lua as a read-only table. Register binds each member name to a
/// getter with no setter, and each getter pushes its enum value when Lua reads the name. IntToEnum
/// converts a Lua number back into a ZUIEventType, so Lua code can rebuild the enum from a stored
/// number.
/// </summary>
public class ZUIEventTypeWrap
{
	/// <summary>
	/// Every RegVar passes null as the setter, so Lua can read these members but not assign them.
	/// All registrations must sit between BeginEnum and EndEnum.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(ZUIEventType));
		L.RegVar("Click", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Click), null);
		L.RegVar("Enter", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Enter), null);
		L.RegVar("Exit", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Exit), null);
		L.RegVar("Down", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Down), null);
		L.RegVar("Up", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Up), null);
		L.RegVar("Drag", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Drag), null);
		L.RegVar("EndDrag", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_EndDrag), null);
		L.RegVar("BeginDrag", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_BeginDrag), null);
		L.RegVar("Drop", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.get_Drop), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(ZUIEventTypeWrap.IntToEnum));
		L.EndEnum();
	}

	/// <summary>
	/// Each getter ignores the stack contents, pushes one constant enum value and reports one
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Click(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Click);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Enter(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Enter);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Exit(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Exit);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Down(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Down);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Up(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Up);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Drag(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Drag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndDrag(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.EndDrag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BeginDrag(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.BeginDrag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Drop(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ZUIEventType.Drop);
		return 1;
	}

	/// <summary>
	/// lua_tonumber gives 0 for an argument that is not a number, and the int cast truncates toward
	/// zero, so 3.9 becomes 3. The enum cast never checks the range, so a number that matches no
	/// named member still yields a ZUIEventType value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		int num = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		ZUIEventType o = (ZUIEventType)num;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
