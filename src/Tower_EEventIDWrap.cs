/*
 * Exposes the Tower.EEventID enum to Lua through ToLua, so scripts can name event IDs as fields of
 * an enum table instead of using raw numbers. Register builds that table. Between BeginEnum and
 * EndEnum it binds each listed key to a static getter callback, with no setter, and adds one
 * function, IntToEnum. When Lua reads a field, ToLua invokes the matching getter, which pushes
 * that enum member onto the Lua stack and reports one result. IntToEnum goes the other way and
 * turns a Lua number into an EEventID. The class keeps no fields or state; every callback works
 * only on the lua_State pointer it is handed.
 */
using System;
using UnityEngine;
using LuaInterface;

public class Tower_EEventIDWrap
{
	/// <summary>
	/// Receives the managed LuaState wrapper. The callbacks below receive the raw lua_State as an
	/// IntPtr instead. Both parameters are called L but are different types, so code copied between
	/// the two kinds of method will not compile unchanged.
	/// </summary>
	public static void Register(LuaState L)
    {
		// BeginEnum opens the registration scope for this enum type. The RegVar and RegFunction
		// calls that follow attach to that type's table until EndEnum closes it. Any new
		// registration must be placed between the two calls to belong to the enum table.
		L.BeginEnum(typeof(Tower.EEventID));
		// Each RegVar pairs a literal key with a getter and passes null where a setter would go,
		// so no write callback is registered for the name. The key is a plain string, not derived
		// from the enum. If an enum member is renamed, the compiler flags the getter that names
		// it, but the key Lua uses keeps its old spelling until this string is edited as well.
		L.RegVar("ApplicationPause_Event", get_ApplicationPause_Event, null);
		// Lua looks entries up by key, so these lines need not follow the enum's declaration order
		// or its numeric values. A new enum member only becomes readable by name from Lua after it
		// has both a line here and a matching getter. IntToEnum can still produce it from its
		// number without either.
		L.RegVar("LevelLoaded_Event", get_LevelLoaded_Event, null);
		L.RegVar("SwitchState_Event", get_SwitchState_Event, null);
		L.RegVar("ShowMapCamera_Event", get_ShowMapCamera_Event, null);
		L.RegVar("HideMapCamera_Event", get_HideMapCamera_Event, null);
		L.RegVar("RolePosChange_Event", get_RolePosChange_Event, null);
		L.RegVar("RoleEnterMap_Event", get_RoleEnterMap_Event, null);
		// This key is separate from the RoleLeaveMap key registered further down. Each one has its
		// own getter that pushes its own enum member, so Lua code has to use the exact spelling it
		// means.
		L.RegVar("RoleLeaveMap_Event", get_RoleLeaveMap_Event, null);
		L.RegVar("RoleTransferStart", get_RoleTransferStart, null);
		L.RegVar("RoleTransferOver", get_RoleTransferOver, null);
		L.RegVar("ChangeMap_Event", get_ChangeMap_Event, null);
		// This is a different key from InputMoveEvent further down. Lua keys are case- and
		// underscore-sensitive, so InputMove_Event and InputMoveEvent are two separate fields
		// bound to two separate getters.
		L.RegVar("InputMove_Event", get_InputMove_Event, null);
		L.RegVar("ChangeAction_Event", get_ChangeAction_Event, null);
		L.RegVar("LoadingEnd", get_LoadingEnd, null);
		L.RegVar("SplashEnd", get_SplashEnd, null);
		L.RegVar("OnServerListDownloaded", get_OnServerListDownloaded, null);
		L.RegVar("OnNoticeDownloaded", get_OnNoticeDownloaded, null);
		L.RegVar("RoleLevelUp", get_RoleLevelUp, null);
		L.RegVar("ChangeProperty_Event", get_ChangeProperty_Event, null);
		L.RegVar("ChangeHp_Event", get_ChangeHp_Event, null);
		L.RegVar("VipChange_Event", get_VipChange_Event, null);
		L.RegVar("TimeOut", get_TimeOut, null);
		L.RegVar("AddMark_Event", get_AddMark_Event, null);
		L.RegVar("RemoveMark_Event", get_RemoveMark_Event, null);
		L.RegVar("OnEntityShowModeChanged", get_OnEntityShowModeChanged, null);
		L.RegVar("EntityChangePos_Event", get_EntityChangePos_Event, null);
		L.RegVar("CameraChangePos_Event", get_CameraChangePos_Event, null);
		L.RegVar("ClickMove_Event", get_ClickMove_Event, null);
		L.RegVar("CameraShake_Event", get_CameraShake_Event, null);
		// WinOpened_Event and WinClosed_Event are bound separately from the OpenWnd and CloseWnd
		// keys registered later. Each getter names its own member, and nothing in this wrapper
		// ties these entries together.
		L.RegVar("WinOpened_Event", get_WinOpened_Event, null);
		L.RegVar("WinClosed_Event", get_WinClosed_Event, null);
		L.RegVar("EntityRemove_Event", get_EntityRemove_Event, null);
		L.RegVar("TogglePauseAllAI", get_TogglePauseAllAI, null);
		L.RegVar("InputSerialBegin", get_InputSerialBegin, null);
		L.RegVar("InputMoveEvent", get_InputMoveEvent, null);
		L.RegVar("InputAttackEvent", get_InputAttackEvent, null);
		L.RegVar("InputChangeDenfenderEvent", get_InputChangeDenfenderEvent, null);
		L.RegVar("InputMissionEvent", get_InputMissionEvent, null);
		L.RegVar("InputHangUpEvent", get_InputHangUpEvent, null);
		L.RegVar("GangWarHangUpEvent", get_GangWarHangUpEvent, null);
		L.RegVar("FindTarget", get_FindTarget, null);
		L.RegVar("InputCrossMapMoveEvent", get_InputCrossMapMoveEvent, null);
		L.RegVar("InputCrossMapMoveChangeEvent", get_InputCrossMapMoveChangeEvent, null);
		L.RegVar("InputGatherEvent", get_InputGatherEvent, null);
		L.RegVar("InputMiniMapTransfor", get_InputMiniMapTransfor, null);
		L.RegVar("TransforResult", get_TransforResult, null);
		L.RegVar("InputBeginGuide", get_InputBeginGuide, null);
		L.RegVar("EscortStop", get_EscortStop, null);
		L.RegVar("EscortStateChange", get_EscortStateChange, null);
		L.RegVar("ContinueEscort", get_ContinueEscort, null);
		L.RegVar("EscortingSpeedChange", get_EscortingSpeedChange, null);
		L.RegVar("EntityModelChange", get_EntityModelChange, null);
		L.RegVar("StopHangUp", get_StopHangUp, null);
		L.RegVar("AIList", get_AIList, null);
		L.RegVar("PlaySerial", get_PlaySerial, null);
		L.RegVar("SerialEnd", get_SerialEnd, null);
		L.RegVar("PhasesChange", get_PhasesChange, null);
		L.RegVar("AIListEnd", get_AIListEnd, null);
		L.RegVar("BeAttackedEvent", get_BeAttackedEvent, null);
		L.RegVar("FollowEscort", get_FollowEscort, null);
		L.RegVar("InputInterruptSkill", get_InputInterruptSkill, null);
		L.RegVar("UseSkillSuccess_Event", get_UseSkillSuccess_Event, null);
		L.RegVar("SkillChange_Event", get_SkillChange_Event, null);
		L.RegVar("SingleViewUpdate_Event", get_SingleViewUpdate_Event, null);
		L.RegVar("MountWingsUpDown", get_MountWingsUpDown, null);
		L.RegVar("MountWingsUpDownRole", get_MountWingsUpDownRole, null);
		L.RegVar("MountUpDown", get_MountUpDown, null);
		L.RegVar("ChangeGoodEvilState_Event", get_ChangeGoodEvilState_Event, null);
		L.RegVar("ChangeAttackPunishment_Event", get_ChangeAttackPunishment_Event, null);
		L.RegVar("ChangeRelationships_Event", get_ChangeRelationships_Event, null);
		L.RegVar("CloseLoginWnd_Event", get_CloseLoginWnd_Event, null);
		L.RegVar("CloseCharacterEvent", get_CloseCharacterEvent, null);
		L.RegVar("OpenCharacterWnd_Event", get_OpenCharacterWnd_Event, null);
		L.RegVar("OnClickRevival_Event", get_OnClickRevival_Event, null);
		L.RegVar("PackageItemChange_Event", get_PackageItemChange_Event, null);
		L.RegVar("PackageItemClick_Event", get_PackageItemClick_Event, null);
		L.RegVar("PackageCurrencyChanged", get_PackageCurrencyChanged, null);
		L.RegVar("PackageUseItemCD", get_PackageUseItemCD, null);
		L.RegVar("PackageOpenTime", get_PackageOpenTime, null);
		L.RegVar("SmeltReqResult", get_SmeltReqResult, null);
		L.RegVar("ResStrengthen", get_ResStrengthen, null);
		L.RegVar("ResRefine", get_ResRefine, null);
		L.RegVar("EntitySelect_Event", get_EntitySelect_Event, null);
		L.RegVar("EntityTopHead_Event", get_EntityTopHead_Event, null);
		L.RegVar("EntityDead_Event", get_EntityDead_Event, null);
		L.RegVar("ChangeBoxText", get_ChangeBoxText, null);
		L.RegVar("AddBuff_Event", get_AddBuff_Event, null);
		L.RegVar("RemoveBuff_Event", get_RemoveBuff_Event, null);
		L.RegVar("BuffEventChange_Event", get_BuffEventChange_Event, null);
		// RoleUseSkill and the later PlayerUseSkill are distinct keys. Likewise RoleDie here is
		// not the EntityDead_Event entry a few lines up; each line binds exactly one member.
		L.RegVar("RoleUseSkill", get_RoleUseSkill, null);
		L.RegVar("RoleDie", get_RoleDie, null);
		L.RegVar("MountPackage", get_MountPackage, null);
		L.RegVar("ChangeTeamInfo", get_ChangeTeamInfo, null);
		L.RegVar("InputUp", get_InputUp, null);
		L.RegVar("RoleQuitTeam", get_RoleQuitTeam, null);
		L.RegVar("ApplyTeamList", get_ApplyTeamList, null);
		L.RegVar("UpdateMapTeam", get_UpdateMapTeam, null);
		L.RegVar("BeInvite", get_BeInvite, null);
		L.RegVar("ShowInviteTeamTiny", get_ShowInviteTeamTiny, null);
		L.RegVar("UpdateTeamHp", get_UpdateTeamHp, null);
		L.RegVar("ShowRedPoint", get_ShowRedPoint, null);
		L.RegVar("ResolveResult", get_ResolveResult, null);
		L.RegVar("CompoundResult", get_CompoundResult, null);
		L.RegVar("PetActive", get_PetActive, null);
		L.RegVar("PetStateChange", get_PetStateChange, null);
		L.RegVar("PetLevelChange", get_PetLevelChange, null);
		L.RegVar("PetChangeName", get_PetChangeName, null);
		L.RegVar("HangUpToggleEvent", get_HangUpToggleEvent, null);
		L.RegVar("FindPathList", get_FindPathList, null);
		L.RegVar("NewTaskAccept", get_NewTaskAccept, null);
		L.RegVar("TaskInfoChange", get_TaskInfoChange, null);
		L.RegVar("TaskComplete", get_TaskComplete, null);
		L.RegVar("RemoveEntity", get_RemoveEntity, null);
		L.RegVar("RemoveMonsterHangPoint", get_RemoveMonsterHangPoint, null);
		L.RegVar("CreateHangingPoint", get_CreateHangingPoint, null);
		L.RegVar("RoleHangPointStateChange", get_RoleHangPointStateChange, null);
		L.RegVar("CreatePetHangingPoint", get_CreatePetHangingPoint, null);
		L.RegVar("CloseWnd", get_CloseWnd, null);
		L.RegVar("OpenWnd", get_OpenWnd, null);
		L.RegVar("OpenNpcDialogue", get_OpenNpcDialogue, null);
		L.RegVar("BossOwnerChange", get_BossOwnerChange, null);
		L.RegVar("AddBossOwner", get_AddBossOwner, null);
		L.RegVar("RemoveBossOwner", get_RemoveBossOwner, null);
		L.RegVar("RoleRevival", get_RoleRevival, null);
		L.RegVar("ChatMsgReceive", get_ChatMsgReceive, null);
		L.RegVar("ChatMsgEvent", get_ChatMsgEvent, null);
		L.RegVar("OpenProps", get_OpenProps, null);
		L.RegVar("OpenMarquee", get_OpenMarquee, null);
		L.RegVar("RemoveMsgEvent", get_RemoveMsgEvent, null);
		L.RegVar("PrivateChatMsgReceive", get_PrivateChatMsgReceive, null);
		L.RegVar("PlayVoice", get_PlayVoice, null);
		L.RegVar("RemoveCollection", get_RemoveCollection, null);
		L.RegVar("StartCollection", get_StartCollection, null);
		L.RegVar("CollectionLeave", get_CollectionLeave, null);
		L.RegVar("CollectionNear", get_CollectionNear, null);
		L.RegVar("PlayerEquipChangeEvent", get_PlayerEquipChangeEvent, null);
		L.RegVar("RoleLuaInitInstanceOver", get_RoleLuaInitInstanceOver, null);
		L.RegVar("PlayerUseSkill", get_PlayerUseSkill, null);
		L.RegVar("PlayerInputSelect", get_PlayerInputSelect, null);
		L.RegVar("MonsterSelect", get_MonsterSelect, null);
		L.RegVar("AddPlayer", get_AddPlayer, null);
		L.RegVar("RemovePlayer", get_RemovePlayer, null);
		L.RegVar("RoleLeaveMap", get_RoleLeaveMap, null);
		L.RegVar("PlayerInputSelectEntity", get_PlayerInputSelectEntity, null);
		L.RegVar("EntityLeaveMapEvent", get_EntityLeaveMapEvent, null);
		L.RegVar("IKillPlayer", get_IKillPlayer, null);
		L.RegVar("UpdateFriendRecommended", get_UpdateFriendRecommended, null);
		L.RegVar("UpdateFriendData", get_UpdateFriendData, null);
		L.RegVar("UpdateChat", get_UpdateChat, null);
		L.RegVar("AddFriend", get_AddFriend, null);
		L.RegVar("RemoveFriend", get_RemoveFriend, null);
		L.RegVar("RemoveStranger", get_RemoveStranger, null);
		L.RegVar("FriendTips", get_FriendTips, null);
		L.RegVar("FriendPrompt", get_FriendPrompt, null);
		L.RegVar("UpdateEnemyRelationship", get_UpdateEnemyRelationship, null);
		L.RegVar("GuildName", get_GuildName, null);
		L.RegVar("GuildJob", get_GuildJob, null);
		L.RegVar("UpdateTitle", get_UpdateTitle, null);
		L.RegVar("ObtainTitle", get_ObtainTitle, null);
		L.RegVar("GangWarFlagChange", get_GangWarFlagChange, null);
		L.RegVar("GangWarToggleEvent", get_GangWarToggleEvent, null);
		L.RegVar("StopGangWarAI", get_StopGangWarAI, null);
		L.RegVar("ExpToCultivation", get_ExpToCultivation, null);
		L.RegVar("OnXingNengClose", get_OnXingNengClose, null);
		L.RegVar("UpdateBubblePointWnd", get_UpdateBubblePointWnd, null);
		// Logout, LogoutSuccess, LogoutFailed and SDKLogout are four independent keys. Lua code
		// listening for one of them gets nothing from this wrapper when a different one is pushed
		// elsewhere.
		L.RegVar("Logout", get_Logout, null);
		L.RegVar("LoginWndOpen_Event", get_LoginWndOpen_Event, null);
		L.RegVar("InitSuccess", get_InitSuccess, null);
		L.RegVar("InitFailed", get_InitFailed, null);
		L.RegVar("LoginSuccess", get_LoginSuccess, null);
		L.RegVar("LoginFailed", get_LoginFailed, null);
		L.RegVar("LogoutFailed", get_LogoutFailed, null);
		L.RegVar("LogoutSuccess", get_LogoutSuccess, null);
		L.RegVar("LoginHistory", get_LoginHistory, null);
		L.RegVar("PaySuccess", get_PaySuccess, null);
		L.RegVar("PayFailed", get_PayFailed, null);
		L.RegVar("PayCancel", get_PayCancel, null);
		L.RegVar("ExitSuccess", get_ExitSuccess, null);
		L.RegVar("ExitFailed", get_ExitFailed, null);
		L.RegVar("SDKLogin", get_SDKLogin, null);
		L.RegVar("SDKLogout", get_SDKLogout, null);
		L.RegVar("SDKPay", get_SDKPay, null);
		L.RegVar("SDKExit", get_SDKExit, null);
		// Upper-case keys are registered verbatim, like all the others. ASYNC_ASTAR_RESULT and the
		// AStarResult key two lines below are different strings bound to different getters.
		L.RegVar("ASYNC_ASTAR_RESULT", get_ASYNC_ASTAR_RESULT, null);
		L.RegVar("ASYNC_CHANGE_OBSTRACLE", get_ASYNC_CHANGE_OBSTRACLE, null);
		L.RegVar("AStarResult", get_AStarResult, null);
		L.RegVar("MiniMapAddEntity", get_MiniMapAddEntity, null);
		L.RegVar("MiniMapRemoveEntity", get_MiniMapRemoveEntity, null);
		L.RegVar("SceneChatMsg", get_SceneChatMsg, null);
		L.RegVar("YoumeDownLoadComplete", get_YoumeDownLoadComplete, null);
		L.RegVar("YoumeOnEvent", get_YoumeOnEvent, null);
		L.RegVar("YoumeOnRequestRestApi", get_YoumeOnRequestRestApi, null);
		L.RegVar("YoumeOnMemberChange", get_YoumeOnMemberChange, null);
		L.RegVar("SpriteLoadComplete", get_SpriteLoadComplete, null);
		L.RegVar("ConversionMsg", get_ConversionMsg, null);
		L.RegVar("RefreshChannelActiveState", get_RefreshChannelActiveState, null);
		// IntToEnum is registered with RegFunction rather than RegVar. Lua therefore calls it as a
		// function on the enum table, passing a number, instead of reading it as a field.
		L.RegFunction("IntToEnum", IntToEnum);
		// EndEnum closes the scope opened by BeginEnum. Anything registered after this call does
		// not become part of the enum table.
		L.EndEnum();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback. ToLua can then hand it to the
	/// Lua runtime on ahead-of-time compiled platforms such as IL2CPP, where a plain delegate to
	/// managed code cannot be called from native code. The other getters and IntToEnum carry the
	/// same attribute for the same reason, and a new getter needs it too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplicationPause_Event(IntPtr L)
	{
		// The value is pushed onto the stack of whichever lua_State pointer arrives. Nothing is
		// read or popped first, so values already on the stack are left as they are.
		ToLua.Push(L, Tower.EEventID.ApplicationPause_Event);
		// A LuaCSFunction returns how many values it left on top of the stack for Lua to take as
		// results. There was one Push, so the count is 1. Returning 0 would hand Lua no value, and
		// a larger count would also expose stack slots below the pushed value.
		return 1;
	}

	/// <summary>
	/// The signature has to stay int (IntPtr), because RegVar receives this method where a
	/// LuaCSFunction is expected. Changing the parameter or return type breaks the conversion in
	/// Register at compile time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelLoaded_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LevelLoaded_Event);
		return 1;
	}

	/// <summary>
	/// The getters have default private access. Code outside this class reaches them only through
	/// the delegates Register hands to ToLua, so a getter can be renamed freely as long as its
	/// RegVar line is updated with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SwitchState_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SwitchState_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowMapCamera_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ShowMapCamera_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideMapCamera_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.HideMapCamera_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RolePosChange_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RolePosChange_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleEnterMap_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleEnterMap_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleLeaveMap_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleLeaveMap_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleTransferStart(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleTransferStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleTransferOver(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleTransferOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeMap_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeMap_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputMove_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputMove_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeAction_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeAction_Event);
		return 1;
	}

	/// <summary>
	/// Keys with and without an _Event suffix are bound in exactly the same way. The suffix is only
	/// part of the literal key and the member name, and has no effect on how the value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadingEnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LoadingEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SplashEnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SplashEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnServerListDownloaded(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OnServerListDownloaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnNoticeDownloaded(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OnNoticeDownloaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleLevelUp(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleLevelUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeProperty_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeProperty_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeHp_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeHp_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipChange_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.VipChange_Event);
		return 1;
	}

	/// <summary>
	/// The getter takes no input from Lua. It cannot fail on bad arguments, and it raises no Lua
	/// error of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeOut(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.TimeOut);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddMark_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AddMark_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveMark_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveMark_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnEntityShowModeChanged(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OnEntityShowModeChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityChangePos_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityChangePos_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraChangePos_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CameraChangePos_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickMove_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ClickMove_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraShake_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CameraShake_Event);
		return 1;
	}

	/// <summary>
	/// To expose a new enum member, copy one of these blocks: keep the attribute, the IntPtr
	/// parameter and the return of 1, and change only the method name and the member pushed. Then
	/// add a RegVar line in Register with the key Lua should use and this new getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WinOpened_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.WinOpened_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WinClosed_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.WinClosed_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityRemove_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityRemove_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TogglePauseAllAI(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.TogglePauseAllAI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputSerialBegin(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputSerialBegin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputMoveEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputMoveEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputAttackEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputAttackEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputChangeDenfenderEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputChangeDenfenderEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputMissionEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputMissionEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputHangUpEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputHangUpEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GangWarHangUpEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.GangWarHangUpEvent);
		return 1;
	}

	/// <summary>
	/// The getter names the enum member, not a number. If the member's numeric value changes in the
	/// enum, the getter pushes the new value without any edit here, and the Lua key stays the same.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FindTarget(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.FindTarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputCrossMapMoveEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputCrossMapMoveEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputCrossMapMoveChangeEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputCrossMapMoveChangeEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputGatherEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputGatherEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputMiniMapTransfor(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputMiniMapTransfor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TransforResult(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.TransforResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputBeginGuide(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputBeginGuide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EscortStop(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EscortStop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EscortStateChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EscortStateChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContinueEscort(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ContinueEscort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EscortingSpeedChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EscortingSpeedChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityModelChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityModelChange);
		return 1;
	}

	/// <summary>
	/// If a member is deleted from the enum, its getter stops compiling. Both the getter and its
	/// RegVar line must then be removed together, because Register refers to the getter by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopHangUp(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.StopHangUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AIList(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AIList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlaySerial(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlaySerial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SerialEnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SerialEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PhasesChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PhasesChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AIListEnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AIListEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeAttackedEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.BeAttackedEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FollowEscort(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.FollowEscort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputInterruptSkill(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputInterruptSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSkillSuccess_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UseSkillSuccess_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillChange_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SkillChange_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SingleViewUpdate_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SingleViewUpdate_Event);
		return 1;
	}

	/// <summary>
	/// MountWingsUpDown and MountWingsUpDownRole below are two separate getters for two separate
	/// members. The longer key is not derived from the shorter one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MountWingsUpDown(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MountWingsUpDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MountWingsUpDownRole(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MountWingsUpDownRole);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MountUpDown(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MountUpDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeGoodEvilState_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeGoodEvilState_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeAttackPunishment_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeAttackPunishment_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeRelationships_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeRelationships_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseLoginWnd_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CloseLoginWnd_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseCharacterEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CloseCharacterEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenCharacterWnd_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OpenCharacterWnd_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnClickRevival_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OnClickRevival_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackageItemChange_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PackageItemChange_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackageItemClick_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PackageItemClick_Event);
		return 1;
	}

	/// <summary>
	/// This getter and IntToEnum agree. Whatever number the enum assigns to PackageCurrencyChanged,
	/// passing that number to IntToEnum pushes the same member this getter pushes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackageCurrencyChanged(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PackageCurrencyChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackageUseItemCD(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PackageUseItemCD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackageOpenTime(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PackageOpenTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SmeltReqResult(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SmeltReqResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResStrengthen(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ResStrengthen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResRefine(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ResRefine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntitySelect_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntitySelect_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityTopHead_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityTopHead_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityDead_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityDead_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeBoxText(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeBoxText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddBuff_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AddBuff_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveBuff_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveBuff_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffEventChange_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.BuffEventChange_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleUseSkill(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleUseSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleDie(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MountPackage(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MountPackage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeTeamInfo(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChangeTeamInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InputUp(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InputUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleQuitTeam(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleQuitTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ApplyTeamList(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ApplyTeamList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateMapTeam(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateMapTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeInvite(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.BeInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowInviteTeamTiny(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ShowInviteTeamTiny);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateTeamHp(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateTeamHp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowRedPoint(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ShowRedPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResolveResult(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ResolveResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompoundResult(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CompoundResult);
		return 1;
	}

	/// <summary>
	/// Each getter pushes a compile-time constant. Reading the field from Lua therefore says
	/// nothing about game state, such as whether this event has happened; it only yields the ID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetActive(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PetActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetStateChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PetStateChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetLevelChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PetLevelChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetChangeName(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PetChangeName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HangUpToggleEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.HangUpToggleEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FindPathList(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.FindPathList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewTaskAccept(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.NewTaskAccept);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskInfoChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.TaskInfoChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TaskComplete(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.TaskComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveEntity(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveEntity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveMonsterHangPoint(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveMonsterHangPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CreateHangingPoint(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CreateHangingPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleHangPointStateChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleHangPointStateChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CreatePetHangingPoint(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CreatePetHangingPoint);
		return 1;
	}

	/// <summary>
	/// CloseWnd and OpenWnd push their own members, which are separate from WinClosed_Event and
	/// WinOpened_Event. Lua code must use the key whose member the sending side actually uses.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseWnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CloseWnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenWnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OpenWnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenNpcDialogue(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OpenNpcDialogue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BossOwnerChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.BossOwnerChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddBossOwner(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AddBossOwner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveBossOwner(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveBossOwner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleRevival(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleRevival);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChatMsgReceive(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChatMsgReceive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChatMsgEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ChatMsgEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenProps(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OpenProps);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenMarquee(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OpenMarquee);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveMsgEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveMsgEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PrivateChatMsgReceive(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PrivateChatMsgReceive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayVoice(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlayVoice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveCollection(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveCollection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartCollection(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.StartCollection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CollectionLeave(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CollectionLeave);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CollectionNear(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.CollectionNear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerEquipChangeEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlayerEquipChangeEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleLuaInitInstanceOver(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleLuaInitInstanceOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerUseSkill(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlayerUseSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerInputSelect(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlayerInputSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterSelect(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MonsterSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddPlayer(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AddPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemovePlayer(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemovePlayer);
		return 1;
	}

	/// <summary>
	/// This is the second leave-map key, distinct from RoleLeaveMap_Event near the top of the
	/// class. Its getter pushes the RoleLeaveMap member, not the _Event one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleLeaveMap(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RoleLeaveMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerInputSelectEntity(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PlayerInputSelectEntity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntityLeaveMapEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.EntityLeaveMapEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IKillPlayer(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.IKillPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateFriendRecommended(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateFriendRecommended);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateFriendData(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateFriendData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateChat(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddFriend(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AddFriend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveFriend(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveFriend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveStranger(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RemoveStranger);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FriendTips(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.FriendTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FriendPrompt(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.FriendPrompt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateEnemyRelationship(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateEnemyRelationship);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildName(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.GuildName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildJob(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.GuildJob);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateTitle(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObtainTitle(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ObtainTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GangWarFlagChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.GangWarFlagChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GangWarToggleEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.GangWarToggleEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopGangWarAI(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.StopGangWarAI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExpToCultivation(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ExpToCultivation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnXingNengClose(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.OnXingNengClose);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateBubblePointWnd(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.UpdateBubblePointWnd);
		return 1;
	}

	/// <summary>
	/// Logout is pushed as its own member. The Login and Logout success and failure keys below, and
	/// the SDK-prefixed keys after them, each get a separate getter and a separate value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Logout(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.Logout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginWndOpen_Event(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LoginWndOpen_Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitSuccess(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InitSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitFailed(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.InitFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginSuccess(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LoginSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginFailed(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LoginFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogoutFailed(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LogoutFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogoutSuccess(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LogoutSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginHistory(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.LoginHistory);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PaySuccess(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PaySuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PayFailed(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PayFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PayCancel(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.PayCancel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExitSuccess(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ExitSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExitFailed(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ExitFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKLogin(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SDKLogin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKLogout(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SDKLogout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKPay(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SDKPay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKExit(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SDKExit);
		return 1;
	}

	/// <summary>
	/// The member name keeps its upper-case spelling in both the key and the pushed member. Lua
	/// code must match it exactly, because Lua table keys are case-sensitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ASYNC_ASTAR_RESULT(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ASYNC_ASTAR_RESULT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ASYNC_CHANGE_OBSTRACLE(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ASYNC_CHANGE_OBSTRACLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AStarResult(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.AStarResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapAddEntity(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MiniMapAddEntity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapRemoveEntity(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.MiniMapRemoveEntity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneChatMsg(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SceneChatMsg);
		return 1;
	}

	/// <summary>
	/// The getter works the same regardless of the member's name or prefix. Binding depends only on
	/// the key string in Register and the member named in the Push call here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YoumeDownLoadComplete(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.YoumeDownLoadComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YoumeOnEvent(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.YoumeOnEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YoumeOnRequestRestApi(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.YoumeOnRequestRestApi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YoumeOnMemberChange(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.YoumeOnMemberChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpriteLoadComplete(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.SpriteLoadComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConversionMsg(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.ConversionMsg);
		return 1;
	}

	/// <summary>
	/// A getter's position within the class has no effect. Only the matching RegVar line in
	/// Register decides whether Lua can reach it, so a getter left unregistered is never called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshChannelActiveState(IntPtr L)
	{
		ToLua.Push(L, Tower.EEventID.RefreshChannelActiveState);
		return 1;
	}

	/// <summary>
	/// Converts a number held in Lua back into an EEventID value, the reverse of the getters. It is
	/// useful when Lua has only the numeric ID, for example 5, and needs the enum value itself to
	/// pass on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber reads the first argument as a double, and any further arguments are
		// ignored. A numeric string such as "7" converts to 7, while a value Lua cannot convert,
		// such as nil or a table, gives 0. The int cast truncates toward zero, so 12.9 becomes 12
		// and -0.5 becomes 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# cast to an enum accepts any int. A number with no named member, for example 5000,
		// still produces an EEventID that holds 5000, and no member name is attached to it.
		Tower.EEventID o = (Tower.EEventID)arg0;
		// The value is pushed through the same enum-typed Push call the getters use. A number that
		// matches a member therefore comes back in the same form as reading that member's field.
		ToLua.Push(L, o);
		// There is exactly one result, the converted value, left on top of the stack. The original
		// argument stays below it and is not returned, because only the top slot is counted.
		return 1;
	}
}
