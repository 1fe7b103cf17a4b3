/// <summary>
/// Exposes the static members of EntityToLuaTools to Lua scripts through the ToLua binding runtime.
/// Register opens a Lua class table for EntityToLuaTools, binds each Lua-visible name to one static
/// callback below, adds a zero-argument constructor under New and a __tostring metamethod, then
/// closes the table. Most callbacks follow one path: check the exact number of stack values, read
/// and convert each argument from its 1-based stack slot, call the same-named EntityToLuaTools
/// method, push any result and return how many values were pushed. Exceptions raised while checking
/// or calling become Lua errors through toluaL_exception rather than escaping into native code. The
/// class has no fields of its own.
/// </summary>
public class EntityToLuaToolsWrap
{
	/// <summary>
	/// Binds the class into one Lua state and has to run before any Lua code indexes
	/// EntityToLuaTools in that state. Each RegFunction pairs a string key with a delegate over a
	/// static callback. Lua scripts look functions up by that exact string, so changing a key
	/// breaks every Lua caller using the old name even though the C# side still compiles. Renaming
	/// a C# method only needs the matching delegate argument updated.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Starts the class table. The second argument names the base type whose Lua metatable the
		// new class is linked to, here System.Object. Every RegFunction call from here on attaches
		// to this class until EndClass runs, so the three calls must stay in this order.
		L.BeginClass(typeof(EntityToLuaTools), typeof(System.Object));
		// Keys and callbacks are paired one to one here. The callback takes the raw Lua state
		// pointer and returns the number of values it left on the stack for Lua to receive.
		L.RegFunction("SetServerID", new LuaInterface.LuaCSFunction(SetServerID));
		L.RegFunction("GetPropertyWithType", new LuaInterface.LuaCSFunction(GetPropertyWithType));
		L.RegFunction("GetMergeName", new LuaInterface.LuaCSFunction(GetMergeName));
		L.RegFunction("SetMergeState", new LuaInterface.LuaCSFunction(SetMergeState));
		L.RegFunction("GetMergeState", new LuaInterface.LuaCSFunction(GetMergeState));
		L.RegFunction("GetPropertyWithType1", new LuaInterface.LuaCSFunction(GetPropertyWithType1));
		L.RegFunction("GetFPropertyWithType", new LuaInterface.LuaCSFunction(GetFPropertyWithType));
		L.RegFunction("GetRoleGuildName", new LuaInterface.LuaCSFunction(GetRoleGuildName));
		L.RegFunction("GetPlayerPropertyWithType", new LuaInterface.LuaCSFunction(GetPlayerPropertyWithType));
		L.RegFunction("GetExpToCultivationTimes", new LuaInterface.LuaCSFunction(GetExpToCultivationTimes));
		L.RegFunction("GetVipLevel", new LuaInterface.LuaCSFunction(GetVipLevel));
		L.RegFunction("SetVipLevel", new LuaInterface.LuaCSFunction(SetVipLevel));
		L.RegFunction("GetVipExp", new LuaInterface.LuaCSFunction(GetVipExp));
		L.RegFunction("SetVipExp", new LuaInterface.LuaCSFunction(SetVipExp));
		L.RegFunction("GetVipRewardFlag", new LuaInterface.LuaCSFunction(GetVipRewardFlag));
		L.RegFunction("SetVipRewardFlag", new LuaInterface.LuaCSFunction(SetVipRewardFlag));
		L.RegFunction("GetBlackMarketDatas", new LuaInterface.LuaCSFunction(GetBlackMarketDatas));
		L.RegFunction("SetBlackMarketData", new LuaInterface.LuaCSFunction(SetBlackMarketData));
		L.RegFunction("RefreshBlackMarketData", new LuaInterface.LuaCSFunction(RefreshBlackMarketData));
		L.RegFunction("GetMonthCard", new LuaInterface.LuaCSFunction(GetMonthCard));
		L.RegFunction("SetMonthCard", new LuaInterface.LuaCSFunction(SetMonthCard));
		L.RegFunction("SetMonthCardReceiveState", new LuaInterface.LuaCSFunction(SetMonthCardReceiveState));
		L.RegFunction("GetActiveReceiveStata", new LuaInterface.LuaCSFunction(GetActiveReceiveStata));
		L.RegFunction("GetRewardKeyByActivityID", new LuaInterface.LuaCSFunction(GetRewardKeyByActivityID));
		L.RegFunction("SetActiveReceiveStata", new LuaInterface.LuaCSFunction(SetActiveReceiveStata));
		L.RegFunction("RemoveActiveReceive", new LuaInterface.LuaCSFunction(RemoveActiveReceive));
		L.RegFunction("AddActiveReceive", new LuaInterface.LuaCSFunction(AddActiveReceive));
		L.RegFunction("GetRoleWingsId", new LuaInterface.LuaCSFunction(GetRoleWingsId));
		L.RegFunction("SetRoleMountLevel", new LuaInterface.LuaCSFunction(SetRoleMountLevel));
		L.RegFunction("ClonePlayerOutLine", new LuaInterface.LuaCSFunction(ClonePlayerOutLine));
		L.RegFunction("GetPlayerShowByData", new LuaInterface.LuaCSFunction(GetPlayerShowByData));
		L.RegFunction("GetPlayerShowByDataMagic", new LuaInterface.LuaCSFunction(GetPlayerShowByDataMagic));
		L.RegFunction("ReturnClone", new LuaInterface.LuaCSFunction(ReturnClone));
		L.RegFunction("RoleAddTransforActivity", new LuaInterface.LuaCSFunction(RoleAddTransforActivity));
		L.RegFunction("RoleTransSuccess", new LuaInterface.LuaCSFunction(RoleTransSuccess));
		L.RegFunction("RoleStopMove", new LuaInterface.LuaCSFunction(RoleStopMove));
		L.RegFunction("CloneRoleOutLine", new LuaInterface.LuaCSFunction(CloneRoleOutLine));
		L.RegFunction("SetPlayerInputEnable", new LuaInterface.LuaCSFunction(SetPlayerInputEnable));
		L.RegFunction("ToggleRoleAI", new LuaInterface.LuaCSFunction(ToggleRoleAI));
		L.RegFunction("GetRoleName", new LuaInterface.LuaCSFunction(GetRoleName));
		L.RegFunction("GetRoleProfession", new LuaInterface.LuaCSFunction(GetRoleProfession));
		L.RegFunction("GetRoleCurrentTitiel", new LuaInterface.LuaCSFunction(GetRoleCurrentTitiel));
		L.RegFunction("SetRoleCurrentTitiel", new LuaInterface.LuaCSFunction(SetRoleCurrentTitiel));
		L.RegFunction("GetTitiels", new LuaInterface.LuaCSFunction(GetTitiels));
		L.RegFunction("GetInactiveTitiels", new LuaInterface.LuaCSFunction(GetInactiveTitiels));
		L.RegFunction("GetRoleId", new LuaInterface.LuaCSFunction(GetRoleId));
		L.RegFunction("GetRoleLineId", new LuaInterface.LuaCSFunction(GetRoleLineId));
		L.RegFunction("GetSkillList", new LuaInterface.LuaCSFunction(GetSkillList));
		L.RegFunction("GetSkillMinLevel", new LuaInterface.LuaCSFunction(GetSkillMinLevel));
		L.RegFunction("GetWayPoints", new LuaInterface.LuaCSFunction(GetWayPoints));
		L.RegFunction("GetRolePosition", new LuaInterface.LuaCSFunction(GetRolePosition));
		L.RegFunction("GetRolePKMode", new LuaInterface.LuaCSFunction(GetRolePKMode));
		L.RegFunction("GetRoleEntityID", new LuaInterface.LuaCSFunction(GetRoleEntityID));
		L.RegFunction("GetRoleEventDispatcher", new LuaInterface.LuaCSFunction(GetRoleEventDispatcher));
		L.RegFunction("RoleSetMagicId", new LuaInterface.LuaCSFunction(RoleSetMagicId));
		L.RegFunction("RoleGetMagicId", new LuaInterface.LuaCSFunction(RoleGetMagicId));
		L.RegFunction("EntitySetMagicId", new LuaInterface.LuaCSFunction(EntitySetMagicId));
		L.RegFunction("GetEntityNpcOrMonster", new LuaInterface.LuaCSFunction(GetEntityNpcOrMonster));
		L.RegFunction("GetEntityEventDispatcher", new LuaInterface.LuaCSFunction(GetEntityEventDispatcher));
		L.RegFunction("GetPlayeVipLevel", new LuaInterface.LuaCSFunction(GetPlayeVipLevel));
		L.RegFunction("SetPlayeVipLevel", new LuaInterface.LuaCSFunction(SetPlayeVipLevel));
		L.RegFunction("GetEntityMaxHp", new LuaInterface.LuaCSFunction(GetEntityMaxHp));
		L.RegFunction("GetEntityCurrentHp", new LuaInterface.LuaCSFunction(GetEntityCurrentHp));
		L.RegFunction("GetEntityIsBe", new LuaInterface.LuaCSFunction(GetEntityIsBe));
		L.RegFunction("GetEntityPos", new LuaInterface.LuaCSFunction(GetEntityPos));
		L.RegFunction("GetEntityProfession", new LuaInterface.LuaCSFunction(GetEntityProfession));
		L.RegFunction("GetEntityLevel", new LuaInterface.LuaCSFunction(GetEntityLevel));
		L.RegFunction("GetEntityGoodEvilState", new LuaInterface.LuaCSFunction(GetEntityGoodEvilState));
		L.RegFunction("GetEntityNickName", new LuaInterface.LuaCSFunction(GetEntityNickName));
		L.RegFunction("GetPlayerRoleId", new LuaInterface.LuaCSFunction(GetPlayerRoleId));
		L.RegFunction("GetPlayerEntityId", new LuaInterface.LuaCSFunction(GetPlayerEntityId));
		L.RegFunction("GetVisitEntityId", new LuaInterface.LuaCSFunction(GetVisitEntityId));
		L.RegFunction("GetRoleLevel", new LuaInterface.LuaCSFunction(GetRoleLevel));
		L.RegFunction("GetRoleTransferLevel", new LuaInterface.LuaCSFunction(GetRoleTransferLevel));
		L.RegFunction("GetEntityTransferLevel", new LuaInterface.LuaCSFunction(GetEntityTransferLevel));
		L.RegFunction("GetMoney", new LuaInterface.LuaCSFunction(GetMoney));
		L.RegFunction("GetBindMoney", new LuaInterface.LuaCSFunction(GetBindMoney));
		L.RegFunction("GetGold", new LuaInterface.LuaCSFunction(GetGold));
		L.RegFunction("GetRoleCamp", new LuaInterface.LuaCSFunction(GetRoleCamp));
		L.RegFunction("GetMapID", new LuaInterface.LuaCSFunction(GetMapID));
		L.RegFunction("PropsShow", new LuaInterface.LuaCSFunction(PropsShow));
		L.RegFunction("RolePosSend", new LuaInterface.LuaCSFunction(RolePosSend));
		L.RegFunction("RolePosChatSend", new LuaInterface.LuaCSFunction(RolePosChatSend));
		L.RegFunction("SendWorldChat", new LuaInterface.LuaCSFunction(SendWorldChat));
		L.RegFunction("HasBlockWords", new LuaInterface.LuaCSFunction(HasBlockWords));
		L.RegFunction("CreateItemInstanceID", new LuaInterface.LuaCSFunction(CreateItemInstanceID));
		L.RegFunction("InitGameManagerInCS", new LuaInterface.LuaCSFunction(InitGameManagerInCS));
		L.RegFunction("UninitGameManagerInCS", new LuaInterface.LuaCSFunction(UninitGameManagerInCS));
		L.RegFunction("ShowJoystick", new LuaInterface.LuaCSFunction(ShowJoystick));
		L.RegFunction("GetBuffList", new LuaInterface.LuaCSFunction(GetBuffList));
		L.RegFunction("GetBuffTime", new LuaInterface.LuaCSFunction(GetBuffTime));
		L.RegFunction("CalculateDelta", new LuaInterface.LuaCSFunction(CalculateDelta));
		L.RegFunction("CalculateTimeFeature", new LuaInterface.LuaCSFunction(CalculateTimeFeature));
		L.RegFunction("CalculateTimeOut", new LuaInterface.LuaCSFunction(CalculateTimeOut));
		L.RegFunction("CalculateResidueTiem", new LuaInterface.LuaCSFunction(CalculateResidueTiem));
		L.RegFunction("GetServcieCurTime", new LuaInterface.LuaCSFunction(GetServcieCurTime));
		L.RegFunction("GetPassTimeFromTime", new LuaInterface.LuaCSFunction(GetPassTimeFromTime));
		L.RegFunction("TimeToString", new LuaInterface.LuaCSFunction(TimeToString));
		L.RegFunction("CalculateRemainingTime", new LuaInterface.LuaCSFunction(CalculateRemainingTime));
		L.RegFunction("CalculateRemainingTimeSecond", new LuaInterface.LuaCSFunction(CalculateRemainingTimeSecond));
		L.RegFunction("GetApplyListNum", new LuaInterface.LuaCSFunction(GetApplyListNum));
		L.RegFunction("GetOnLineList", new LuaInterface.LuaCSFunction(GetOnLineList));
		L.RegFunction("ReqFriendService", new LuaInterface.LuaCSFunction(ReqFriendService));
		L.RegFunction("IsPrompt", new LuaInterface.LuaCSFunction(IsPrompt));
		L.RegFunction("OnGuildNameChange", new LuaInterface.LuaCSFunction(OnGuildNameChange));
		L.RegFunction("OnGuildJobChange", new LuaInterface.LuaCSFunction(OnGuildJobChange));
		L.RegFunction("OnRoleGuildJob", new LuaInterface.LuaCSFunction(OnRoleGuildJob));
		L.RegFunction("OnRoleGuildName", new LuaInterface.LuaCSFunction(OnRoleGuildName));
		L.RegFunction("SetPlayerGuildId", new LuaInterface.LuaCSFunction(SetPlayerGuildId));
		L.RegFunction("GetRoleGuildId", new LuaInterface.LuaCSFunction(GetRoleGuildId));
		L.RegFunction("GetRoleGuildJob", new LuaInterface.LuaCSFunction(GetRoleGuildJob));
		L.RegFunction("RandomTargePos", new LuaInterface.LuaCSFunction(RandomTargePos));
		L.RegFunction("DisplayAddPlayer", new LuaInterface.LuaCSFunction(DisplayAddPlayer));
		L.RegFunction("DisplayRemovePlayer", new LuaInterface.LuaCSFunction(DisplayRemovePlayer));
		L.RegFunction("GetEntityState", new LuaInterface.LuaCSFunction(GetEntityState));
		L.RegFunction("GetServiceJson", new LuaInterface.LuaCSFunction(GetServiceJson));
		L.RegFunction("GetNoticeJson", new LuaInterface.LuaCSFunction(GetNoticeJson));
		L.RegFunction("GetNameJson", new LuaInterface.LuaCSFunction(GetNameJson));
		L.RegFunction("GetEscortState", new LuaInterface.LuaCSFunction(GetEscortState));
		L.RegFunction("WWWDownload", new LuaInterface.LuaCSFunction(WWWDownload));
		L.RegFunction("GetSDKType", new LuaInterface.LuaCSFunction(GetSDKType));
		L.RegFunction("GetChannelType", new LuaInterface.LuaCSFunction(GetChannelType));
		L.RegFunction("GetAppId", new LuaInterface.LuaCSFunction(GetAppId));
		L.RegFunction("GetGuildId", new LuaInterface.LuaCSFunction(GetGuildId));
		L.RegFunction("GetStringLength", new LuaInterface.LuaCSFunction(GetStringLength));
		L.RegFunction("ParseColorFromHexString", new LuaInterface.LuaCSFunction(ParseColorFromHexString));
		L.RegFunction("ParseTimeSeconds", new LuaInterface.LuaCSFunction(ParseTimeSeconds));
		L.RegFunction("ShowTopHead", new LuaInterface.LuaCSFunction(ShowTopHead));
		L.RegFunction("SetAnimationEnabled", new LuaInterface.LuaCSFunction(SetAnimationEnabled));
		L.RegFunction("GetUniqueDeviceId", new LuaInterface.LuaCSFunction(GetUniqueDeviceId));
		L.RegFunction("GetIosIDFA", new LuaInterface.LuaCSFunction(GetIosIDFA));
		L.RegFunction("OpenGoogleAds", new LuaInterface.LuaCSFunction(OpenGoogleAds));
		// Lua constructs instances with EntityToLuaTools.New(), which is routed to
		// _CreateEntityToLuaTools rather than to a C# method named New.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateEntityToLuaTools));
		// Registering __tostring as a metamethod makes Lua's tostring(obj) and print(obj) on an
		// EntityToLuaTools userdata call Lua_ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Closes the class table opened by BeginClass. A RegFunction placed after this line would
		// not attach to EntityToLuaTools.
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute lets ahead-of-time compiled platforms turn this static method into a native
	/// function pointer that the Lua runtime can call. Each callback keeps the same shape, one
	/// IntPtr parameter and an int result, because the LuaCSFunction delegate requires it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateEntityToLuaTools(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns how many values sit on the Lua stack, which for a called C
			// function equals the number of arguments Lua passed.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the empty form is accepted: EntityToLuaTools.New() reaches this branch, while
			// EntityToLuaTools.New(5) has a count of 1 and falls to the error below.
			if (count == 0)
			{
				
				EntityToLuaTools obj = new EntityToLuaTools();
				// The new instance is wrapped as Lua userdata; returning 1 tells Lua one result is
				// waiting on the stack.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message, and its return value is
				// passed straight back as the callback's result.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: EntityToLuaTools.New");
			}
		}
		catch(System.Exception e)
		{
			// Any C# exception from the constructor is converted into a Lua error here, so Lua
			// code sees a normal error it can catch with pcall instead of the process crashing
			// across the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Forwards one number to EntityToLuaTools.SetServerID. The Lua number arrives as a double and
	/// the cast truncates toward zero, so 12.9 becomes 12 and -1.5 becomes -1. Returning 0 means
	/// Lua receives no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetServerID(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount throws when the stack count differs from 1, so both SetServerID() and
			// SetServerID(1, 2) fail here before any slot is read.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetServerID(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes a Tower.CDefender.EPropertyType value and returns an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPropertyWithType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies slot 1 holds a value of the enum type and returns it as object;
			// the cast unboxes it. A value of another type raises inside CheckObject and is
			// reported through the catch below.
			Tower.CDefender.EPropertyType arg0 = (Tower.CDefender.EPropertyType)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.CDefender.EPropertyType));
			
			int o = EntityToLuaTools.GetPropertyWithType(arg0);
			// lua_pushinteger pushes the int result as a Lua integer, and the 1 returned next
			// tells Lua to take it.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Passes one Lua string in and hands one string back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMergeName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString requires slot 1 to hold a string; otherwise an exception is raised and
			// the catch block turns it into a Lua error.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			string o = EntityToLuaTools.GetMergeName(arg0);
			// The C# string is pushed back as a Lua string value.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Setter half of the merge state pair; the matching getter GetMergeState takes no arguments,
	/// so a value written here is read back with a bare call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMergeState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetMergeState(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Accepts no arguments; calling it with any value at all fails the zero count check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMergeState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetMergeState();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Variant of GetPropertyWithType that takes the property as a plain Lua number instead of an
	/// enum value, so Lua callers that only hold the numeric code can use it. Fractions are
	/// truncated by the int cast, so 3.9 is read as 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPropertyWithType1(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetPropertyWithType1(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same int-keyed lookup shape as GetPropertyWithType1, but the result is a float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFPropertyWithType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			float o = EntityToLuaTools.GetFPropertyWithType(arg0);
			// lua_pushnumber widens the float to a double, so a value stored as 0.1f reaches Lua
			// as about 0.100000001490116 rather than exactly 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string built or stored by EntityToLuaTools.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleGuildName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetRoleGuildName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes two arguments in fixed order: a number in slot 1, then an EPropertyType value in slot
	/// 2. Swapping them fails the type check on whichever slot receives the wrong kind of value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayerPropertyWithType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			Tower.CDefender.EPropertyType arg1 = (Tower.CDefender.EPropertyType)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CDefender.EPropertyType));
			
			// The int and enum are passed through unchanged and the float result is pushed as a
			// Lua number.
			float o = EntityToLuaTools.GetPlayerPropertyWithType(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns one int and takes nothing; any arguments supplied make the count check throw.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetExpToCultivationTimes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetExpToCultivationTimes();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter paired with SetVipLevel below; both carry a plain int with no range check in this
	/// wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVipLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetVipLevel();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Writes the level; a Lua value of 7.5 arrives as 7 because the cast drops the fraction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetVipLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetVipLevel(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter paired with SetVipExp below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVipExp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetVipExp();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Writes the experience value. Lua numbers outside the int range do not fit this cast, so
	/// callers are expected to stay within int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetVipExp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetVipExp(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter paired with SetVipRewardFlag; the flag travels as an int rather than a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVipRewardFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetVipRewardFlag();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Setter half of the reward flag pair; whatever int is written is what GetVipRewardFlag later
	/// pushes back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetVipRewardFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetVipRewardFlag(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an array of Tower.BlackMarketData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetBlackMarketDatas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			Tower.BlackMarketData[] o = EntityToLuaTools.GetBlackMarketDatas();
			// ToLua.Push hands the whole array to Lua in one value; Lua code indexes into it
			// rather than receiving one result per element.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes an int and a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetBlackMarketData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// luaL_checkboolean requires a real Lua boolean in slot 2; nil or a number such as 1
			// is rejected rather than coerced.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			EntityToLuaTools.SetBlackMarketData(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one array of ints.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshBlackMarketData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckNumberArray converts the value in slot 1 into an int array, each element
			// converted to System.Int32, so Lua code can pass its list of numbers directly.
			int[] arg0 = LuaInterface.ToLua.CheckNumberArray<System.Int32>(L, 1);
			EntityToLuaTools.RefreshBlackMarketData(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Looks up a Tower.MonthCardData by an int argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMonthCard(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			Tower.MonthCardData o = EntityToLuaTools.GetMonthCard(arg0);
			// PushObject wraps the returned object as userdata, so Lua receives the object itself
			// rather than a table of its fields.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes four arguments in this order: number, string, boolean, boolean. The count check
	/// demands all four, so omitted trailing booleans are an error instead of defaulting to false.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMonthCard(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			EntityToLuaTools.SetMonthCard(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes an int and a boolean, both required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMonthCardReceiveState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			EntityToLuaTools.SetMonthCardReceiveState(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int key and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetActiveReceiveStata(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetActiveReceiveStata(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Maps an int to a string result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRewardKeyByActivityID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			string o = EntityToLuaTools.GetRewardKeyByActivityID(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes two ints, both required, and pushes nothing back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActiveReceiveStata(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.SetActiveReceiveStata(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveActiveReceive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.RemoveActiveReceive(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Argument order is string first, then number; this is the reverse of GetActiveReceiveStata's
	/// single int key, so callers must not assume the same slot layout.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddActiveReceive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.AddActiveReceive(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns a string, not a number, even though the name ends in Id.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleWingsId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetRoleWingsId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// The single argument is read as a string, so Lua code must pass a string value; a plain
	/// number in slot 1 is not accepted by CheckString here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetRoleMountLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			EntityToLuaTools.SetRoleMountLevel(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a number, two booleans and a Lua function, and returns an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClonePlayerOutLine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			// CheckLuaFunction wraps the function in slot 4 as a LuaFunction object. The wrapper
			// never disposes it, so it stays usable for the callee to call back into Lua after
			// this callback has returned.
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			
			int o = EntityToLuaTools.ClonePlayerOutLine(arg0, arg1, arg2, arg3);
			// The int produced by the clone call is pushed as the single result.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes seven arguments in fixed positions: int, int array, int array, string, string, Lua
	/// function, boolean. All seven must be present.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayerShowByData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// Slots 2 and 3 are each converted from a Lua array of numbers into a separate int[],
			// element by element.
			int[] arg1 = LuaInterface.ToLua.CheckNumberArray<System.Int32>(L, 2);
			int[] arg2 = LuaInterface.ToLua.CheckNumberArray<System.Int32>(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			string arg4 = LuaInterface.ToLua.CheckString(L, 5);
			// Slot 6 must be a function; the LuaFunction is passed on undisposed like the one in
			// ClonePlayerOutLine.
			LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.CheckLuaFunction(L, 6);
			bool arg6 = LuaInterface.LuaDLL.luaL_checkboolean(L, 7);
			
			int o = EntityToLuaTools.GetPlayerShowByData(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Extends GetPlayerShowByData: the first seven slots have the same types and order, followed
	/// by an int in slot 8 and a boolean in slot 9, for nine required arguments in total.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayerShowByDataMagic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 9);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int[] arg1 = LuaInterface.ToLua.CheckNumberArray<System.Int32>(L, 2);
			int[] arg2 = LuaInterface.ToLua.CheckNumberArray<System.Int32>(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			string arg4 = LuaInterface.ToLua.CheckString(L, 5);
			LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.CheckLuaFunction(L, 6);
			bool arg6 = LuaInterface.LuaDLL.luaL_checkboolean(L, 7);
			int arg7 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
			bool arg8 = LuaInterface.LuaDLL.luaL_checkboolean(L, 9);
			
			// All nine converted values are forwarded in order and the int result pushed back.
			int o = EntityToLuaTools.GetPlayerShowByDataMagic(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int. ClonePlayerOutLine, CloneRoleOutLine and the two GetPlayerShowByData
	/// callbacks hand ints back to Lua, and this accepts an int back; the wrapper itself does not
	/// check that the value came from them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReturnClone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.ReturnClone(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes no arguments and returns nothing; the call is made only for its effect inside
	/// EntityToLuaTools.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RoleAddTransforActivity(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.RoleAddTransforActivity();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same no-argument, no-result shape as RoleAddTransforActivity.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RoleTransSuccess(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.RoleTransSuccess();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// No arguments in and none out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RoleStopMove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.RoleStopMove();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Like ClonePlayerOutLine without the leading int: two booleans and a Lua function, returning
	/// an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloneRoleOutLine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			
			int o = EntityToLuaTools.CloneRoleOutLine(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one boolean, and only a real Lua boolean passes the check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPlayerInputEnable(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EntityToLuaTools.SetPlayerInputEnable(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one boolean, the same shape as SetPlayerInputEnable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToggleRoleAI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EntityToLuaTools.ToggleRoleAI(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetRoleName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleProfession(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleProfession();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter paired with SetRoleCurrentTitiel below, both using an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleCurrentTitiel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleCurrentTitiel();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Setter half of the current title pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetRoleCurrentTitiel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.SetRoleCurrentTitiel(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an array of Tower.TitleData as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTitiels(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			Tower.TitleData[] o = EntityToLuaTools.GetTitiels();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same array return shape as GetTitiels but from a separate EntityToLuaTools method, so the
	/// two lists come from different calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetInactiveTitiels(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			Tower.TitleData[] o = EntityToLuaTools.GetInactiveTitiels();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns the id as a string; GetRoleEntityID further down returns an int instead, so the two
	/// are not interchangeable in Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetRoleId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleLineId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleLineId();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an array of strings as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSkillList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string[] o = EntityToLuaTools.GetSkillList();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSkillMinLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetSkillMinLevel();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an array of Vector3 values as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetWayPoints(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			UnityEngine.Vector3[] o = EntityToLuaTools.GetWayPoints();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns a single Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRolePosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			UnityEngine.Vector3 o = EntityToLuaTools.GetRolePosition();
			// Push converts the Vector3 struct into ToLua's Lua-side vector value, so Lua receives
			// the three coordinates rather than a reference to C# state.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRolePKMode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRolePKMode();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns the int form of an id; compare GetRoleId, which returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleEntityID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleEntityID();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns a Tower.CEventDispatcher.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleEventDispatcher(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			Tower.CEventDispatcher o = EntityToLuaTools.GetRoleEventDispatcher();
			// PushObject gives Lua userdata that refers to the returned dispatcher object, so Lua
			// code works with that object rather than with a snapshot of its fields.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Setter for a single int; RoleGetMagicId below reads one back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RoleSetMagicId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.RoleSetMagicId(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter half of the role magic id pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RoleGetMagicId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.RoleGetMagicId();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two ints in order; the first goes as the first argument and the second as the second
	/// argument of EntitySetMagicId.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EntitySetMagicId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.EntitySetMagicId(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and leaves nothing on the stack, so a Lua caller always receives no
	/// values from this call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityNpcOrMonster(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.GetEntityNpcOrMonster();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Int-keyed form of GetRoleEventDispatcher; the result is pushed as an object reference in the
	/// same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityEventDispatcher(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			Tower.CEventDispatcher o = EntityToLuaTools.GetEntityEventDispatcher(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayeVipLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetPlayeVipLevel(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two ints in order; this setter and GetPlayeVipLevel use the same first argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPlayeVipLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.SetPlayeVipLevel(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns a float, widened to a Lua number on the push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityMaxHp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			float o = EntityToLuaTools.GetEntityMaxHp(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as GetEntityMaxHp: one int in, one float out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityCurrentHp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			float o = EntityToLuaTools.GetEntityCurrentHp(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityIsBe(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			bool o = EntityToLuaTools.GetEntityIsBe(arg0);
			// lua_pushboolean turns the C# bool into a Lua true or false.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Int-keyed form of GetRolePosition; the Vector3 is converted the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityPos(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			UnityEngine.Vector3 o = EntityToLuaTools.GetEntityPos(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityProfession(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetEntityProfession(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetEntityLevel(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityGoodEvilState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetEntityGoodEvilState(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes one int and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityNickName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			string o = EntityToLuaTools.GetEntityNickName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Converts an int into a string; GetPlayerEntityId below takes a string and gives an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayerRoleId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			string o = EntityToLuaTools.GetPlayerRoleId(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes a string and returns an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlayerEntityId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			int o = EntityToLuaTools.GetPlayerEntityId(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns an int array as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVisitEntityId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int[] o = EntityToLuaTools.GetVisitEntityId();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleLevel();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// The result is a float, pushed as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleTransferLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			float o = EntityToLuaTools.GetRoleTransferLevel();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Int-keyed form of GetRoleTransferLevel, also returning a float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityTransferLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			float o = EntityToLuaTools.GetEntityTransferLevel(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMoney(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetMoney();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as GetMoney: no arguments, one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetBindMoney(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetBindMoney();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as GetMoney and GetBindMoney.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetGold(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetGold();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// The result is a long, unlike the int getters around it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleCamp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			long o = EntityToLuaTools.GetRoleCamp();
			// The long is passed to lua_pushnumber, which takes a double, so Lua receives it as a
			// floating-point number rather than through lua_pushinteger.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMapID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetMapID();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes five arguments in this order: two ints, then three strings; all five are required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PropsShow(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			string arg4 = LuaInterface.ToLua.CheckString(L, 5);
			EntityToLuaTools.PropsShow(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RolePosSend(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			EntityToLuaTools.RolePosSend(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// A string in slot 1 and an int in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RolePosChatSend(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.RolePosChatSend(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendWorldChat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			EntityToLuaTools.SendWorldChat(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string and returns a boolean, pushed as Lua true or false.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HasBlockWords(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			bool o = EntityToLuaTools.HasBlockWords(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateItemInstanceID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.CreateItemInstanceID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// No arguments and no results; InitGameManagerInCS and UninitGameManagerInCS below share this
	/// shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitGameManagerInCS(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.InitGameManagerInCS();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// No arguments and no results, mirroring InitGameManagerInCS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UninitGameManagerInCS(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.UninitGameManagerInCS();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowJoystick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EntityToLuaTools.ShowJoystick(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int and returns an int array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetBuffList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int[] o = EntityToLuaTools.GetBuffList(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes two ints in order and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetBuffTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			
			int o = EntityToLuaTools.GetBuffTime(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a string and returns a string; the wrapper does no parsing of its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateDelta(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			string o = EntityToLuaTools.CalculateDelta(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two strings in order, one string back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateTimeFeature(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			
			string o = EntityToLuaTools.CalculateTimeFeature(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// One string in, one boolean out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateTimeOut(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			bool o = EntityToLuaTools.CalculateTimeOut(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// One string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateResidueTiem(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			string o = EntityToLuaTools.CalculateResidueTiem(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetServcieCurTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetServcieCurTime();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// One string in, one string out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPassTimeFromTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			string o = EntityToLuaTools.GetPassTimeFromTime(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two strings in order, one string back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TimeToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			
			string o = EntityToLuaTools.TimeToString(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Hands three int results back to Lua at once through C# out parameters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateRemainingTime(System.IntPtr L)
	{
		try
		{
			// Four stack values are required, but only slot 1 is read; slots 2 to 4 are the
			// positions ToLua reserves for the three out parameters, so a Lua caller passes three
			// placeholder values, such as nil, after the string.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// These locals need no initial value because passing them as out arguments guarantees
			// the callee assigns all three before returning.
			int arg1;
			int arg2;
			int arg3;
			EntityToLuaTools.CalculateRemainingTime(arg0, out arg1, out arg2, out arg3);
			// The three ints are pushed in parameter order, so in Lua local a, b, c =
			// EntityToLuaTools.CalculateRemainingTime(s, nil, nil, nil) gets them as a, b and c.
			LuaInterface.LuaDLL.lua_pushinteger(L, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg2);
			LuaInterface.LuaDLL.lua_pushinteger(L, arg3);
			// Returning 3 tells Lua all three pushed values are results.
			return 3;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Single-result companion to CalculateRemainingTime: one string in, one int out, and no
	/// placeholder arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CalculateRemainingTimeSecond(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			int o = EntityToLuaTools.CalculateRemainingTimeSecond(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetApplyListNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetApplyListNum();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an array of Tower.FriendBaseData as one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetOnLineList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			Tower.FriendBaseData[] o = EntityToLuaTools.GetOnLineList();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes three arguments in order: a Tower.FriendReqType value, a string and a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReqFriendService(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// As with the property enum above, CheckObject checks slot 1 against the FriendReqType
			// type and the cast unboxes it.
			Tower.FriendReqType arg0 = (Tower.FriendReqType)LuaInterface.ToLua.CheckObject(L, 1, typeof(Tower.FriendReqType));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			EntityToLuaTools.ReqFriendService(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsPrompt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			bool o = EntityToLuaTools.IsPrompt();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// An int then a string, and nothing returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnGuildNameChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			EntityToLuaTools.OnGuildNameChange(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two ints in order, nothing returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnGuildJobChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.OnGuildJobChange(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnRoleGuildJob(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.OnRoleGuildJob(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnRoleGuildName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			EntityToLuaTools.OnRoleGuildName(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// A string in slot 1 and an int in slot 2, the reverse of OnGuildNameChange's order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPlayerGuildId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			EntityToLuaTools.SetPlayerGuildId(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns the id as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleGuildId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetRoleGuildId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleGuildJob(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetRoleGuildJob();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes an int and a Vector3 and returns a Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RandomTargePos(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// ToVector3 converts slot 2 from ToLua's Lua-side vector into a UnityEngine.Vector3;
			// the count check above guarantees the slot exists.
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			
			UnityEngine.Vector3 o = EntityToLuaTools.RandomTargePos(arg0, arg1);
			// The resulting Vector3 is converted back into ToLua's vector form for Lua.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int, returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DisplayAddPlayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.DisplayAddPlayer(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int, mirroring DisplayAddPlayer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DisplayRemovePlayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			EntityToLuaTools.DisplayRemovePlayer(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one int and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEntityState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			int o = EntityToLuaTools.GetEntityState(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string that Lua code can decode itself; the wrapper does
	/// not parse it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetServiceJson(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetServiceJson();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as GetServiceJson: no arguments, one string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetNoticeJson(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetNoticeJson();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as GetServiceJson and GetNoticeJson.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetNameJson(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetNameJson();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEscortState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			bool o = EntityToLuaTools.GetEscortState();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Two strings in order, both required, nothing returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WWWDownload(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			EntityToLuaTools.WWWDownload(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns an int, while GetChannelType and GetAppId below return strings.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSDKType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			int o = EntityToLuaTools.GetSDKType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetChannelType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetChannelType();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAppId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetAppId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes an int and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetGuildId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			
			string o = EntityToLuaTools.GetGuildId(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string and returns an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetStringLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			int o = EntityToLuaTools.GetStringLength(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a string and returns a UnityEngine.Color.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ParseColorFromHexString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			
			UnityEngine.Color o = EntityToLuaTools.ParseColorFromHexString(arg0);
			// Push converts the Color struct into ToLua's Lua-side color value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// An int in slot 1 and a boolean in slot 2, returning a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ParseTimeSeconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			
			string o = EntityToLuaTools.ParseTimeSeconds(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowTopHead(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			EntityToLuaTools.ShowTopHead(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a GameObject and a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAnimationEnabled(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject requires slot 1 to hold a UnityEngine.Object of type GameObject;
			// another kind of object is rejected before the call is made.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			EntityToLuaTools.SetAnimationEnabled(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUniqueDeviceId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetUniqueDeviceId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Takes no arguments and returns a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetIosIDFA(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			
			string o = EntityToLuaTools.GetIosIDFA();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// No arguments in and none out.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenGoogleAds(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			EntityToLuaTools.OpenGoogleAds();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __tostring metamethod registered above. Unlike the other callbacks it has no try
	/// block and no argument count check: slot 1 is read as whatever object it holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// For a held object its ToString text is pushed; when ToObject yields null, nil is pushed
		// so Lua still gets exactly one value.
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// One value is always returned, either the string or nil.
		return 1;
	}
}
