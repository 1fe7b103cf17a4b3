/*
 * Defines the integer identifiers for events in the Tower namespace. EEventID holds client-side
 * events and server messages, and EMessageID holds network connection outcomes plus one currency
 * message. Client events take implicit sequential values. A second range starts at an explicit
 * large base. Server-message members take their value from the matching Message class id or from a
 * fixed literal, so they can be cast directly to and from those ids. The low ranges are
 * positional, so inserting, removing or reordering a member renumbers everything after it up to
 * the next explicit value.
 */
namespace Tower
{
    /// <summary>
    /// The enum is int-backed by default, so every member initializer must be a compile-time int
    /// constant; that is why each Message id below is cast with (int).
    /// </summary>
    public enum EEventID {
        /// <summary>
        /// ApplicationPause_Event is 0, and each later member is one more than the one before it:
        /// IKillPlayer is 145, Logout is 165 and SDKExit is 182. Any numeric value held outside
        /// this enum goes stale if a member is inserted above it.
        /// </summary>
        ApplicationPause_Event,
        LevelLoaded_Event,
        SwitchState_Event,
        ShowMapCamera_Event,
        HideMapCamera_Event,
        RolePosChange_Event,
        RoleEnterMap_Event,
        RoleLeaveMap_Event,
        RoleTransferStart,
        RoleTransferOver,
        ChangeMap_Event,
        InputMove_Event,
        ChangeAction_Event,
        LoadingEnd,
        SplashEnd,
        OnServerListDownloaded,
        OnNoticeDownloaded,
        RoleLevelUp,
        ChangeProperty_Event,
        ChangeHp_Event,
        VipChange_Event,
        TimeOut,
        AddMark_Event,
        RemoveMark_Event,
        OnEntityShowModeChanged,
        EntityChangePos_Event,
        CameraChangePos_Event,
        ClickMove_Event,
        CameraShake_Event,
        WinOpened_Event,
        WinClosed_Event,
        EntityRemove_Event,
        TogglePauseAllAI,
        /// <summary>
        /// These names match EAIType's Input members, but the numbers differ:
        /// EEventID.InputSerialBegin is 33 while EAIType.InputSerialBegin is 14. Mapping between
        /// the two enums therefore has to go by name, not by casting the integer.
        /// </summary>
        InputSerialBegin,
        InputMoveEvent,			    //移动AI暂停，恢复
        InputAttackEvent,		    //攻击AI暂停，恢复
        InputChangeDenfenderEvent,  //反击模式切换AI暂停，恢复
        InputMissionEvent,          //任务暂停，恢复
        InputHangUpEvent,		    //挂机系统暂停，恢复
        GangWarHangUpEvent,		    //行会战跳点停止时暂停，恢复
        /// <summary>
        /// FindTarget is 40 here but 10 in EAIType, so the same name-based mapping applies.
        /// </summary>
        FindTarget,                 //自己找到了目标 :FindTarget
        InputCrossMapMoveEvent,
        InputCrossMapMoveChangeEvent,   // 跨图移动暂停和继续状态发生变化事件
        InputGatherEvent,               // 采集暂停和恢复
        InputMiniMapTransfor,           // 小地图传送门响应
        TransforResult,                 // 传送不成功的结果返回
        InputBeginGuide,    // 开始引导
        EscortStop,                     //镖车停止移动开关，镖车到达终点之前，挂机，周围出现敌人，镖车停 开关为开，镖车到达终点后关闭 开关：开/关
        EscortStateChange,              //镖车状态改变：完成 ：EscortStateChange 镖车状态改变，获取此事件，判断当前镖车状态是不是完成了。
        ContinueEscort,                 //继续运送镖车,事件：ContinueEscort,用户驱使AI去拾取镖车
        EscortingSpeedChange,           //运镖者的速度改变：事件：    EscortingSpeedChange
        EntityModelChange,              // 模型变化
        StopHangUp,                     // 停止挂机系统
        /// <summary>
        /// AIList is 53 and PlaySerial is 54 here, against 13 and 12 in EAIType.
        /// </summary>
        AIList,                         // AI列表
        PlaySerial,                     //执行剧情
        SerialEnd,                      //剧情结束
        PhasesChange,                   // AI阶段完成改变
        AIListEnd,                      // AIList结束
        BeAttackedEvent,                //被攻击
        FollowEscort,                   // 追随镖车真正使用的事件：FollowEscort
        InputInterruptSkill,            // 打断技能
        UseSkillSuccess_Event,
        SkillChange_Event,
        SingleViewUpdate_Event,
        MountWingsUpDown,               // 翅膀上下
        MountWingsUpDownRole,           // 具体玩家 翅膀上下
        MountUpDown,                    // 坐骑上下
        ChangeGoodEvilState_Event,
        ChangeAttackPunishment_Event,
        ChangeRelationships_Event,
        CloseLoginWnd_Event,  // 关闭登录界面
        CloseCharacterEvent,
        OpenCharacterWnd_Event,
        OnClickRevival_Event,           // 点击复活
        PackageItemChange_Event,
        PackageItemClick_Event,
        PackageCurrencyChanged,
        PackageUseItemCD,
        PackageOpenTime,
        SmeltReqResult,
        ResStrengthen,
        ResRefine,
        EntitySelect_Event,
        EntityTopHead_Event,
        EntityDead_Event,
        ChangeBoxText,
        AddBuff_Event,
        RemoveBuff_Event,
        BuffEventChange_Event,
        RoleUseSkill,
        RoleDie,
        MountPackage,
        ChangeTeamInfo,
        InputUp,                        //长按结束
        RoleQuitTeam,
        ApplyTeamList,
        UpdateMapTeam,
        BeInvite,
        ShowInviteTeamTiny,
        UpdateTeamHp,
        ShowRedPoint,                   // 显示红点
        ResolveResult,                  // 分解结果
        CompoundResult,                 // 合成结果
        PetActive,                      //灵宠的激活状态
        PetStateChange,                 //灵宠状态的变化
        PetLevelChange,                 //灵宠等级变化
        PetChangeName,                  //灵宠改名
        HangUpToggleEvent,              //挂机系统开始暂停继续
        FindPathList,                   //找主角寻路信息
        NewTaskAccept,                  // 接取新任务
        TaskInfoChange,
        TaskComplete,                   //任务完成事件
        RemoveEntity,                   //删除实体
        RemoveMonsterHangPoint,         // 移除挂机点（怪物）
        CreateHangingPoint,             // 创建挂机点
        RoleHangPointStateChange,       // 主角挂机状态变更
        CreatePetHangingPoint,          // 宠物挂机点
        CloseWnd,                       // 关闭弹窗
        OpenWnd,                        // 预打开弹窗
        OpenNpcDialogue,                // 打开Npc对话
        BossOwnerChange,                // Boss归属者变化
        AddBossOwner,                   // 添加Boss归属者
        RemoveBossOwner,                // 移除Boss归属者
        RoleRevival,                    //复活
        ChatMsgReceive,                 // 聊天消息
        ChatMsgEvent,                   // 聊天消息事件
        OpenProps,                      // 打开道具对话框
        OpenMarquee,                    // 打开跑马灯
        RemoveMsgEvent,
        PrivateChatMsgReceive,          // 私聊消息事件
        PlayVoice,                      // 播放语音
        RemoveCollection,               // 移除采集
        StartCollection,                // 开始采集
        CollectionLeave,                // 离开采集物
        CollectionNear,                 // 接近采集物
        PlayerEquipChangeEvent,         // 玩家脱下或穿戴装备
        RoleLuaInitInstanceOver,        // 主角在lua中Init完成
        PlayerUseSkill,                 // 玩家使用技能
        PlayerInputSelect,              // 玩家选中实体
        MonsterSelect,                  // 怪物选中事件
        AddPlayer,                      // 添加玩家
        RemovePlayer,                   // 移除玩家
        RoleLeaveMap,                   // 玩家离开场景
        PlayerInputSelectEntity,        // 玩家选择实体
        EntityLeaveMapEvent,            // 实体离开场景事件
        /// <summary>
        /// The blank line after IKillPlayer does not restart numbering; UpdateFriendRecommended
        /// continues at 146.
        /// </summary>
        IKillPlayer,                    // 我击杀玩家

        UpdateFriendRecommended,        // 更新推荐好友列表
        UpdateFriendData,               // 更新好友数据
        UpdateChat,						// 更新聊天内容
        AddFriend,                      //添加好友
        RemoveFriend,                   // 删除好友
        RemoveStranger,                 // 删除陌生人
        FriendTips,                     // 好友TIPS事件
        FriendPrompt,                   // 好友提示事件
        UpdateEnemyRelationship,        // 更新仇敌关系

		GuildName,						// 获得行会名字
		GuildJob,						//获得行会职位
        UpdateTitle,                    // 称号状态更新
        ObtainTitle,                    // 获得称号弹幕
        GangWarFlagChange,              // 夺旗 ：攻城战夺旗状态改变，主要是获取旗帜采集时需要用到该状态。
        GangWarToggleEvent,             //暂停和继续挂机点跳转
        StopGangWarAI,                  ////停止攻城战AI事件：StopGangWarAI停止攻城战AI
        ExpToCultivation,               //经验转化修为
        OnXingNengClose,                // 性能面板关闭时触发
        UpdateBubblePointWnd,           // 更新悬赏界面
        /// <summary>
        /// Logout is 165. LoginWndOpen_Event, under the comment below, continues the same sequence
        /// at 166.
        /// </summary>
        Logout,                         //角色注销

        //登录
        LoginWndOpen_Event,
        /// <summary>
        /// The login and SDK outcomes share that sequence, running from InitSuccess at 167 to
        /// SDKExit at 182.
        /// </summary>
        InitSuccess,
        InitFailed,
        LoginSuccess,
        LoginFailed,
        LogoutFailed,
        LogoutSuccess,
        LoginHistory,
        PaySuccess,
        PayFailed,
        PayCancel,
        ExitSuccess,
        ExitFailed,
        SDKLogin,
        SDKLogout,
        SDKPay,
        SDKExit,

        /// <summary>
        /// This explicit value resets the counter. The next thirteen members take 952700102 through
        /// 952700114 (UpdateApplyFriendList), so this range stays clear of the 0 to 182 sequence
        /// above as long as that sequence stays below this base.
        /// </summary>
        ASYNC_ASTAR_RESULT = 952700101,
        ASYNC_CHANGE_OBSTRACLE,
        AStarResult,
        MiniMapAddEntity,
        MiniMapRemoveEntity,
        SceneChatMsg,
        YoumeDownLoadComplete,
        YoumeOnEvent,
        YoumeOnRequestRestApi,
        YoumeOnMemberChange,
        SpriteLoadComplete,
        ConversionMsg,
        RefreshChannelActiveState,
        /// <summary>
        /// A member added after this one would take 952700115; ResPlayerInfo sets its own explicit
        /// value again.
        /// </summary>
        UpdateApplyFriendList,          // 好友申请列表刷新

        /// <summary>
        /// Server messages that GameManagerInCS dispatches under their message id; each value is
        /// the MsgID.eMsgID of the message its handler reads. Messages read as raw binary have no
        /// message class and use the blocks 1911101 (map), 1921101 (battle) and 1931101 (role),
        /// whose hundreds digit 1 routes them to C# in MessageHandle.
        /// </summary>
        ResPlayerInfo = (int)Message.ResPlayerInfo.MsgID.eMsgID,
        /// <summary>
        /// Each Message-derived initializer is a constant fixed at compile time. Changing an id in
        /// the Message classes changes this member's value on rebuild without any edit here.
        /// </summary>
        ResStartMove = (int)Message.ResStartMove.MsgID.eMsgID,
        ResStopMove = (int)Message.ResStopMove.MsgID.eMsgID,
        ResAddScreEntityList = (int)Message.ResAddScreEntityList.MsgID.eMsgID,
        ResDelScreEntityList = (int)Message.ResDelScreEntityList.MsgID.eMsgID,
        ResPlayerEnterMap = (int)Message.ResPlayerEnterMap.MsgID.eMsgID,
        ResPlayerLeaveMap = (int)Message.ResPlayerLeaveMap.MsgID.eMsgID,
        /// <summary>
        /// ResChangePetName takes its id from ResBroadcastChangePetName, so its member name and
        /// message class name differ.
        /// </summary>
        ResChangePetName = (int)Message.ResBroadcastChangePetName.MsgID.eMsgID,
        ResTransforResult = (int)Message.ResTransforResult.MsgID.eMsgID,
        /// <summary>
        /// Literal ids sit among the Message-derived ones. C# permits two members with the same
        /// value, so nothing here stops a literal from matching a Message id. If that happened, a
        /// switch listing both members would not compile, and name lookup would return either one.
        /// </summary>
        ResChangeProperty = 1911103,
        ResChangeSpeed = (int)Message.ResChangeSpeed.MsgID.eMsgID,
        ResChangeGoodEvilState = (int)Message.ResChangeGoodEvilState.MsgID.eMsgID,
        ResChangeGoodEvil = (int)Message.ResChangeGoodEvil.MsgID.eMsgID,
        ResPickupItem = (int)Message.ResPickupItem.MsgID.eMsgID,
        ResChangeAttackPunishment = (int)Message.ResChangeAttackPunishment.MsgID.eMsgID,
        /// <summary>
        /// These three consecutive literals, 1911109 to 1911111, cover the boss-owner change, add
        /// and remove; each needs its own value.
        /// </summary>
        ResChangeBossOwner = 1911109,
        ResAddBossOwner = 1911110,
        ResRemoveBossOwner = 1911111,
        ResSetProperty = (int)Message.ResSetProperty.MsgID.eMsgID,
        ResChangePetEntityId = (int)Message.ResChangePetEntityId.MsgID.eMsgID,
        /// <summary>
        /// ResFly (1911114) and ResAddTransfor (1911116) are also fixed literals in this block.
        /// </summary>
        ResFly = 1911114,
        ResChangecampId = (int)Message.ResChangeCampId.MsgID.eMsgID,
        ResAddTransfor = 1911116,

        /// <summary>
        /// In the battle group, only RES_DASH uses a literal; the rest follow Message ids.
        /// </summary>
        RES_USE_SKILL = (int)Message.ResUseSkill.MsgID.eMsgID,
        RES_USE_EFFECT = (int)Message.ResUseEffect.MsgID.eMsgID,
        RES_COMA = (int)Message.ResComa.MsgID.eMsgID,
        /// <summary>
        /// RES_CHANGE_MARK takes its id from the class spelled ResChangeMrak.
        /// </summary>
        RES_CHANGE_MARK = (int)Message.ResChangeMrak.MsgID.eMsgID,
        RES_DEAD = (int)Message.ResDead.MsgID.eMsgID,
        RES_REVIVE = (int)Message.ResRevive.MsgID.eMsgID,
        RES_PKMODE = (int)Message.ResPkMode.MsgID.eMsgID,
        /// <summary>
        /// Every member after an explicit initializer here also has an explicit initializer, so
        /// RES_DASH's literal does not shift its neighbours.
        /// </summary>
        RES_DASH = 1921101,
        RES_PLAYER_ADDBUFF = (int)Message.ResAddBuff.MsgID.eMsgID,
        RES_PLAYER_REMOVEBUF = (int)Message.ResRemoveBuff.MsgID.eMsgID,

        /// <summary>
        /// In the role-progress group, NET_ResAddExp at 1931101 is the only literal.
        /// </summary>
        NET_ResLevelUpSkill = (int)Message.ResLevelUpSkill.MsgID.eMsgID,
        NET_ResAddSkillExp = (int)Message.ResAddSkillExp.MsgID.eMsgID,
        NET_ResBroadRein = (int)Message.ResBroadRein.MsgID.eMsgID,
        NET_ResAddTitle = (int)Message.ResAddTitle.MsgID.eMsgID,
        NET_ResBroadLevel = (int)Message.ResBroadLevel.MsgID.eMsgID,
        NET_ResExpToCultivation = (int)Message.ResExpToCultivation.MsgID.eMsgID,
        NET_ResBuffChangeBlood = (int)Message.ResBuffChangeBlood.MsgID.eMsgID,
        NET_ResAddExp = 1931101,
        NET_ResRein = (int)Message.ResRein.MsgID.eMsgID,
        NET_ResLevelUp = (int)Message.ResLevelUp.MsgID.eMsgID,
        NET_ResFightPower = (int)Message.ResFightPower.MsgID.eMsgID,
        NET_ResAddCultivation = (int)Message.ResAddCultivation.MsgID.eMsgID,
        NET_ResUseTitle = (int)Message.ResUseTitle.MsgID.eMsgID,
    }

    /// <summary> 消息/网络相关 </summary>
    public enum EMessageID {
        /// <summary>
        /// EMessageID also numbers from 0, so SendSucceed_Event and ApplicationPause_Event are both
        /// 0, and ConnectSucceed_Event shares 4 with HideMapCamera_Event. A bare integer alone does
        /// not say which enum it came from.
        /// </summary>
        SendSucceed_Event,   //发送成功
        SendFail_Event,      //发送失败
        ConnectFail_Event,   //连接失败
        DisConnect_Event,    //断开连接
        ConnectSucceed_Event,//连接成功
        /// <summary>
        /// MSG_RES_CurrencyChanged jumps to its Message id. Because it is in a separate enum, it
        /// may share a number with an EEventID member without any compile error.
        /// </summary>
        MSG_RES_CurrencyChanged = (int)Message.ResCurrencyChanged.MsgID.eMsgID,  //货币变化
    }

}
