/// <summary>
/// Exposes the static helpers of YoumeIMToLuaTools to Lua, along with a New constructor and a
/// string conversion. Each static wrapper checks the exact argument count and converts Lua numbers
/// to int and strings to string. It then calls the matching static method and returns how many
/// values it pushed. Exceptions are routed through toluaL_exception so they surface in Lua as
/// errors.
/// </summary>
public class YoumeIMToLuaToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(YoumeIMToLuaTools), typeof(object));
		L.RegFunction("IMJoinChatRoom", new LuaInterface.LuaCSFunction(IMJoinChatRoom));
		L.RegFunction("IMLeaveChatRoom", new LuaInterface.LuaCSFunction(IMLeaveChatRoom));
		L.RegFunction("GetMyLocation", new LuaInterface.LuaCSFunction(GetMyLocation));
		L.RegFunction("DeleteHistoryMessage", new LuaInterface.LuaCSFunction(DeleteHistoryMessage));
		L.RegFunction("ClearAudioCachePath", new LuaInterface.LuaCSFunction(ClearAudioCachePath));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateYoumeIMToLuaTools));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateYoumeIMToLuaTools(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of arguments Lua passed. Only a zero-argument call
			// constructs an instance; any arguments raise a Lua error through luaL_throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				YoumeIMToLuaTools obj = new YoumeIMToLuaTools();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YoumeIMToLuaTools.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IMJoinChatRoom(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The channel number is truncated to int, so 3.7 becomes 3.
			int channelID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string parameter = LuaInterface.ToLua.CheckString(L, 2);
			// The call returns nothing to Lua, so the result is 0.
			YoumeIMToLuaTools.IMJoinChatRoom(channelID, parameter);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IMLeaveChatRoom(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int channelID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			YoumeIMToLuaTools.IMLeaveChatRoom(channelID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMyLocation(System.IntPtr L)
	{
		int result;
		try
		{
			// Any argument passed from Lua fails this check, even one that would be ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			YIMEngine.GeographyLocation location = YoumeIMToLuaTools.GetMyLocation();
			// The GeographyLocation result is pushed as a single object value, so the result is 1.
			LuaInterface.ToLua.PushObject(L, location);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteHistoryMessage(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The argument order is fixed: the channel in slot 1, then the channel type in slot 2,
			// both truncated to int.
			int channel = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int channelType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			YoumeIMToLuaTools.DeleteHistoryMessage(channel, channelType);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearAudioCachePath(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// No value comes back from the call, so nothing is pushed and the result is 0.
			YoumeIMToLuaTools.ClearAudioCachePath();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// If slot 1 holds no object, nil is pushed; otherwise the object's ToString text is
		// pushed.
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
