/// <summary>
/// Exposes the Tower.FriendReqType enum to Lua as a table of six names, each mapped to a getter
/// that pushes the matching enum value. IntToEnum converts a Lua number back into the enum. Every
/// name is registered with a null setter, so Lua can read the names but cannot reassign them.
/// </summary>
public class Tower_FriendReqTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(Tower.FriendReqType));
		// The Lua name is the enum member name exactly as spelled, so Lua code must use
		// RomveBlacklist.
		L.RegVar("RomveBlacklist", new LuaInterface.LuaCSFunction(get_RomveBlacklist), null);
		L.RegVar("AddBlacklist", new LuaInterface.LuaCSFunction(get_AddBlacklist), null);
		L.RegVar("AddFriend", new LuaInterface.LuaCSFunction(get_AddFriend), null);
		L.RegVar("RemoveFriend", new LuaInterface.LuaCSFunction(get_RemoveFriend), null);
		L.RegVar("RemoveStranger", new LuaInterface.LuaCSFunction(get_RemoveStranger), null);
		L.RegVar("PrivateChat", new LuaInterface.LuaCSFunction(get_PrivateChat), null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RomveBlacklist(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.RomveBlacklist);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddBlacklist(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.AddBlacklist);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddFriend(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.AddFriend);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RemoveFriend(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.RemoveFriend);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RemoveStranger(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.RemoveStranger);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PrivateChat(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Tower.FriendReqType.PrivateChat);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields 0 for a value that is not a number, and the cast drops any fraction,
		// so 2.7 becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The enum cast does not check membership, so an int that matches no named member still
		// produces an enum value and gets pushed.
		Tower.FriendReqType obj = (Tower.FriendReqType)arg0;
		LuaInterface.ToLua.Push(L, obj);
		return 1;
	}
}
