/// <summary>
/// Binds NetworkManager methods to Lua through tolua callbacks. Each callback checks the argument
/// count and types on the Lua stack, calls the C# method, pushes any result and returns how many
/// values it pushed. Scripts first fetch the instance with GetInstance, then call the rest with a
/// colon, so the instance sits at stack index 1. A C# exception thrown inside a callback is caught
/// and raised as a Lua error instead of crossing into native code.
/// </summary>
public class NetworkManagerWrap
{
	/// <summary>
	/// Registers NetworkManager with Lua: the calls scripts make to start and stop the network
	/// threads, send a message and close the socket. Connecting goes through MessageHandle.BeginConnect,
	/// whose callbacks queue the connect, disconnect and received messages for the main thread.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(NetworkManager), typeof(System.Object));
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(GetInstance));
		L.RegFunction("StartNetworkManager", new LuaInterface.LuaCSFunction(StartNetworkManager));
		L.RegFunction("SendToGame", new LuaInterface.LuaCSFunction(SendToGame));
		L.RegFunction("CloseSocket", new LuaInterface.LuaCSFunction(CloseSocket));
		L.RegFunction("StopNetworkManager", new LuaInterface.LuaCSFunction(StopNetworkManager));
		L.RegFunction("IsConnect", new LuaInterface.LuaCSFunction(IsConnect));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Pushes whatever NetworkManager.GetInstance returns as userdata. The return value of 1 tells
	/// Lua that one result is on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstance(System.IntPtr L)
	{
		try
		{
			// Called with a dot, NetworkManager.GetInstance(), since there is no self.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			NetworkManager o = NetworkManager.GetInstance();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self, and returns 0 because nothing is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartNetworkManager(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetworkManager));
			obj.StartNetworkManager();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendToGame(System.IntPtr L)
	{
		try
		{
			// The body is a Lua string taken as raw bytes, for example the output of pb.encode.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			NetworkManager obj = (NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetworkManager));
			// luaL_checknumber raises a Lua error for a non-number and returns a double, so the
			// cast truncates toward zero: 3.9 becomes 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			byte[] arg1 = LuaInterface.ToLua.CheckByteBuffer(L, 3);
			obj.SendToGame(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseSocket(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetworkManager));
			obj.CloseSocket();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopNetworkManager(System.IntPtr L)
	{
		try
		{
			// As with CloseSocket and StartNetworkManager, the only argument is the instance, and
			// a missing or wrong self raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetworkManager));
			obj.StopNetworkManager();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			NetworkManager obj = (NetworkManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(NetworkManager));
			// The result is pushed as a Lua boolean, not a number, so scripts can test it directly
			// with if.
			bool o = obj.IsConnect();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Backs tostring(obj) for this class. It has no try block, and when index 1 holds no
		// object, Lua gets nil instead of a string.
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
}
