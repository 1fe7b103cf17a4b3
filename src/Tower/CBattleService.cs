/*
 * Sends battle requests to the game server and applies the server's battle responses to local
 * entities. Each request method copies its arguments into a message object, serializes it with
 * MessageTools and sends it under an EGAME_MSG id. InitService registers the response handlers on
 * the global event dispatcher, and UninitService removes them. The response handlers ignore their
 * IParam argument and read their payload field by field from the shared BinaryStreamReader
 * singleton, so each must read exactly the fields, in exactly the order, the server wrote. Several
 * handlers fill shared StaticParam objects before passing them on, so those objects keep the
 * values of the last call.
 */
using System;
using UnityEngine;
using Data.Beans;
using Message;
using Tower;

namespace Tower
{

    class CBattleService
    {
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static CBattleService instance = null;
        private float m_dis = 2f;

        public CBattleService()
        {
        }

        /// <summary>
        /// Lazily creates the shared instance on the first call and returns that same object on
        /// every later call.
        /// </summary>
        public static CBattleService GetInstance()
        {
            if (instance == null)
            {
                instance = new CBattleService();
            }
            return instance;
        }

        /// <summary>
        /// 发送技能信息
        /// </summary>
        /// <skillID>技能ID</skillID>
        /// <selectTarget>选择的目标</selectTarget>
        /// <dir>攻击方向</dir>
        public void ReqUseSkill(string skillID, int selectTarget, Vector3 dir)
        {
            // The message carries its own KVector3 type, so the Unity direction is copied into it
            // one component at a time.
            ReqUseSkill tReqCmdUseSkill = new ReqUseSkill();
           
            tReqCmdUseSkill.skillID = skillID;
            tReqCmdUseSkill.selectTarget = selectTarget;
            tReqCmdUseSkill.dir = new KVector3();
            tReqCmdUseSkill.dir.x = dir.x;
            tReqCmdUseSkill.dir.y = dir.y;
            tReqCmdUseSkill.dir.z = dir.z;
            byte[] content = MessageTools.Serialize(tReqCmdUseSkill);
            NetworkManager.GetInstance().SendToGame((int)EGAME_MSG.REQ_USE_SKILL, content);
        }

        /// <summary>
        /// Handler for OnClickRevival_Event, which expects a StaticParam.CReqReviveParam with the
        /// player id in value1 and the mode in value2. Mode 0 sends REQ_NORMAL_REVIVE, and any
        /// other mode sends REQ_IN_PLACE_REVIVE. For example, value2 "0" picks the normal revive
        /// and value2 "1" picks the in-place revive.
        /// </summary>
        public void ReqRevive(IParam param)
        {
            StaticParam.CReqReviveParam obj = param as StaticParam.CReqReviveParam;
            int playerid = Convert.ToInt32(obj.value1);
            int mode = Convert.ToInt32(obj.value2);
            if (mode == 0)
            {
                ReqReviveNormal(playerid);
            }
            else
            {
                ReqReviveUseProp(playerid);
            }
        }

        /// <summary>
        /// Asks for an in-place revive of the given entity, the path that ReqRevive takes for any
        /// mode other than 0.
        /// </summary>
        public void ReqReviveUseProp(int entid)
        {
            ReqReviveUseProp msg = new ReqReviveUseProp();
            msg.entityId = entid;
            byte[] content = MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)EGAME_MSG.REQ_IN_PLACE_REVIVE, content);

        }

        public void ReqReviveNormal(int entid)
        {
            ReqReviveNormal msg = new ReqReviveNormal();
            msg.entityId = entid;
            byte[] content = MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)EGAME_MSG.REQ_NORMAL_REVIVE, content);
        }

        /// <summary>
        /// The RES_REVIVE payload is a single int32 entity id. A CRevivalCmd is queued on that
        /// player's activity command manager, and the player's revival runs as that command.
        /// </summary>
        void _ResRevive(IParam param)
        {
            int entid = BinaryStreamReader.Singleton.ReadInt32();
            // Ids that are unknown or do not belong to a CPlayer are skipped.
            CPlayer target = CEntityManager.GetInstance().GetEntity(entid) as CPlayer;
            if (target == null)
            {
                Debuger.Err("CBattleService._ResRevive >> 找不到实体", entid);
                return;
            }

            // Created through the class cache with no parameter, like the other commands that need
            // no data.
            CRevivalCmd cmd = CClassCacheManager.New<CRevivalCmd>(null);
            target.GetActivityCmdMgr().Add(cmd, true);
        }

        /// <summary>
        /// Sends the id of the goods entity to pick up; the result of the pickup is not handled in
        /// this class.
        /// </summary>
        public void ReqPickupGoods(int entid)
        {
            ReqPickupGoods msg = new ReqPickupGoods();
            msg.entityId = entid;
            byte[] content = MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)EGAME_MSG.REQ_PICKUP_GOODS, content);

        }

        /// <summary>
        /// The payload order is source entity id, target id, start position (x, y, z), direction
        /// (x, y, z) and then the skill id string. The whole payload is read before any lookup, so
        /// an early return still leaves the stream fully consumed.
        /// </summary>
        public void ResUseSkill(IParam param)
        {
            int srcEntId = BinaryStreamReader.Singleton.ReadInt32();
            int targetId = BinaryStreamReader.Singleton.ReadInt32();
            Vector3 startPos = Vector3.zero;
            startPos.x = BinaryStreamReader.Singleton.ReadFloat();
            startPos.y = BinaryStreamReader.Singleton.ReadFloat();
            startPos.z = BinaryStreamReader.Singleton.ReadFloat();
            Vector3 dir = Vector3.zero;
            dir.x = BinaryStreamReader.Singleton.ReadFloat();
            dir.y = BinaryStreamReader.Singleton.ReadFloat();
            dir.z = BinaryStreamReader.Singleton.ReadFloat();

            string skill = BinaryStreamReader.Singleton.ReadString();

            //明确是攻击者释放了技能
            CAttacker entity = CEntityManager.GetInstance().GetEntity(srcEntId) as CAttacker;
            // The as-cast gives null both for an unknown id and for an entity that is not a
            // CAttacker.
            if (entity == null)
            {
                Debuger.Err("CBattleService._ResUseSkill >> 实体管理器中找不到技能释放者", srcEntId);
                return;
            }
            //释放者不是攻击者
            if (!(entity is CAttacker))
            {
                Debuger.Err("CBattleService._ResUseSkill >> 技能施法者不是攻击者", srcEntId);
                return;
            }
                       

            // Skill configuration is keyed by the string skill id from the payload.
            t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(skill);
            if (skillBean == null)
            {
                Debuger.Err("CBattleService._ResUseSkill >> 找不到技能数据 >> ", skill);
                return;
            }

            // Skills with t_auto_use 1 queue no skill command. Instead, each ';'-separated id in
            // t_effect_id is parsed as an int and applied to the target through UseNagetiveEffect.
            // For example, "101;102" makes two calls, and any non-numeric part makes int.Parse
            // throw.
            if (skillBean.t_auto_use == 1)
            {
                string[] hitEffect = skillBean.t_effect_id.Split(';');
                for (int i = 0, count = hitEffect.Length; i < count; i++)
                {
                    (entity as CAttacker).UseNagetiveEffect(int.Parse(hitEffect[i]), targetId);
                }
                return;
            }

            // The shared UseSkillCmdParam is overwritten on every call, and its start time is
            // reset to 0, before the class cache builds the command from it.
            StaticParam.UseSkillCmdParam.m_skillId = skill;
            StaticParam.UseSkillCmdParam.m_targetId = targetId;
            StaticParam.UseSkillCmdParam.m_dir = dir;
            StaticParam.UseSkillCmdParam.m_pos = startPos;
            StaticParam.UseSkillCmdParam.m_startTime = 0;
            CUseSkillCmd useSkill = CClassCacheManager.New<CUseSkillCmd>(StaticParam.UseSkillCmdParam);
            (entity as CAttacker).GetActivityCmdMgr().Add(useSkill, true);
        }

        /// <summary>
        /// The payload is the source entity id followed by a string that CDashCmd.ParseFrom
        /// decodes. If parsing fails, the entity is not looked up and nothing is queued. Unlike the
        /// other commands here, the dash is added with false as the second argument.
        /// </summary>
        public void ResStartDash(IParam param)
        {
            int srcEntId = BinaryStreamReader.Singleton.ReadInt32();
            string content = BinaryStreamReader.Singleton.ReadString();
            CDashCmd cmd = CClassCacheManager.New<CDashCmd>(null);
            if (cmd.ParseFrom(content))
            {
                CEntity entity = CEntityManager.GetInstance().GetEntity(srcEntId);

                if (entity != null)
                {
                    entity.GetActivityCmdMgr().Add(cmd, false);
                }
                else
                {
                    Debuger.Log("ResStartDash 找不到实体:" + srcEntId);
                }
            }
        }

        /// <summary>
        /// The payload order is attacker id, an int32 skill-effect id, defender id, a deltaHP
        /// float, the current-HP delta as a float truncated toward zero, the current HP, an int16
        /// matter type and one more float. For example, a delta of -12.7 becomes -12. The sign of
        /// the delta selects the branch: negative means damage, 0 means a dodge and positive means
        /// a reward.
        /// </summary>
        public void ResUseEffect(IParam param)
        {
            int atkEntID = BinaryStreamReader.Singleton.ReadInt32();
            int skillID = BinaryStreamReader.Singleton.ReadInt32();
            int defEntID = BinaryStreamReader.Singleton.ReadInt32();
            float deltaHP = BinaryStreamReader.Singleton.ReadFloat();
            int currHpDelta = (int)BinaryStreamReader.Singleton.ReadFloat();
            float currHp = BinaryStreamReader.Singleton.ReadFloat();
            int matterType = BinaryStreamReader.Singleton.ReadInt16();
            float sideMoveDis = BinaryStreamReader.Singleton.ReadFloat();

            CAttacker atkEntity = CEntityManager.GetInstance().GetEntity(atkEntID) as CAttacker;
            CDefender defEntity = CEntityManager.GetInstance().GetEntity(defEntID) as CDefender;

            // Without a defender nothing else runs, including the attacker-side effects and
            // sounds.
            if (null == defEntity)
                return;
            // Monsters that are hit get a rim light, which a timer turns off again after 0.2
            // seconds.
            if(defEntity is CMonster)
            {
                defEntity.GetShowObj().SetRimLight(true);
                CTimerManager.GetInstance().AddDelay(0.2f,null,(IParam s)=>
                    {
                        defEntity.GetShowObj().SetRimLight(false);
                   });
            }
           
           

            //@@  修改血量
            //change hpper
            defEntity.SetCurrentHp(currHp);

            //change maxhp
            if (!(defEntity is CRole))
            {
                // For every defender except the local role, the base HP property is overwritten
                // with the received deltaHP.
                defEntity.SetProperty(CDefender.EPropertyType.HP, CDefender.EPropertyFlag.BASE, deltaHP);
            }

            //change currhp
            defEntity.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, currHpDelta);


            // When the local role is the one hit, its id is passed to AddLockPlayer.
            if (defEntity is CPlayer && defEntity == CRole.GetInstance())
            {
                CEntityDisplaySetting.GetInstance().AddLockPlayer(defEntity.GetEntityID());
            }

            // Floating numbers are shown only when the local role is the attacker or the defender,
            // or when the attacker is the pet whose id matches the role's pet id.
            bool bIsPlayer = false;
            if (atkEntity == CRole.GetInstance() || defEntity == CRole.GetInstance())
            {
                bIsPlayer = true;
            }
            else
            {
                CPet ptlayer = atkEntity as CPet;
                if (ptlayer != null)
                {
                    if (CRole.GetInstance().GetPetId() == ptlayer.GetEntityID())
                    {
                        bIsPlayer = true;
                    }
                }
            }

            if (bIsPlayer)
            {
                #region BattleNumberAniParam
                // The show type starts at 10 when the role is hit and at 20 otherwise. Later steps
                // add 1 for a normal hit, 2 for a crit (matter type 1), 3 for an instant kill
                // (matter type 2) or 4 for a dodge. For example, a monster taking a crit gets 22.
                if (defEntity is CRole)//自己中招
                {
                    StaticParam.BattleNumberAniParam.m_postion = defEntity.GetShowObj().GetPosition("HPPos", false);
                    StaticParam.BattleNumberAniParam.m_showType = 10;
                }
                else
                {
                    StaticParam.BattleNumberAniParam.m_postion = defEntity.GetShowObj().GetPosition("HPPos", false);
                    Vector3 tempPos = CRole.GetInstance().GetShowObj().GetPosition("HPPos", false);
                    // For boss monsters, the number is placed 0.6 lower than their HPPos.
                    if (defEntity is CMonster && (defEntity as CMonster).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                    {
                        StaticParam.BattleNumberAniParam.m_postion.y -= 0.6f;
                    }

                    // The number moves right (1) when the role's HPPos x is at or left of the
                    // defender's, and left (-1) otherwise.
                    if (tempPos.x <= StaticParam.BattleNumberAniParam.m_postion.x)
                    {
                        StaticParam.BattleNumberAniParam.m_showDir = 1;
                    }
                    else
                    {
                        StaticParam.BattleNumberAniParam.m_showDir = -1;
                    }
                    StaticParam.BattleNumberAniParam.m_showType = 20;
                }
                
                // Only damage dispatches BeAttackedEvent on the defender's own dispatcher. The
                // displayed value is the negated delta, so a delta of -12 shows as 12.
                if (currHpDelta < 0)
                {
                    StaticParam.BeAttackedEventParam.m_attackerId = atkEntID;
                    StaticParam.BeAttackedEventParam.m_deltaHP = currHpDelta;
                    defEntity.GetEventDispatcher().DispatchEvent(EEventID.BeAttackedEvent, StaticParam.BeAttackedEventParam);

                    if (matterType == 1)
                    {//暴击
                        StaticParam.BattleNumberAniParam.m_showType += 2;
                        StaticParam.BattleNumberAniParam.numberType = 3;
                        StaticParam.BattleNumberAniParam.heartType = 1;
                        StaticParam.BattleNumberAniParam.m_deltaHP = -currHpDelta;
                    }
                    else if (matterType == 2)
                    {//秒杀
                        StaticParam.BattleNumberAniParam.m_showType += 3;
                        StaticParam.BattleNumberAniParam.numberType = 3;
                        StaticParam.BattleNumberAniParam.heartType = 3;
                        StaticParam.BattleNumberAniParam.m_deltaHP = -currHpDelta;
                    }
                    else
                    {
                        StaticParam.BattleNumberAniParam.m_showType += 1;
                        StaticParam.BattleNumberAniParam.numberType = 0;
                        StaticParam.BattleNumberAniParam.heartType = 0;
                        StaticParam.BattleNumberAniParam.m_deltaHP = -currHpDelta;
                    }
                }
                else if (0 == currHpDelta)//闪避
                {
                    // A zero delta is shown as a dodge with no number value.
                    StaticParam.BattleNumberAniParam.m_showType += 4;
                    StaticParam.BattleNumberAniParam.numberType = 0;
                    StaticParam.BattleNumberAniParam.heartType = 2;
                    StaticParam.BattleNumberAniParam.m_deltaHP = 0;
                }
                else//奖励
                {
                    // A positive delta replaces the show type outright: 15 when the role is the
                    // attacker and 25 otherwise, showing the delta as it is.
                    if (atkEntity == CRole.GetInstance())
                    {
                        StaticParam.BattleNumberAniParam.m_showType = 15;
                    }
                    else
                    {
                        StaticParam.BattleNumberAniParam.m_showType = 25;
                    }
                    StaticParam.BattleNumberAniParam.numberType = 1;
                    StaticParam.BattleNumberAniParam.heartType = 0;
                    StaticParam.BattleNumberAniParam.m_deltaHP = currHpDelta;
                }

                // For pet attacks, the direction is taken from the pet's position instead of the
                // role's. Plain hits are remapped, 11 to 16 and 21 to 26, while crit, kill, dodge
                // and reward types stay unchanged.
                if (atkEntity is CPet)//宠物攻击
                {
                    StaticParam.BattleNumberAniParam.numberType = 2;
                    Vector3 srcpos = atkEntity.GetPosition();
                    if (srcpos.x <= StaticParam.BattleNumberAniParam.m_postion.x)
                    {
                        StaticParam.BattleNumberAniParam.m_showDir = 1;
                    }
                    else
                    {
                        StaticParam.BattleNumberAniParam.m_showDir = -1;
                    }
                    if (StaticParam.BattleNumberAniParam.m_showType == 11)//中招
                    {
                        StaticParam.BattleNumberAniParam.m_showType = 16;
                    }
                    if (StaticParam.BattleNumberAniParam.m_showType == 21)
                    {
                        StaticParam.BattleNumberAniParam.m_showType = 26;
                    }
                }
                else if (defEntity is CRole)
                {
                    // When the role is hit by anything other than a pet, numberType 1 replaces the
                    // value chosen by the branches above.
                    StaticParam.BattleNumberAniParam.numberType = 1;
                }

                // Nothing is displayed while no NumberAniWnd instance exists, though the shared
                // parameter has still been filled.
                if (NumberAniWnd.GetInstance() != null)
                {
                    NumberAniWnd.GetInstance().ShowNum(StaticParam.BattleNumberAniParam);
                }
                #endregion
            }

  

            //播放技能特效//发出去击中
            if (atkEntity != null)
            {
                // The payload's last float is applied as a base change to the attacker's
                // CURRENT_HP.
                atkEntity.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, sideMoveDis);

                // Looked up by the int skill id from the payload; a missing entry skips the shake,
                // the hit effect and the sound.
                t_skill_effectBean t_skill_Effect = ConfigBean.getBean<t_skill_effectBean, int>(skillID);

                if (atkEntity is CRole)
                {
                    // Because the delta is an int, this runs for damage or a dodge dealt by the
                    // role. t_shake_camera must hold exactly three '+'-separated ints, each
                    // divided by 100. For example, "50+20+10" gives 0.5, 0.2 and 0.1, and any
                    // other count skips the shake.
                    if (currHpDelta < 0.001f && t_skill_Effect != null)
                    {
                        string[] temp = t_skill_Effect.t_shake_camera.Split('+');
                        if (temp.Length == 3)
                        {
                            StaticParam.CameraShakeEventParam.m_shakes[0] = int.Parse(temp[0]) / 100f;
                            StaticParam.CameraShakeEventParam.m_shakes[1] = int.Parse(temp[1]) / 100f;
                            StaticParam.CameraShakeEventParam.m_shakes[2] = int.Parse(temp[2]) / 100f;

                            Global.g_eventDispatcher.DispatchEvent(EEventID.CameraShake_Event, StaticParam.CameraShakeEventParam);
                        }
                    }
                }

                //10-播放击中效果
                if (currHpDelta < 0.05f && t_skill_Effect != null)
                {
                    // A hit effect plays for damage or a dodge when the configured id is positive
                    // and AddHitEffect admits it.
                    if (t_skill_Effect.t_hit_effect > 0)
                    {
                        if (CEntityDisplaySetting.GetInstance().AddHitEffect(t_skill_Effect.t_hit_effect))
                        {
                            // The effect's forward direction points from the defender toward the
                            // attacker.
                            Vector3 faceDir = Vector3.zero;
                            faceDir = atkEntity.GetPosition() - defEntity.GetPosition();
                            Vector3.Normalize(faceDir);

                            var effectParam = StaticParam.AddEffectParam;
                            effectParam.type = EViewEffectEType.Normal;
                            effectParam.effectId = t_skill_Effect.t_hit_effect;
                            effectParam.forward = faceDir;
                            effectParam.hasPos = false;
                            defEntity.GetEffectMgr().AddEffect(effectParam);
                        }
                    }
                   
                }

                //播放命中声音
                if (Mathf.Abs(currHpDelta) > 0.05f && t_skill_Effect != null)
                {
                    // Because the delta is an int, the hit sound plays for any nonzero change,
                    // heals included, but not for a dodge.
                    if (t_skill_Effect.t_hit_sound > 0)
                    {
                        t_soundBean t_sound = ConfigBean.getBean<t_soundBean,int>(t_skill_Effect.t_hit_sound);
                        if (t_sound != null)
                        {
                            CAudioManager.GetInstance().PlayEffect(t_sound.t_resource, null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The payload order is dead entity id, killer id, killer name and then a buff id string. A
        /// CDeadCmd carrying the killer data is queued and the entity's collider is turned off.
        /// IKillPlayer fires only when the local role killed a CPlayer.
        /// </summary>
        public void ResDead(IParam param)
        {
            int entId = BinaryStreamReader.Singleton.ReadInt32();
            int killerEntId = BinaryStreamReader.Singleton.ReadInt32();
            string killerName = BinaryStreamReader.Singleton.ReadString();
            string buffId = BinaryStreamReader.Singleton.ReadString();

            CEntity entity = CEntityManager.GetInstance().GetEntity(entId);

            if (entity == null)
            {
                Debuger.Err("CBattleService:_ResDied 中", entId, "的实体不存在");
                return;
            }

            CDeadCmd cmd = CClassCacheManager.New<CDeadCmd>(null);
            cmd.SetKillId(killerEntId, buffId, killerName);
            entity.GetActivityCmdMgr().Add(cmd, true);
            entity.ToggleCollider(false);
            if (killerEntId == CRole.GetInstance().GetEntityID())
            {
                if (entity is CPlayer)
                    Global.g_eventDispatcher.DispatchEvent(EEventID.IKillPlayer);
            }
        }

        public void _ResPkMode(IParam param)
        {
            // The server sends the mode as an int16, which is cast straight to CPlayer.EPKMode.
            // Relationship listeners are notified after the role is updated.
            short pkMode = BinaryStreamReader.Singleton.ReadInt16();
            CRole.GetInstance().SetPKMode((CPlayer.EPKMode)pkMode);

            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event);
        }

        /// <summary>
        /// The parameter string is read before the null check, so the stream stays aligned even
        /// when the entity is missing.
        /// </summary>
        public void _ResComa(IParam param)
        {
            int entId = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(entId);

            StaticParam._ResComaParam.parameter = BinaryStreamReader.Singleton.ReadString();

            if (entity == null)
            {
                Debuger.Err("CBattleService:_ResComa 中", entId, "的实体不存在");
                return;
            }

            // The shared _ResComaParam now holds this call's string and is passed to the class
            // cache.
            CComaCmd cmd = CClassCacheManager.New<CComaCmd>(StaticParam._ResComaParam);

            entity.GetActivityCmdMgr().Add(cmd, true);
        }

        /// <summary>
        /// The payload is the entity id, an int16 flag (0 adds marks and any other value removes
        /// them), an int16 count and then that many int16 marks. Marks are read even for a missing
        /// entity to keep the stream aligned. For example, flag 0 with count 2 adds two marks.
        /// </summary>
        void _ResChangeMark(IParam param)
        {
            int entityid = BinaryStreamReader.Singleton.ReadInt32();

            bool isAdd = (BinaryStreamReader.Singleton.ReadInt16() == 0) ? true : false;

            int markSize = BinaryStreamReader.Singleton.ReadInt16();

            CEntity entity = CEntityManager.GetInstance().GetEntity(entityid);

            for (int i = 0; i < markSize; i++)
            {
                EMark mark = (EMark)BinaryStreamReader.Singleton.ReadInt16();
                if (entity != null)
                {
                    if (isAdd)
                    {
                        entity.GetMarkMgr().AddMark(mark);
                    }
                    else
                    {
                        entity.GetMarkMgr().RemoveMark(mark);
                    }
                }
            }
        }

        /// <summary>
        /// 发送冲刺坐标
        /// </summary>
        public void ReqDash(string skillId, Vector3 start, Vector3 end)
        {
            // The request type is ReqDart, sent as REQ_DART. Both positions are copied
            // component-wise into KVector3 values.
            ReqDart tReqDash = new ReqDart();
            tReqDash.skillId = skillId;
            tReqDash.startPos = new KVector3();
            tReqDash.startPos.x = start.x;
            tReqDash.startPos.y = start.y;
            tReqDash.startPos.z = start.z;
            tReqDash.endPos = new KVector3();
            tReqDash.endPos.x = end.x;
            tReqDash.endPos.y = end.y;
            tReqDash.endPos.z = end.z;
            byte[] content = MessageTools.Serialize(tReqDash);
            NetworkManager.GetInstance().SendToGame((int)EGAME_MSG.REQ_DART, content);
        }

        /// <summary>
        /// Each handler is registered with this object as owner, which lets UninitService remove
        /// them all through RemoveEventListenerOfObj.
        /// </summary>
        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_USE_SKILL, ResUseSkill, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_USE_EFFECT, ResUseEffect, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_DEAD, ResDead, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_DASH, ResStartDash, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.OnClickRevival_Event, ReqRevive, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_REVIVE, _ResRevive, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_COMA, _ResComa, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_PKMODE, _ResPkMode, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RES_CHANGE_MARK, _ResChangeMark, this);
        }

        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
