public class MessageHandleWrap
{
	/// <summary>
	/// Registers MessageHandle with Lua: connecting to the game server and reading Lua's share of the
	/// message queue each frame (the ids whose hundreds digit is 2, plus connect 1000 and disconnect
	/// 1001), as GameManagerInCS reads the C# share.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MessageHandle), typeof(System.Object));
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(GetInstance));
		L.RegFunction("BeginConnect", new LuaInterface.LuaCSFunction(BeginConnect));
		L.RegFunction("GetMessage", new LuaInterface.LuaCSFunction(GetMessage));
		L.RegFunction("GetQueueLength", new LuaInterface.LuaCSFunction(GetQueueLength));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			MessageHandle o = MessageHandle.GetInstance();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BeginConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			MessageHandle obj = (MessageHandle)LuaInterface.ToLua.CheckObject(L, 1, typeof(MessageHandle));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.BeginConnect(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMessage(System.IntPtr L)
	{
		try
		{
			// The four out parameters take a nil placeholder each, so scripts call
			// handle:GetMessage(nil, nil, nil, nil, false) and get id, code, content and len back.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			MessageHandle obj = (MessageHandle)LuaInterface.ToLua.CheckObject(L, 1, typeof(MessageHandle));
			int arg0;
			int arg1;
			object arg2;
			int arg3;
			bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
			obj.GetMessage(out arg0, out arg1, out arg2, out arg3, arg4);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
			// A received body reaches Lua as a string of its len bytes (the buffer is pooled and
			// longer than the body); any other content is pushed as it is.
			byte[] bytes = arg2 as byte[];
			if (bytes != null)
			{
				LuaInterface.LuaDLL.lua_pushlstring(L, bytes, System.Math.Min(arg3, bytes.Length));
			}
			else
			{
				LuaInterface.ToLua.Push(L, arg2);
			}
			LuaInterface.LuaDLL.lua_pushinteger(L, arg3);
			return 4;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetQueueLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MessageHandle obj = (MessageHandle)LuaInterface.ToLua.CheckObject(L, 1, typeof(MessageHandle));
			int o = obj.GetQueueLength();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MessageHandle obj = (MessageHandle)LuaInterface.ToLua.CheckObject(L, 1, typeof(MessageHandle));
			obj.Clear();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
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
}
