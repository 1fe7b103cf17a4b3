using LuaInterface;

/// <summary>
/// Registers every generated Wrap with a Lua state. Types in the global namespace go into the global
/// table; Tower types go into the "Tower" table, and the nested types of Tower.CDefender and
/// Tower.StaticParam into tables of those names inside it, so scripts reach them as
/// Tower.StaticParam.CLoginParam. Must run before any script that uses these names.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		AddFriendsWndWrap.Register(L);
		ApplyListWndWrap.Register(L);
		CAIListParamWrap.Register(L);
		ChatWndWrap.Register(L);
		CollectionHangPointWrap.Register(L);
		DotweenLuaWrap.Register(L);
		EntityToLuaToolsWrap.Register(L);
		LuaLanguageWrap.Register(L);
		MessageHandleWrap.Register(L);
		NetworkManagerWrap.Register(L);
		StartUpLuaBridgeWrap.Register(L);
		WindowGroupWrap.Register(L);
		WindowManagerWrap.Register(L);
		YoumeIMToLuaToolsWrap.Register(L);
		YoumeTalkServiceWrap.Register(L);
		ZUIButtonWrap.Register(L);
		ZUICheckBoxGroupWrap.Register(L);
		ZUICheckBoxWrap.Register(L);
		ZUIDragDirectionWrap.Register(L);
		ZUIDragWrap.Register(L);
		ZUIDropWrap.Register(L);
		ZUIDropdownWrap.Register(L);
		ZUIHVDragWrap.Register(L);
		ZUILayerWrap.Register(L);
		ZUIListCellViewWrap.Register(L);
		ZUIProgressBarWrap.Register(L);
		ZUIRawImageWrap.Register(L);
		ZUIRichTextWrap.Register(L);
		ZUIScrollBarWrap.Register(L);
		ZUIScrollRectWrap.Register(L);
		ZUIScrollTextWrap.Register(L);
		ZUISliderWrap.Register(L);
		ZUITableTitleWrap.Register(L);
		ZUITableWrap.Register(L);
		ZUITextWrap.Register(L);
		ZUIToggleGroupWrap.Register(L);
		ZUIToggleWrap.Register(L);
		ZUITweenColorWrap.Register(L);
		ZUITweenRotationWrap.Register(L);
		ZUITweenScaleWrap.Register(L);
		ZUIWordsTyperWrap.Register(L);
		ZUIEventTypeWrap.Register(L);
		ZUIToolsWrap.Register(L);
		ZUITweenWrap.Register(L);
		ZUITweenJointWrap.Register(L);
		ZUITweenPositionWrap.Register(L);
		ZUITweenQueueWrap.Register(L);
		L.BeginModule("Tower");
		Tower_CAIAttackMoveParamWrap.Register(L);
		Tower_CEventDispatcherWrap.Register(L);
		Tower_CNewAIParamWrap.Register(L);
		Tower_CExpAndGoldTipsWrap.Register(L);
		Tower_CGameSettingWrap.Register(L);
		Tower_EEventIDWrap.Register(L);
		Tower_FriendBaseDataWrap.Register(L);
		Tower_FriendReqTypeWrap.Register(L);
		Tower_GlobalWrap.Register(L);
		Tower_IntParamWrap.Register(L);
		Tower_LuaParamWrap.Register(L);
		Tower_TitleDataWrap.Register(L);
		L.BeginModule("CDefender");
		Tower_CDefender_EPropertyTypeWrap.Register(L);
		L.EndModule();
		L.BeginModule("StaticParam");
		Tower_StaticParam_CBuffEventParamWrap.Register(L);
		Tower_StaticParam_CChangeHpParamWrap.Register(L);
		Tower_StaticParam_CCreateHangingPointEventParamWrap.Register(L);
		Tower_StaticParam_CDeadEventParamWrap.Register(L);
		Tower_StaticParam_CEntitySelectParamWrap.Register(L);
		Tower_StaticParam_CGoodEventParamWrap.Register(L);
		Tower_StaticParam_CLoginHistoryParamWrap.Register(L);
		Tower_StaticParam_CLoginParamWrap.Register(L);
		Tower_StaticParam_CMiniMapParamWrap.Register(L);
		Tower_StaticParam_CMonsterSelectParamWrap.Register(L);
		Tower_StaticParam_CMountWingsUpDownEventParamWrap.Register(L);
		Tower_StaticParam_LogoutParamWrap.Register(L);
		Tower_StaticParam_MountWingsUpDownRoleParamWrap.Register(L);
		Tower_StaticParam_ObtainTitleParamWrap.Register(L);
		Tower_StaticParam_OpenFriendWndParamWrap.Register(L);
		Tower_StaticParam_OpenTipsWndParamWrap.Register(L);
		Tower_StaticParam_PromptParamWrap.Register(L);
		Tower_StaticParam_CReqReviveParamWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
	}
}
