//------------------------------------------------------------------------------
// 角色归属： 角色服务类
//------------------------------------------------------------------------------
using Message;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Keeps the local role and other players in step with server messages. InitService subscribes
    /// each handler to its network event on the global dispatcher, and UninitService removes them
    /// by owner. Eleven handlers deserialize a message from the CNetworkByte's m_content and m_len.
    /// _ResAddExp and _ResBuffChangeBlood instead read raw values from the shared
    /// BinaryStreamReader, so that reader must already hold the payload when those events fire.
    /// </summary>
    public class CRoleService
    {
        private static CRoleService instance;

        /// <summary>
        /// Read only by _ResBuffChangeBlood: the target y is the entity's position y plus this
        /// value.
        /// </summary>
        private float m_dis = 2;//飘字目标点相对人物位置的高度偏移

        public CRoleService()
        {

        }

        public static CRoleService GetInstance()
        {
            if (instance == null)
            {
                instance = new CRoleService();
            }
            return instance;
        }

        // 服务器返回修炼改变
        void _ResAddCultivation(IParam param)
        {
            // The dispatcher must pass a CNetworkByte here. Any other IParam makes Param null, and
            // the field read then throws.
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResAddCultivation res = MessageTools.deserialize<ResAddCultivation>(Param.m_content, Param.m_len);
            {
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.CULTIVATION, CDefender.EPropertyFlag.BASE, res.value);
            }
        }

        // 服务器返回技能升级成功
        void _ResLevelUpSkill(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResLevelUpSkill res = MessageTools.deserialize<ResLevelUpSkill>(Param.m_content, Param.m_len);

            // The old skill is removed before the new one is registered, so the manager ends up
            // holding only the upgraded skill.
            CRole.GetInstance().GetSkillMgr().UnregisterSkill(res.oldSkill);
            CRole.GetInstance().GetSkillMgr().RegisterSkill(res.newSkill);

            // SkillChange_Event fires only when an old skill existed. A first-time learn with an
            // empty oldSkill updates the manager without the event.
            if (!string.IsNullOrEmpty(res.oldSkill))
            {
                Tower.Global.g_eventDispatcher.DispatchEvent(EEventID.SkillChange_Event);
            }
        }

        // 服务器返回技能熟练度改变
        void _ResAddSkillExp(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResAddSkillExp res = MessageTools.deserialize<ResAddSkillExp>(Param.m_content, Param.m_len);
            {
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.SKILLEXP, CDefender.EPropertyFlag.BASE, res.value);
            }
        }

        // 服务器返回角色战斗力改变
        void _ResFightPower(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResFightPower res = MessageTools.deserialize<ResFightPower>(Param.m_content, Param.m_len);
            {
                // Captured before the update, so the tips window gets the previous value while
                // m_changeFightPower gets the same server value written into FIGHTPOWER. The float
                // is truncated to an int for m_fightPower.
                float preFightPower = CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.FIGHTPOWER);

         
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.FIGHTPOWER, CDefender.EPropertyFlag.BASE, res.fightPower);

                //打开 战力提升面板
                StaticParam.OpenFihtPowerParam.m_wndPath = "Common/FightPowerTipsWnd";
                StaticParam.OpenFihtPowerParam.m_wndName = "wnd_powertips";          
                StaticParam.OpenFihtPowerParam.m_changeFightPower = res.fightPower;
                StaticParam.OpenFihtPowerParam.m_fightPower = (int)preFightPower;

                // The shared static OpenFihtPowerParam is overwritten on each message before it is
                // passed to the Lua bridge, so it always carries the latest values.
                LuaBrigde.GetInstance().OpenWindow(StaticParam.OpenFihtPowerParam.m_wndPath, StaticParam.OpenFihtPowerParam.m_wndName, StaticParam.OpenFihtPowerParam);
            }
        }

        // 服务器返回角色等级改变
        void _ResLevelUp(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResLevelUp res = MessageTools.deserialize<ResLevelUp>(Param.m_content, Param.m_len);
            {
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, res.exp);
            }
        }

        // 服务器返回角色转生等级
        void _ResRein(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResRein res = MessageTools.deserialize<ResRein>( Param.m_content, Param.m_len);
            {
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.TRANSFERLEVEL, CDefender.EPropertyFlag.BASE, res.transferLevel);
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
                CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, res.exp);
            }
        }

        // 服务器返回称号使用成功
        void _ResUseTitle(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResUseTitle res = MessageTools.deserialize<ResUseTitle>(Param.m_content, Param.m_len);
            {
                // An id that is not found, or that is not a CPlayer, only logs an error.
                CPlayer player = CEntityManager.GetInstance().GetEntity(res.entityId) as CPlayer;

                if (player != null)
                {
                    player.SetCurrentTitiel(res.titleId); 
                    player.GetEventDispatcher().DispatchEvent(EEventID.UpdateTitle);
                }
                else
                {
                    Debuger.Err("CRoleService 使用称号不为玩家");
                }
            }
        }

        // 服务器返回称号添加成功
        void _ResAddTitle(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResAddTitle res = MessageTools.deserialize<ResAddTitle>(Param.m_content, Param.m_len);
            {
                // When ChangeTitisl returns true, handling ends here. Only a false result fills
                // the shared sObtainTitleParam and dispatches ObtainTitle.
                if (CRole.GetInstance().ChangeTitisl(res.titleId, res.isAdd, res.pastTime))
                    return;

                StaticParam.sObtainTitleParam.titleId = res.titleId;
                StaticParam.sObtainTitleParam.isAdd = res.isAdd;
                Global.g_eventDispatcher.DispatchEvent(EEventID.ObtainTitle, StaticParam.sObtainTitleParam);
            }
        }

        // 服务器返回经验添加
        void _ResAddExp(IParam param)
        {
            // Ignores param and reads a raw 32-bit int from the shared reader, so SetBytes must
            // already have loaded this message's payload. The tip with id 110031 is shown for any
            // nonzero amount, including negative ones.
            int addExp = BinaryStreamReader.Singleton.ReadInt32();
            CRole.GetInstance().ChangeProperty(CDefender.EPropertyType.EXP, CDefender.EPropertyFlag.BASE, addExp);
            if(addExp!=0)
                CExpAndGoldTips.GetInstance().ShowTips(110031,addExp);
        }

        // 服务器返回其他角色的转生等级改变
        void _ResBroadRein(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResBroadRein res = MessageTools.deserialize<ResBroadRein>(Param.m_content, Param.m_len);
            {
                CPlayer player = CEntityManager.GetInstance().GetEntity(res.entityId) as CPlayer;
                if (player != null)
                {
                    player.ChangeProperty(CDefender.EPropertyType.TRANSFERLEVEL, CDefender.EPropertyFlag.BASE, res.transferLevel);
                }
                else
                {
                    Debuger.Err("_ResBroadRein 中实体不存在: ", res.entityId);
                }
            }
        }
        // 服务器返回其他角色的等级改变
        void _ResBroadLevel(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResBroadLevel res = MessageTools.deserialize<ResBroadLevel>(Param.m_content, Param.m_len);
            {
                CPlayer player = CEntityManager.GetInstance().GetEntity(res.entityId) as CPlayer;
                if (player != null)
                {
                    // The level is read before the change. The event fires only if the old level
                    // was at or below GetNewPlayerLevel() and IsNewPlayer() is false afterwards.
                    // For example, with a threshold of 30, a player going from 28 to 32 fires it,
                    // but one going from 35 to 36 does not.
                    int curPlayerLv = player.GetLevel();
                    player.ChangeProperty(CDefender.EPropertyType.LEVEL, CDefender.EPropertyFlag.BASE, res.level);
                    if (curPlayerLv <= player.GetNewPlayerLevel() && !player.IsNewPlayer())
                    {
                        Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event);
                    }                    
                }
                else
                {
                    Debuger.Err("_ResBroadRein 中实体不存在: ", res.entityId);
                }
            }
        }

        void _ResExpToCultivation(IParam param)
        {
            StaticParam.CNetworkByte Param = (param as StaticParam.CNetworkByte);
            ResExpToCultivation res = MessageTools.deserialize<ResExpToCultivation>(Param.m_content, Param.m_len);
            // The stored count is updated before ExpToCultivation is dispatched, so listeners read
            // the new value; the event carries no param.
            CRole.GetInstance().SetExpToCultivationTimes(res.times);
            Global.g_eventDispatcher.DispatchEvent(EEventID.ExpToCultivation);
        }

        /// <summary>
        /// Every listener is registered with this object as its owner, which lets UninitService
        /// remove all thirteen in one call.
        /// </summary>
        public void InitService()
        {
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResAddExp, _ResAddExp, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResRein, _ResRein, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResLevelUp, _ResLevelUp, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResFightPower, _ResFightPower, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResAddCultivation, _ResAddCultivation, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResAddSkillExp, _ResAddSkillExp, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResLevelUpSkill, _ResLevelUpSkill, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResUseTitle, _ResUseTitle, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResAddTitle, _ResAddTitle, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResBroadRein, _ResBroadRein, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResBroadLevel, _ResBroadLevel, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResExpToCultivation, _ResExpToCultivation, this);
            Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NET_ResBuffChangeBlood, _ResBuffChangeBlood, this);
        }

        void _ResBuffChangeBlood(IParam param)
        {
            // The payload is a 32-bit entity id and then a 32-bit float HP change, read in that
            // order. An unknown or non-CDefender id returns after both values have been consumed.
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            float changeHP = BinaryStreamReader.Singleton.ReadFloat();

            CDefender defender = CEntityManager.GetInstance().GetEntity(entityId) as CDefender;
            if (defender == null)
                return;

            // The HP change is applied before anything is shown, so it takes effect even when no
            // number window exists.
            defender.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, changeHP);

            //播放伤害数字增长
            {
                // The number starts at the model's "HPPos" point and moves toward the entity's
                // position raised by m_dis. For example, a position y of 0.5 gives a target y of
                // 2.5.
                StaticParam.BattleNumberAniParam.m_postion = defender.GetShowObj().GetPosition("HPPos");
                var showPos = defender.GetShowObj().GetPosition();
                showPos.y = showPos.y + m_dis;
                StaticParam.BattleNumberAniParam.m_target = showPos;


                // The sign of the change picks the style. A decrease stores its magnitude
                // truncated (-35.7 gives 35), zero stores 0, and an increase is truncated (12.9
                // gives 12).
                if (changeHP < 0)
                {
                    StaticParam.BattleNumberAniParam.numberType = 1;
                    StaticParam.BattleNumberAniParam.heartType = 0;
                    StaticParam.BattleNumberAniParam.m_deltaHP = (int)(-changeHP);
                    StaticParam.BattleNumberAniParam.m_showType = 11;
                }
                else if (changeHP == 0)
                {
                    StaticParam.BattleNumberAniParam.numberType = 0;
                    StaticParam.BattleNumberAniParam.heartType = 2;
                    StaticParam.BattleNumberAniParam.m_deltaHP = 0;
                    StaticParam.BattleNumberAniParam.m_showType = 14;
                }
                else
                {
                    StaticParam.BattleNumberAniParam.numberType = 4;
                    StaticParam.BattleNumberAniParam.heartType = 0;
                    StaticParam.BattleNumberAniParam.m_deltaHP = (int)changeHP;
                   StaticParam.BattleNumberAniParam.m_showType = 15;
                }

                // The shared BattleNumberAniParam is shown only if the window instance exists.
                if(NumberAniWnd.GetInstance()!=null)
                   NumberAniWnd.GetInstance().ShowNum(StaticParam.BattleNumberAniParam);
            }
        }


        /// <summary>
        /// Removes every listener owned by this object, which covers all those added in
        /// InitService.
        /// </summary>
        public void UninitService()
        {
            Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }

}
