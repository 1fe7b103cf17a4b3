/*
 * Exposes YoumeTalkService to Lua scripts through the tolua runtime: Register builds a Lua class
 * table that binds each Lua name to one of the static callbacks here. Each callback receives the
 * raw Lua state pointer, checks the exact argument count, reads stack slot 1 as the service
 * instance and later slots as C# values, forwards the call, then pushes any result and returns how
 * many values it pushed. Exceptions from argument checks or from the service become Lua errors
 * through toluaL_exception instead of escaping into native code. Instance members expect the
 * object as the first argument, so Lua callers use colon syntax, while GetInstance takes none. The
 * callbacks keep no state of their own; the three room-id fields are readable and writable, Inited
 * only readable.
 */
using System;
using LuaInterface;
using Tower;

public class YoumeTalkServiceWrap
{
	/// <summary>
	/// Must run while the LuaState is registering classes. BeginClass opens the class table with
	/// BaseBehaviour as its base type, and every RegFunction and RegVar call has to come before
	/// EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YoumeTalkService), typeof(BaseBehaviour), null);
		L.RegFunction("GetInstance", new LuaCSFunction(YoumeTalkServiceWrap.GetInstance));
		L.RegFunction("Awake", new LuaCSFunction(YoumeTalkServiceWrap.Awake));
		L.RegFunction("Init", new LuaCSFunction(YoumeTalkServiceWrap.Init));
		L.RegFunction("UnInit", new LuaCSFunction(YoumeTalkServiceWrap.UnInit));
		L.RegFunction("ReqLoadSprite", new LuaCSFunction(YoumeTalkServiceWrap.ReqLoadSprite));
		L.RegFunction("GetSprite", new LuaCSFunction(YoumeTalkServiceWrap.GetSprite));
		L.RegFunction("SetVolume", new LuaCSFunction(YoumeTalkServiceWrap.SetVolume));
		L.RegFunction("GetVolume", new LuaCSFunction(YoumeTalkServiceWrap.GetVolume));
		L.RegFunction("GetCurRoomId", new LuaCSFunction(YoumeTalkServiceWrap.GetCurRoomId));
		L.RegFunction("SetSpeakerMute", new LuaCSFunction(YoumeTalkServiceWrap.SetSpeakerMute));
		L.RegFunction("GetSpeakerMute", new LuaCSFunction(YoumeTalkServiceWrap.GetSpeakerMute));
		L.RegFunction("SetMicrophoneMute", new LuaCSFunction(YoumeTalkServiceWrap.SetMicrophoneMute));
		L.RegFunction("GetMicrophoneMute", new LuaCSFunction(YoumeTalkServiceWrap.GetMicrophoneMute));
		L.RegFunction("PauseChannel", new LuaCSFunction(YoumeTalkServiceWrap.PauseChannel));
		L.RegFunction("ResumeChannel", new LuaCSFunction(YoumeTalkServiceWrap.ResumeChannel));
		L.RegFunction("JoinChannelMultiMode", new LuaCSFunction(YoumeTalkServiceWrap.JoinChannelMultiMode));
		L.RegFunction("SpeakToChannel", new LuaCSFunction(YoumeTalkServiceWrap.SpeakToChannel));
		L.RegFunction("LeaveConference", new LuaCSFunction(YoumeTalkServiceWrap.LeaveConference));
		L.RegFunction("LeaveChannelAll", new LuaCSFunction(YoumeTalkServiceWrap.LeaveChannelAll));
		L.RegFunction("SetOtherVoiceStatus", new LuaCSFunction(YoumeTalkServiceWrap.SetOtherVoiceStatus));
		L.RegFunction("ClearMuteList", new LuaCSFunction(YoumeTalkServiceWrap.ClearMuteList));
		L.RegFunction("RemoveMuteList", new LuaCSFunction(YoumeTalkServiceWrap.RemoveMuteList));
		L.RegFunction("GetOtherVoiceStateus", new LuaCSFunction(YoumeTalkServiceWrap.GetOtherVoiceStateus));
		L.RegFunction("OnCommonStatusEvent", new LuaCSFunction(YoumeTalkServiceWrap.OnCommonStatusEvent));
		L.RegFunction("SetReleaseMicWhenMute", new LuaCSFunction(YoumeTalkServiceWrap.SetReleaseMicWhenMute));
		L.RegFunction("RequestChannelUserCount", new LuaCSFunction(YoumeTalkServiceWrap.RequestChannelUserCount));
		L.RegFunction("RequestAnchorInfo", new LuaCSFunction(YoumeTalkServiceWrap.RequestAnchorInfo));
		// __eq and __tostring are Lua metamethods, so Lua's == between two of these userdata and
		// tostring() route to op_Equality and Lua_ToString rather than being called by name.
		L.RegFunction("__eq", new LuaCSFunction(YoumeTalkServiceWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(YoumeTalkServiceWrap.Lua_ToString));
		// RegVar pairs a getter and a setter callback with a field name, so reading svc.m_roomId
		// in Lua calls get_m_roomId and assigning to it calls set_m_roomId.
		L.RegVar("m_roomId", new LuaCSFunction(YoumeTalkServiceWrap.get_m_roomId), new LuaCSFunction(YoumeTalkServiceWrap.set_m_roomId));
		L.RegVar("m_anchorRoomId", new LuaCSFunction(YoumeTalkServiceWrap.get_m_anchorRoomId), new LuaCSFunction(YoumeTalkServiceWrap.set_m_anchorRoomId));
		L.RegVar("m_tempRoomId", new LuaCSFunction(YoumeTalkServiceWrap.get_m_tempRoomId), new LuaCSFunction(YoumeTalkServiceWrap.set_m_tempRoomId));
		// Passing null as the setter leaves Inited read-only from Lua, because an assignment from
		// script has no C# callback to reach.
		L.RegVar("Inited", new LuaCSFunction(YoumeTalkServiceWrap.get_Inited), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as a native-callable callback so ahead-of-time builds
	/// keep a static entry point for the Lua runtime; every callback below carries it for the same
	/// reason. The int returned is the number of values left on the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			// Zero arguments, because GetInstance is static: Lua calls it with dot syntax, e.g.
			// YoumeTalkService.GetInstance(), and passing anything fails the count check with a
			// Lua error.
			ToLua.CheckArgsCount(L, 0);
			YoumeTalkService instance = YoumeTalkService.GetInstance();
			ToLua.Push(L, instance);
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error carrying its message; its
			// return value is passed back unchanged so the exception never crosses into native
			// code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Awake(IntPtr L)
	{
		int result;
		try
		{
			// The single argument is the instance itself: a colon call svc:Awake() supplies it,
			// while svc.Awake() with no argument fails the count check.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a YoumeTalkService and raises a Lua error
			// otherwise, so the cast is applied only to a value that passed that check.
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			youmeTalkService.Awake();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			// No guard against repeated or out-of-order calls exists in this wrapper, so calling
			// Init twice or UnInit first reaches the service unchanged.
			youmeTalkService.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnInit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			youmeTalkService.UnInit();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReqLoadSprite(IntPtr L)
	{
		int result;
		try
		{
			// Three slots: the instance, then url and token read from slots 2 and 3 in that order,
			// so swapping them in Lua swaps them here too.
			ToLua.CheckArgsCount(L, 3);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string url = ToLua.CheckString(L, 2);
			string token = ToLua.CheckString(L, 3);
			youmeTalkService.ReqLoadSprite(url, token);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSprite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string url = ToLua.CheckString(L, 2);
			UnityEngine.Sprite sprite = youmeTalkService.GetSprite(url);
			// One result is pushed, the Sprite the service returns for that url, so the wrapper
			// returns 1.
			ToLua.Push(L, sprite);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVolume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			// luaL_checknumber yields a double and the cast to uint drops the fraction, e.g. 70.9
			// becomes volume 70.
			uint volume = (uint)LuaDLL.luaL_checknumber(L, 2);
			youmeTalkService.SetVolume(volume);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVolume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			int volume = youmeTalkService.GetVolume();
			// Pushed as a Lua integer; together with the truncation in SetVolume, volumes cross
			// this boundary only as whole numbers.
			LuaDLL.lua_pushinteger(L, volume);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurRoomId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string curRoomId = youmeTalkService.GetCurRoomId();
			// The room id returns to Lua as a string value.
			LuaDLL.lua_pushstring(L, curRoomId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpeakerMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			// The flag is read from slot 2 as a boolean; speaker and microphone each have their
			// own setter and getter pair built on the same pattern.
			bool mute = LuaDLL.luaL_checkboolean(L, 2);
			youmeTalkService.SetSpeakerMute(mute);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSpeakerMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			bool speakerMute = youmeTalkService.GetSpeakerMute();
			LuaDLL.lua_pushboolean(L, speakerMute);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMicrophoneMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			bool mute = LuaDLL.luaL_checkboolean(L, 2);
			youmeTalkService.SetMicrophoneMute(mute);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMicrophoneMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			bool microphoneMute = youmeTalkService.GetMicrophoneMute();
			LuaDLL.lua_pushboolean(L, microphoneMute);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PauseChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			// PauseChannel and ResumeChannel take only the instance, so Lua passes no channel id
			// to either.
			youmeTalkService.PauseChannel();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResumeChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			youmeTalkService.ResumeChannel();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int JoinChannelMultiMode(IntPtr L)
	{
		int result;
		try
		{
			// Four slots in order: instance, room type number, room id text, token; a call with
			// any other count raises a Lua error before the service is reached.
			ToLua.CheckArgsCount(L, 4);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			// The room type is truncated to int, so 2.0 and 2.7 both give 2.
			int roomType = (int)LuaDLL.luaL_checknumber(L, 2);
			string text = ToLua.CheckString(L, 3);
			string token = ToLua.CheckString(L, 4);
			youmeTalkService.JoinChannelMultiMode(roomType, text, token);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SpeakToChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string roomid = ToLua.CheckString(L, 2);
			youmeTalkService.SpeakToChannel(roomid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LeaveConference(IntPtr L)
	{
		int result;
		try
		{
			// Both the room type and the room id are required, in that order, unlike
			// LeaveChannelAll, which takes only the instance.
			ToLua.CheckArgsCount(L, 3);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			int roomType = (int)LuaDLL.luaL_checknumber(L, 2);
			string roomid = ToLua.CheckString(L, 3);
			youmeTalkService.LeaveConference(roomType, roomid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LeaveChannelAll(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			youmeTalkService.LeaveChannelAll();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOtherVoiceStatus(IntPtr L)
	{
		int result;
		try
		{
			// userid comes before the boolean, and both go straight through; nothing is returned
			// to Lua.
			ToLua.CheckArgsCount(L, 3);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string userid = ToLua.CheckString(L, 2);
			bool value = LuaDLL.luaL_checkboolean(L, 3);
			youmeTalkService.SetOtherVoiceStatus(userid, value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearMuteList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			youmeTalkService.ClearMuteList();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveMuteList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string value = ToLua.CheckString(L, 2);
			youmeTalkService.RemoveMuteList(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOtherVoiceStateus(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string userid = ToLua.CheckString(L, 2);
			// The result is pushed as a Lua boolean. The Lua name registered in Register uses this
			// same spelling, GetOtherVoiceStateus, so scripts must call it that way.
			bool otherVoiceStateus = youmeTalkService.GetOtherVoiceStateus(userid);
			LuaDLL.lua_pushboolean(L, otherVoiceStateus);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCommonStatusEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string text = ToLua.CheckString(L, 2);
			// The status text is forwarded exactly as given, so any Lua script holding the
			// instance can invoke this handler directly with any string.
			youmeTalkService.OnCommonStatusEvent(text);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetReleaseMicWhenMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			youmeTalkService.SetReleaseMicWhenMute(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestChannelUserCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string requestid = ToLua.CheckString(L, 2);
			// Only the request id string is passed, and this wrapper returns 0 values, so the call
			// itself yields nothing to the Lua caller.
			youmeTalkService.RequestChannelUserCount(requestid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestAnchorInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YoumeTalkService youmeTalkService = (YoumeTalkService)ToLua.CheckObject(L, 1, typeof(YoumeTalkService));
			string roomid = ToLua.CheckString(L, 2);
			youmeTalkService.RequestAnchorInfo(roomid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Both operands are read with ToObject and cast to UnityEngine.Object, so an operand
			// of another type throws an InvalidCastException that becomes a Lua error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// The == here is UnityEngine.Object's overload, which compares the underlying engine
			// objects and also treats a destroyed object as equal to null.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// There is no try/catch and no count check. The method always pushes exactly one value:
		// nil when slot 1 holds no object, otherwise the instance's ToString text.
		object obj = ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_roomId(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from other
		// failures when it builds the error message.
		object obj = null;
		int result;
		try
		{
			// ToObject, unlike CheckObject, does not reject nil: a nil receiver gives null, the
			// cast passes it through, the field read throws, and the catch reports "attempt to
			// index m_roomId on a nil value".
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			string roomId = youmeTalkService.m_roomId;
			LuaDLL.lua_pushstring(L, roomId);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is non-null, e.g. a receiver of the wrong type that fails the cast, the
			// exception's own message is used instead.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_roomId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_anchorRoomId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same pattern as get_m_roomId: a nil receiver becomes null, and the failing field
			// read is reported by name in the catch.
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			string m_anchorRoomId = youmeTalkService.m_anchorRoomId;
			LuaDLL.lua_pushstring(L, m_anchorRoomId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_anchorRoomId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_tempRoomId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Mirrors the other getters, so a nil receiver produces the m_tempRoomId wording in
			// the catch.
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			string m_tempRoomId = youmeTalkService.m_tempRoomId;
			LuaDLL.lua_pushstring(L, m_tempRoomId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_tempRoomId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Inited(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			// The value is only read here; Register gave Inited no setter, so this getter is the
			// only access Lua has.
			bool inited = youmeTalkService.Inited;
			LuaDLL.lua_pushboolean(L, inited);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Inited on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_roomId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			// The new value is read from slot 2 with CheckString before the assignment, so a
			// failed check leaves m_roomId unchanged.
			string m_roomId = ToLua.CheckString(L, 2);
			youmeTalkService.m_roomId = m_roomId;
			// A setter leaves nothing on the stack, so it returns 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_roomId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_anchorRoomId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			// As in set_m_roomId, the check on slot 2 happens before the write, so a bad value
			// leaves the old anchor room id in place.
			string m_anchorRoomId = ToLua.CheckString(L, 2);
			youmeTalkService.m_anchorRoomId = m_anchorRoomId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_anchorRoomId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_tempRoomId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			YoumeTalkService youmeTalkService = (YoumeTalkService)obj;
			// The value is checked before the field is written, so m_tempRoomId keeps its previous
			// value if slot 2 fails the check.
			string m_tempRoomId = ToLua.CheckString(L, 2);
			youmeTalkService.m_tempRoomId = m_tempRoomId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_tempRoomId on a nil value");
		}
		return result;
	}
}
