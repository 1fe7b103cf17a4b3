/*
 * Models the local player character as a lazily created singleton that is taken from and returned
 * to CClassCacheManager. FakeCtr registers event listeners and builds an AI manager; FakeDtr
 * removes both and resets the stored values. InitInstance fills level, currencies, skills, buffs,
 * titles, VIP, black-market, month-card and reward-state data from a server ResPlayerInfo whose
 * data field holds JSON, then reports role info to the SDK. During play, UseSkill chooses between
 * a dash-then-skill activity pair and a plain skill activity, and ChangeProperty and
 * CurrencyChanged update values and dispatch change events. BuffAble and DebuffAble decide whom
 * the role may help or harm, based on entity type and PK mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
using SimpleJSON;

namespace Tower
{
    /// <summary>
    /// 主角
    /// </summary>
    public class CRole : CPlayer//主角
    {
        /// <summary>
        /// 称号的id
        /// </summary>
        private List<TitleData> m_titles = new List<TitleData>();
        /// <summary>
        /// 称号的领取状态
        /// </summary>
        private List<TitleData> m_inactiveTitles = new List<TitleData>();

        /// <summary>
        /// Set on the first GetInstance call and cleared by DestoryMe, which also hands the object
        /// back to CClassCacheManager.
        /// </summary>
        private static CRole m_instance;//主角instance

        private int m_merge;
        /// <summary>
        /// Created in FakeCtr with this role as its parameter, advanced each frame in Update, and
        /// deleted and nulled in FakeDtr.
        /// </summary>
        private CAIManager m_aiMgr;

        /// <summary>
        /// Loaded from the "goodEvil" JSON field; ChangeProperty(GOODEVIL) adds its value to this
        /// rather than replacing it.
        /// </summary>
        private int m_goodEvil;

        /// <summary>
        /// Loaded from "exp"; ChangeProperty(EXP) adds to it as a delta, so it grows until
        /// InitInstance or FakeDtr overwrites it.
        /// </summary>
        private int m_currentExp;//当前经验

        private int m_skillExp;

        private int m_lineId;

        private int m_cultivation;
        private int m_expToCultivationTimes;

        /// <summary>
        /// These starting values are also what FakeDtr restores; InitInstance replaces them with
        /// the server's diamond, bindDiamond and gold.
        /// </summary>
        private int m_money = 1000;
        private int m_bindMoney = 1000;
        private int m_gold = 10000;

        private bool m_initFinish = false;//角色数据是否已经初始化完毕

        private int m_vipExp;
        private int m_vipRewardFlag;

        private string m_roleCreateTime = string.Empty;
        private bool m_wndIsShow = false;

        private List<BlackMarketData> m_blackMarketList = new List<BlackMarketData>();
        /// <summary>
        /// Real-time seconds of the last dash; CanTriggerDash measures its cooldown from here, and
        /// FakeCtr sets it to the current time, so a fresh role must also wait one full cooldown.
        /// </summary>
        private float m_lastTriggerDash;

        private bool isHang;

        /// <summary>
        /// Stays -1 until SetServerID is called.
        /// </summary>
        private int m_serverId = -1;

        /// <summary>
        /// 月卡数据
        /// </summary>
        private List<MonthCardData> m_monthCardData = new List<MonthCardData>();

        /// <summary>
        /// 活跃宝箱领取状态字典
        /// </summary>
        private Dictionary<int, ActivityData> m_activeReceiveStataMap = new Dictionary<int, ActivityData>();
        /// <summary>
        /// 货币类型枚举
        /// </summary>
        public enum EToken
        {
            /// <summary>
            /// CurrencyChanged tests the raw numbers -1, -2 and -4, which match Gold, Money and
            /// Bind_Money; no currency field is updated for -3.
            /// </summary>
            Gold = -1, //金币
            Money = -2,  //钻石
            Bind_Gold = -3,  //绑定金币
            Bind_Money = -4,  //绑定钻石
        }

        public CRole()
            : base()
        {
        }

        /// <summary>
        /// Must run before the role is used: it adds the two global listeners that FakeDtr removes
        /// with the same handler and owner. It then builds the AI manager through a pooled OneParam
        /// that is returned to the cache right after construction.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // 添加侦听 
            Global.g_eventDispatcher.AddEventListener(EEventID.RoleLuaInitInstanceOver, _OnLuaInitOver, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.MountWingsUpDownRole, _MountWingsUpDownRole, this);

            OneParam prama = CClassCacheManager.New<OneParam>();
            prama.value = this;
            m_aiMgr = CClassCacheManager.New<CAIManager>(prama);
            CClassCacheManager.Delete(prama);

            m_lastTriggerDash = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Undoes FakeCtr and resets most per-character data to the same defaults as the field
        /// initializers, so a pooled CRole reused by GetInstance starts from known values.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();

            Global.g_eventDispatcher.RemoveEventListener(EEventID.RoleLuaInitInstanceOver, _OnLuaInitOver, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.MountWingsUpDownRole, _MountWingsUpDownRole, this);

            CClassCacheManager.Delete(m_aiMgr);
            m_aiMgr = null;

            m_goodEvil = 0;
            m_titles.Clear();
            m_inactiveTitles.Clear();
            m_monthCardData.Clear();
            m_activeReceiveStataMap.Clear();
            m_currentExp = 0;
            m_fightPower = 0;
            m_skillExp = 0;
            m_lineId = 0;
            m_cultivation = 0;
            m_expToCultivationTimes = 0;
            m_money = 1000;
            m_bindMoney = 1000;
            m_gold = 10000;
            m_initFinish = false;

            m_vipExp = 0;
            m_vipRewardFlag = 0;

            m_wndIsShow = false;

            m_blackMarketList.Clear();

            m_marker.Clear();
        }

        public override void InitTemplate(System.Object data)
        {
            base.InitTemplate(data);
        }

        /// <summary>
        /// Returns the lowest level among skills that are neither normal skills nor auto-use skills
        /// (t_auto_use 0). It returns 1 when the skill manager is missing, either list is null, or
        /// no such skill exists. Skill ids are expected in the form "name+level".
        /// </summary>
        public int GetSkillMinLevel()
        {
            int minLv = 1;
            CSkillManager skillMgr = GetSkillMgr();
            if (skillMgr != null)
            {
                List<string> normalSkills = GetNormalSkillList();
                List<string> allSkills = skillMgr.GetAllSkills();
                List<string> equipSkills = new List<string>();
                if (allSkills != null && normalSkills != null)
                {
                    for (int i = 0; i < allSkills.Count; ++i)
                    {
                        bool _isNormaSkill = false;
                        for (int j = 0; j < normalSkills.Count; ++j)
                        {
                            if(allSkills[i] == normalSkills[j])
                            {
                                _isNormaSkill = true;
                                break;
                            }
                        }
                        if(!_isNormaSkill)
                        {
                            t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(allSkills[i]);
                            if(skillBean.t_auto_use == 0)//不是自动释放的技能
                                equipSkills.Add(allSkills[i]);
                        }
                    }
                    if(equipSkills.Count > 0)
                    {
                        // Seeds the minimum with the first equipped skill's level, so the result
                        // can exceed 1; for example ids "a+3" and "b+5" give 3. An id without a
                        // '+' part makes _skill[1] throw, and a non-numeric level makes int.Parse
                        // throw.
                        string[] _skill = equipSkills[0].Split('+');
                        minLv = int.Parse(_skill[1]);
                    }
                    for(int i = 0; i < equipSkills.Count; ++i)
                    {
                        string[] _skill = equipSkills[i].Split('+');
                        int level = int.Parse(_skill[1]);
                        if(minLv > level)
                        {
                            minLv = level;
                        }
                    }
                }
            }
            return minLv;
        }
        //gm跨服
        public int GetServerID()
        {
            return m_serverId;
        }
        public void SetServerID(int serverId)
        {
            // Storing the id before the chat check lets CheckJoinChatDefaultRoom see the new
            // server.
            m_serverId = serverId;
            YoumeIMManager.GetInstance().CheckJoinChatDefaultRoom();
        }
        /// <summary>
        /// 刷新外形(武器,时装)
        /// </summary>
        protected override void _RefreshOutline(IParam param = null)
        {
            base._RefreshOutline(param);
            // The role's collider is turned off after every outline refresh, and WingsOn and
            // RideOn do the same, because the base refresh may rebuild the model.
            ToggleCollider(false);
        }

        /// <summary>
        /// 装备坐骑后相关处理
        /// </summary>
        public override void WingsOn()
        {
            base.WingsOn();
            ToggleCollider(false);
        }

        /// <summary>
        /// 乘坐坐骑后相关处理
        /// </summary>
        public override void RideOn()
        {
            base.RideOn();
            ToggleCollider(false);
        }

        /// <summary>
        /// 初始化实例数据
        /// </summary>
        /// <param name="Instancedata">实例数据</param>
        public override bool InitInstance(System.Object Instancedata)
        {
            // A data object that is not a ResPlayerInfo throws InvalidCastException here instead
            // of reaching the JSON error path.
            Message.ResPlayerInfo resPlayerInfo = (Message.ResPlayerInfo)Instancedata;
            m_roleId = resPlayerInfo.roleId;
            this.SetProfession(resPlayerInfo.prefession);
            this.SetNickname(resPlayerInfo.nickname);
            this.m_transferLevel = resPlayerInfo.transferLevel;
            m_fightPower = resPlayerInfo.fightPower;
            m_money = resPlayerInfo.diamond;
            m_bindMoney = resPlayerInfo.bindDiamond;
            m_gold = resPlayerInfo.gold;
            this.SetLevel(resPlayerInfo.level);
            this.SetSpeed(resPlayerInfo.speed);
            // Clears state marks left from a previous session, such as those UseSkill checks for
            // EMark.Attack.
            GetMarkMgr().Clear();

            // Any running transfer activity is marked Over so it does not carry over into the
            // newly loaded character.
            CActivity a = GetActivityMgr().GetActitvity(CActivity.EActivityType.Transfor);
            if (a != null)
            {
                a.SetActivityStatus(CActivity.EActivityStatus.Over);
            }

            // SimpleJSON yields null here when the text is not a JSON object; in that case the
            // else branch logs and the method returns false.
            JSONClass data = JSON.Parse(resPlayerInfo.data) as JSONClass;

           
            if (data != null)
            {
                m_currentExp = data["exp"].AsInt;
                m_goodEvil = data["goodEvil"].AsInt;
                m_cultivation = data["cultivation"].AsInt;
                m_expToCultivationTimes = data["expToCultivationTimes"].AsInt;
                // pkMode and goodEvilState are stored as integers and cast straight into the
                // enums, with no range check.
                m_pkMode = (CPlayer.EPKMode)data["pkMode"].AsInt;
                m_goodEvilState = (CPlayer.EGoodEvilState)data["goodEvilState"].AsInt;

                // Skills, buffs, HP, the pending activity and, further down, titles are all read
                // only when "attacker" is present.
                if (data.ContainsKey("attacker"))
                {
                    JSONClass attacker = data["attacker"].AsObject;
                    if (attacker != null && attacker.ContainsKey("skillMgr"))
                    {
                        JSONClass skillMgr = attacker["skillMgr"].AsObject;
                        if (skillMgr != null && skillMgr.ContainsKey("skillManager"))
                        {
                            JSONArray skills = skillMgr["skillManager"].AsArray;
                            if (skills != null)
                            {
                                for (int i = 0; i < skills.Count; ++i)
                                {
                                    // Each entry's "key" is a skill id string registered with the
                                    // skill manager; this list later feeds GetSkillMinLevel and
                                    // UseSkill.
                                    GetSkillMgr().RegisterSkill(skills[i]["key"]);
                                }
                            }
                            m_skillExp = skillMgr["skillExp"].AsInt;
                        }
                        JSONClass defender = attacker["defender"].AsObject;
                        // defender is read without a presence check, so this block expects every
                        // "attacker" to contain "defender" with a "camp".
                        m_compId = defender["camp"].AsInt;
                        if (defender.ContainsKey("m_buffManager"))
                        {
                            JSONClass bm = defender["m_buffManager"].AsObject;
                            JSONArray bs = bm["buffManager"].AsArray;
                            // "time" on the buff manager is the moment the snapshot was saved; it
                            // is used below to age the timed buffs.
                            double curTime = bm["time"].AsDouble;
                            if (bs != null)
                            {
                                for (int i = 0; i < bs.Count; ++i)
                                {
                                    int key = bs[i]["key"].AsInt;
                                    double time = bs[i]["time"].AsDouble;
                                    t_buffBean buffBean = ConfigBean.getBean<t_buffBean, int>(key);
                                    // Buffs of type 6 are skipped entirely; the rest are re-added
                                    // with their stored time as duration.
                                    if (buffBean.t_buff_type != 6)
                                    {
                                        if (buffBean.t_owner_time_type == 1005)
                                        {
                                            // For owner time type 1005 the stored time is aged by
                                            // the time passed since the snapshot: with time 60000,
                                            // snapshot 1000000 and now 1030000, the result is
                                            // 60000 - 1030000 + 1000000 = 30000.
                                            time = time - TimeUtils.currentMilliseconds() + curTime;
                                        }
                                        // Buffs that have already run out (zero or negative time
                                        // left) are not re-added.
                                        if (time <= 0) continue;
                                        GetBuffMgr().AddBuff(key, (int)time);
                                    }
                                }
                            }
                        }

                        if (defender.ContainsKey("currentHp"))
                        {
                            SetCurrentHp(defender["currentHp"].AsFloat);
                        }

                        JSONClass entity = defender["Entity"].AsObject;
                        if(entity.ContainsKey("activityManager"))
                        {
                            JSONArray activitys = entity["activityManager"].AsArray;
                            if (activitys != null)
                            {
                                // Only the first entry of activityManager is looked at; Dieing
                                // queues a death command, Coma queues a coma command carrying the
                                // entry's "value", and Revive or other types queue nothing.
                                int activityType = activitys[0]["id"].AsInt;
                                switch ((CActivity.EActivityType)activityType)
                                {
                                    case CActivity.EActivityType.Dieing:
                                        CDeadCmd tempD=CClassCacheManager.New<CDeadCmd>();
                                        GetActivityCmdMgr().Add(tempD, false);
                                        break;
                                    case CActivity.EActivityType.Coma:
                                        StaticParam.cComaCmdParam.parameter = activitys[0]["value"];
                                        CComaCmd tempc = CClassCacheManager.New<CComaCmd>(StaticParam.cComaCmdParam);
                                        GetActivityCmdMgr().Add(tempc, false);
                                        break;
                                    case CActivity.EActivityType.Revive:
                                        break;
                                }
                            }
                        }
                        
                    }
                    // Titles are rebuilt from scratch: InitTitiels first marks every configured
                    // title inactive, then each owned, unexpired title is moved into m_titles by
                    // ChangeTitisl.
                    m_titles.Clear();
                    m_inactiveTitles.Clear();
                    InitTitiels();
                    if (data.ContainsKey("title"))
                    {
                        JSONClass title = data["title"].AsObject;
                        m_title = title["current"].AsInt;
                        JSONArray titles = title["titles"].AsArray;
                        for (int i = 0; i < titles.Count; i++)
                        {
                            JSONClass _title = titles[i]["value"].AsObject;
                            // A pastTime of -1 never expires; any other pastTime at or before now
                            // drops the title. If the dropped title is the current one, m_title
                            // becomes -1.
                            if (_title["pastTime"].AsDouble <= TimeUtils.currentMilliseconds() &&
                                _title["pastTime"].AsDouble != -1)
                            {
                                if (m_title == _title["id"].AsInt)
                                    m_title = -1;
                                continue;
                            }
                            ChangeTitisl(titles[i]["key"].AsInt, true, _title["pastTime"]);
                        }
                    }

                }
                if(data.ContainsKey("blackList"))
                {
                    // The block list is handed over to the chat service as a raw JSON array.
                    ChatService.GetInstance().InitByJson(data["blackList"].AsArray);
                }
                if (data.ContainsKey("vipManager"))
                {
                    JSONClass vipManager = data["vipManager"].AsObject;
                    m_vipLevel = vipManager["level"].AsInt;
                    m_vipExp = vipManager["exp"].AsInt;
                    m_vipRewardFlag = vipManager["rewardFlag"].AsInt;
                    if (vipManager.ContainsKey("market"))
                    {
                        JSONArray market = vipManager["market"].AsArray;
                        // The market list is rebuilt only when "market" exists; otherwise the
                        // entries from before remain.
                        m_blackMarketList.Clear();
                        for(int i = 0; i < market.Count; i++)
                        {
                            BlackMarketData bmd = new BlackMarketData();
                            bmd.id = market[i]["id"].AsInt;
                            bmd.isBuy = market[i]["buy"].AsBool;
                            Data.Beans.t_black_shopBean blacketBean = ConfigBean.getBean<t_black_shopBean, int>(bmd.id);
                            if (blacketBean != null)
                            {
                                bmd.vipLimit = blacketBean.t_vip_limit;
                            }
                            m_blackMarketList.Add(bmd);
                        }
                        // After loading, the list is ordered by VIP limit, the same as after
                        // RefreshBlackMarketData.
                        BlackMarketSort();
                    }
                    if(vipManager.ContainsKey("monthCard"))
                    {
                        JSONArray monthCard = vipManager["monthCard"].AsArray;
                        m_monthCardData.Clear();
                        for(int i = 0; i < monthCard.Count; i++)
                        {
                            // The expiry is stored as the double's string form, and isAdd true
                            // means new cards are appended and existing ids updated.
                            SetMonthCard(monthCard[i]["id"].AsInt, "" + monthCard[i]["time"].AsDouble, false, true);
                        }
                    }
                }

                if(data.ContainsKey("dayClearActiveState"))
                {
                    JSONArray activitys = data["dayClearActiveState"].AsArray;
                    for (int i = 0; i < activitys.Count; ++i)
                    {
                        // Entries are keyed by id modulo 100000000, the last eight decimal digits.
                        // For example, 123456789012345 becomes 56789012345 after the first modulus
                        // and 89012345 after the second, and the full id is kept as the entry's
                        // key string.
                        long keyId = (long)activitys[i]["id"].AsDouble;
                        long temp1 = keyId % 100000000000;
                        long temp2 = temp1 % 100000000;
                        int value = activitys[i]["value"].AsInt;

                        if (m_activeReceiveStataMap.ContainsKey((int)temp2))
                        {
                            m_activeReceiveStataMap[(int)temp2].state = value;
                            m_activeReceiveStataMap[(int)temp2].key = keyId.ToString();
                        }
                        else
                        {
                            ActivityData activityData = new ActivityData();
                            activityData.state = value;
                            activityData.key = keyId.ToString();;
                            m_activeReceiveStataMap.Add((int)temp2, activityData);
                        }
                    }
                }


                if (data.ContainsKey("activeState"))
                {
                    JSONArray activitys = data["activeState"].AsArray;
                    for (int i = 0; i < activitys.Count; ++i)
                    {
                        // Entries in "activeState" go through AddActiveReceive, which uses the
                        // same keying as the loop above, so a later entry with the same
                        // eight-digit key overwrites an earlier one.
                        AddActiveReceive((long)activitys[i]["id"].AsDouble, activitys[i]["value"].AsInt);
                    }
                }

                if(data.ContainsKey("guildId"))
                {
                    // Assigns the JSON node through SimpleJSON's implicit string conversion.
                    m_guildId = data["guildId"];
                }
            }
            else
            {
                Debuger.Err("主角实例数据json解析出错: ", resPlayerInfo.data);
                return false;
            }

            // data is known to be non-null here, because the null case returned above.
            if (data.ContainsKey("createTime"))
            {
                // createTime is milliseconds; integer division gives seconds, so 1500000000123
                // becomes 1500000000. The string form is sent to the SDK by SetGameRoleInfo.
                long time = long.Parse(data["createTime"]);
                time /= 1000;
                Debug.Log("================>>>>>>>>>>>>>>>>>>>>>>createTime" + time);
                m_roleCreateTime = "" + time;
            }

            // The model and temporary model names come from the job config for the profession set
            // earlier in this method; if there is no job bean, the previous names stay.
            t_jobBean jobBean = ConfigBean.getBean<t_jobBean, int>(GetProfession());
            if (jobBean != null)
            {
                SetResName(jobBean.t_model);
                SetTempResName(jobBean.t_model_temp);
            }

            // The true flag marks this SDK report as coming from character setup, unlike
            // level-ups, which pass false.
            SetGameRoleInfo(true);
            
            return true;
        }

        private void _MountWingsUpDownRole(IParam Param)
        {
            // A parameter of the wrong type logs its runtime type name; a null Param would throw
            // on GetType inside that log call.
            StaticParam.MountWingsUpDownRoleParam MountWingsUpDownRoleParam = Param as StaticParam.MountWingsUpDownRoleParam;
            if (MountWingsUpDownRoleParam != null)
            {
                bool active = MountWingsUpDownRoleParam.active;
                string showid = MountWingsUpDownRoleParam.showid;
                int system = MountWingsUpDownRoleParam.system;

                // A system value of 2 sends showid to SetWingsId; every other value sends it to
                // SetMountId together with m_curId.
                if (system == 2)//坐骑
                {
                    SetWingsId(showid);
                }
                else
                {
                    SetMountId(showid, MountWingsUpDownRoleParam.m_curId);
                }
            }
            else
            {
                Debuger.Err("_MountWingsUpDownRole 参数异常: ", Param.GetType().FullName);
            }
        }

        /// <summary>
        /// PK状态下，设置实体ID并加入实体管理器(角色ID是自己的就统一为RoleId,其他玩家还用老的)
        /// </summary>
        /// <param name="id"></param>
        public void SetEntityID(int id)
        {
            _SetEntityID(id);
        }

        public int GetLineId()
        {
            return this.m_lineId;
        }

        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Role;
        }

        /// <summary>
        /// The first call takes a CRole from the class cache, which presumably runs FakeCtr; later
        /// calls return the same object until DestoryMe clears it.
        /// </summary>
        public static CRole GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CRole>();
            }
            
            return m_instance;
        }

        public override void SetPosition(Vector3 pos)
        {
            base.SetPosition(pos);

            // Every position change, including the one inside StopMove, broadcasts the new
            // position through a shared static parameter object.
            StaticParam.ChangePostionEventParam.m_postion = this.GetPosition();
            Global.g_eventDispatcher.DispatchEvent(EEventID.RolePosChange_Event, StaticParam.ChangePostionEventParam);
        }

        public override void StopMove(Vector3 pos, Vector3 forward)
        {
            SetPosition(pos);
            SetDirection(forward, true);
            // Clearing the way points keeps a pending path from moving the role on after the stop.
            GetWayPoints().Clear();
            
            CActivity a = GetActivityMgr().GetFirstActivity();
            if (a != null)
            {
                // The first activity is popped only when the entity state is Idle or Fly; in other
                // states it is left to finish.
                if (GetState() == CEntity.EEntityState.Idle || GetState() == CEntity.EEntityState.Fly)
                    GetActivityMgr().PopActivity();
            }
        }

        //使用技能
        public override void UseSkill(string skillID, CActivity target = null)
        {
            // No skill is started while an attack-blocking mark is set or activity commands are
            // still queued.
            if (GetMarkMgr().IsNoMark(EMark.Attack) == false || GetActivityCmdMgr().IsEmpty() == false)
                return;
            
            {
                CSkill skill = GetSkillMgr().GetSkill(skillID);
                if (skill != null)
                {
                    // CanUse is given the player's current input target and returns the entity the
                    // skill will hit, or null if it cannot be used now.
                    CEntity selectEntity = skill.CanUse(CPlayerInput.GetInstance().GetCurrentTarget());
                    if (selectEntity != null)
                    {
                        t_skillBean skillbean = ConfigBean.getBean<t_skillBean, string>(skillID);
                        if (skillbean == null)
                        {
                            Debuger.Log("技能bean不存在: " + skillID);
                            return;
                        }
                        // If a dash is allowed, the dash timer restarts and a dash activity runs
                        // first, followed by the skill activity. Otherwise the target must already
                        // be within t_distance/100 world units, or nothing happens.
                        if (CanTriggerDash(skillbean, selectEntity.GetEntityID()))
                        {
                            m_lastTriggerDash = Time.realtimeSinceStartup;
                            CActivity first = _BuildDashActivity(skillID, selectEntity.GetPosition());
                            CActivity second = _BuildUseSkillActivity(skillID, selectEntity);
                            GetActivityMgr().ExcuteActivity(first, second);
                        }
                        else
                        {
                            if (skillbean != null)
                            {
                                if (Vector3.Distance(GetPosition(), selectEntity.GetPosition()) > skillbean.t_distance / 100f) //这个技能需要接近
                                    return;
                            }
                            CActivity a = _BuildUseSkillActivity(skillID, selectEntity);
                            // Goes through the base UseSkill with the config's skill id and the
                            // prebuilt activity, while the dash path calls ExcuteActivity
                            // directly.
                            base.UseSkill(skillbean.t_skill_id, a);
                        }

                        // Both branches that reach here mark the skill used and raise
                        // UseSkillSuccess_Event with the config skill id.
                        skill.SkillUsed();

                        StaticParam.UseSkillSucessEventParam.m_skillId = skillbean.t_skill_id;
                        GetEventDispatcher().DispatchEvent(EEventID.UseSkillSuccess_Event, StaticParam.UseSkillSucessEventParam);
                    }
                    else if (skill.Usable())//如果技能到了时间却没有释放出来, 就要通知一下轮盘让他看起来刷新cd
                    {
                        // When the skill is off cooldown but found no target, a configured tip is
                        // shown and InputInterruptSkill is raised so the skill wheel refreshes its
                        // cooldown display.
                        t_languageBean tb = ConfigBean.getBean<t_languageBean, int>(103009);
                        if (tb != null)
                        {
                            LuaBrigde.GetInstance().ShowTip(1, tb.t_content);
                        }
						Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill, null);
                    }
                }
            }
        }
        
        private CActivity _BuildUseSkillActivity(string skillId, CEntity selectEntity)
        {
            // When the selected entity is the role itself, the facing uses the current input
            // target; otherwise it uses the selected entity. If neither exists, the current
            // direction is kept.
            CEntity t = CPlayerInput.GetInstance().GetCurrentTarget();
            if (selectEntity is CRole == false)
                t = selectEntity;
            Vector3 dir = this.GetDirection();
            if (t != null)
                dir = t.GetPosition() - GetPosition();
            StaticParam.CUseSkillActivityParam useSkillActivityParam = CClassCacheManager.New<StaticParam.CUseSkillActivityParam>();
            useSkillActivityParam.entity = this;
            useSkillActivityParam.skillID = skillId;
            useSkillActivityParam.selectId = selectEntity.GetEntityID();
            useSkillActivityParam.dir = dir;
            // selectPos is the caster's own position, not the target's.
            useSkillActivityParam.selectPos = GetPosition();
            useSkillActivityParam.fromTime = 0;
            CActivity useSkillActivity = CClassCacheManager.New<CRoleUseSkillActivity>(useSkillActivityParam);
            // The pooled parameter object goes back to the cache right after New, so it is only
            // relied on during activity construction.
            CClassCacheManager.Delete(useSkillActivityParam);
            return useSkillActivity;
        }

        private CActivity _BuildDashActivity(string skillID, Vector3 targetPos)
        {
            // Uses one shared static parameter object instead of a pooled one; each call
            // overwrites its fields before building the dash activity.
            StaticParam.dashParam.entity = this;
            StaticParam.dashParam.targetPos = targetPos;
            StaticParam.dashParam.skillId = skillID;
            return CClassCacheManager.New<CDashActivity>(StaticParam.dashParam);
        }

        public bool CanTriggerDash(t_skillBean sb, int selectId)
        {
            // A skill can dash only if t_teleport is non-zero and t_teleport_behavior splits on
            // '+' into at least four parts: index 1 is the extra reach and index 3 the cooldown in
            // milliseconds.
            if (sb.t_teleport == 0)
                return false;

            string[] s = sb.t_teleport_behavior.Split('+');
            if(s.Length < 4)
            {
                Debuger.Log("突进参数长度不合理: " + s.Length);
                return false;
            }
            int cd = int.Parse(s[3]);
            // Elapsed real time is turned into milliseconds for comparison: a cd of 3000 with 2.5
            // s since the last dash gives 2500 < 3000, so no dash.
            float curTime = (Time.realtimeSinceStartup - m_lastTriggerDash) * 1000;
            if (curTime < cd)
            {
                Debuger.Log("突进未冷却: " + curTime);
                return false;
            }
            CDefender defender = CEntityManager.GetInstance().GetEntity(selectId) as CDefender;//要攻击的目标
            if (defender == null)
                return false;
            CMover mover = this as CMover;//攻击起始者
            if (mover == null)
                return false;

            Vector3 targetPos = defender.GetPosition();
            
            // Distances are compared in hundredths of a world unit: 5 world units apart gives dis
            // 500. With t_distance 300 a normal attack would not reach, so a dash is considered.
            float dis = Vector3.Distance(GetPosition(), targetPos) * 100;//两方距离
            if (dis <= sb.t_distance)//小于技能距离认为是一次普通攻击，不触发突进技能
                return false;

            // The dash reach is t_distance plus s[1]: with 300 and 500 the target may be up to 800
            // away, so dis 500 passes but 900 fails.
            if(int.Parse(s[1]) + sb.t_distance < dis)
            {
                return false;
            }

            bool canJump = true;

            // The straight line to the target is sampled at fractions gap, 2*gap and so on, below
            // 1. With a minimum tile size of 1 and dis 500, gap is 0.002, so there are 499
            // samples, and any unwalkable sample cancels the dash.
            float gap = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / dis;
            float addGap = gap;
            Vector3 arPos = GetPosition();
            while (addGap < 1)
            {
                arPos = Vector3.Lerp(GetPosition(), targetPos, addGap);
                if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(arPos), 1) == false)//越障碍物的时候不能足够检测
                {
                    canJump = false;
                    break;
                }
                addGap += gap;
            }

            if (canJump)
            {
                Debuger.Log("触发突进，两者之间的距离为：" + dis);
                return true;
            }
            return false;
        }

        //进地图
        public override void EnterMap()
        {
            base.EnterMap();
            ToggleCollider(false);

            // The death listener added here is removed in LeaveMap; both use the role's own
            // dispatcher, not the global one.
            GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, _OnEntityDead, this);
            GetEventDispatcher().DispatchEvent(EEventID.RoleEnterMap_Event, null);
        }

        //出地图
        public override void LeaveMap()
        {
            base.LeaveMap();
            // Leaving a map always clears isHang.
            isHang = false;

            GetEventDispatcher().RemoveEventListener(EEventID.EntityDead_Event, _OnEntityDead, this);
            GetEventDispatcher().DispatchEvent(EEventID.RoleLeaveMap_Event, null);
        }
        #region 事件回调

        void _OnLuaInitOver(IParam param)
        {
            // Copies the equipment and fashion data provided by Lua into the inherited fields and
            // then rebuilds the model, which also turns the collider off.
            LuaParam.CRoleLuaInitOverParam roleLuaInitOverParam = (LuaParam.CRoleLuaInitOverParam)param;
            roleLuaInitOverParam.GetEquip(ref m_showEquip);
            roleLuaInitOverParam.GetFashion(ref m_fashions);
            _RefreshOutline((IParam)null);
        }

        private void _OnEntityDead(IParam obj)
        {
            // Reports the role's death globally, reusing the skill-result parameter with
            // m_sucessful set to false.
            StaticParam.RoleUseSkillEventParam.m_sucessful = false;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleDie, StaticParam.RoleUseSkillEventParam);
        }

        void _InputAttack(object[] obj)
        {
            // Expects the skill id at index 1 of the argument array; shorter or null arrays are
            // ignored.
            if(obj != null && obj.Length >= 2)
                UseSkill((string)obj[1], null);
        }
        #endregion

        #region 事件监听

        public override void _CreateHangPointWnd()
        {
            // The flag is set before the hang point is created, and the hang point receives the
            // name, good/evil state, attack sign, guild data and the map's HP-display setting.
            m_wndIsShow = true;
            StaticParam.CCreateHangingPointEventParam hangingPoint = new StaticParam.CCreateHangingPointEventParam();
            hangingPoint.m_role = this;
            hangingPoint.m_name = GetNickname();
            hangingPoint.m_goodEvilState = m_goodEvilState;
            hangingPoint.m_attackSign = m_attackSign;
            hangingPoint.m_isShowHp = CMap.GetInstance().GetIsShowHP();
            hangingPoint.m_GuildName = m_guildName;
            hangingPoint.m_GuildJob = m_guildJob;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Playe, hangingPoint);
        }

        public override void _RemoveHangPointWnd()
        {
            base._RemoveHangPointWnd();
            m_wndIsShow = false;
        }

        public void SetHangPointWndState(bool isShow)
        {
            // The state-change event fires only on a real change, so repeated calls with the same
            // value are silent.
            if (m_wndIsShow == isShow)
            {
                return;
            }
            m_wndIsShow = isShow;
            GetEventDispatcher().DispatchEvent(EEventID.RoleHangPointStateChange, null);
        }

        public bool GetHangPointWndState()
        {
            return m_wndIsShow;
        }
        #endregion

        //刷新
        public override void Update(float dt)
        {
            base.Update(dt);

            // The AI manager is advanced after the base update, so it sees this frame's state.
            if (m_aiMgr != null)
                m_aiMgr.Update(dt);
        }

        public override void StartMove(List<Vector3> nodes, params CActivity[] datas)
        {
            if(nodes != null)
            {
                // The new nodes are joined onto the current position; if the first way point does
                // not match it afterwards, only a log message is written.
                m_wayPoints.Join(nodes, GetPosition());
                if (m_wayPoints.GetWayPos()[0] != GetPosition())
                {
                    Debuger.Log("join后的路径点第一个不是当前位置!!");
                }
                Global.g_eventDispatcher.DispatchEvent(EEventID.FindPathList, null);
            }
            
            // Queued activities run even when nodes is null, so this can start actions with no
            // path.
            GetActivityMgr().ExcuteActivity(datas);
        }

        public CAIManager GetAIManager()
        {
            return m_aiMgr;
        }

        private void InitTitiels()
        {
            // Adds one inactive entry for each configured title; ChangeTitisl then moves owned
            // ones out.
            List<t_titleBean> list = ConfigBean.getAllBean<t_titleBean>();
            for (int i = 0; i < list.Count; i++)
            {
                TitleData td = new TitleData();
                td.id = list[i].t_title_id;
                m_inactiveTitles.Add(td);
            }
        }
        /// <summary>
        /// 改变称号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isAdd"></param>
        /// <returns>true=已有称号更新时间,其余情况为false</returns>
        public bool ChangeTitisl(int id, bool isAdd, string time)
        {
            // Adding an id already owned only updates its expiry and returns true. Otherwise a new
            // owned entry is appended and the id is removed from the inactive list, and the result
            // is false. Removing appends an inactive entry and drops the owned one, also returning
            // false.
            if (isAdd)
            {
                for (int i = 0; i < m_titles.Count; i++)
                {
                    if (m_titles[i].id == id)
                    {
                        m_titles[i].pastTime = time;
                        return true;
                    }
                }
                TitleData td = new TitleData();
                td.id = id;
                td.pastTime = time;
                m_titles.Add(td);

                for (int i = 0; i < m_inactiveTitles.Count; i++)
                {
                    if (m_inactiveTitles[i].id == id)
                    {
                        m_inactiveTitles.RemoveAt(i);
                        return false;
                    }
                }
            }
            else
            {
                TitleData td = new TitleData();
                td.id = id;
                m_inactiveTitles.Add(td);

                for (int i = 0; i < m_titles.Count; i++)
                {
                    if (m_titles[i].id == id)
                    {
                        m_titles.RemoveAt(i);
                        return false;
                    }
                }
            }

            return false;
        }

        public List<TitleData> GetTitiels()
        {
            return m_titles;
        }
        public List<TitleData> GetInactiveTitiels()
        {
            return m_inactiveTitles;
        }

        /// <summary>
        /// 改变角色属性
        /// </summary>
        public float ChangeProperty(EPropertyType propertyType, EPropertyFlag propertyFlag, int value)
        {
            // GOODEVIL, EXP and FIGHTPOWER add the value as a delta, while TRANSFERLEVEL, LEVEL,
            // CULTIVATION and SKILLEXP set it; result is the new stored value.
            int result = 0;
            int tempValue = value;
            if (propertyType == EPropertyType.GOODEVIL)
            {
                _ChangeGoodEvil(value);
                result = m_goodEvil;
            }
            else if (propertyType == EPropertyType.TRANSFERLEVEL)//提升转职等级
            {
		        // For transfer level and level, the event's change value is new minus old: level
		        // 10 set to 12 reports result 12 and change 2.
		        tempValue = value - m_transferLevel;
                _ChangeTransferLevel(value);
                result = m_transferLevel;
            }
            else if (propertyType == EPropertyType.LEVEL)
            {
		        tempValue = value - m_level;
                // A level change also plays the level-up effect, raises RoleLevelUp, shows
                // stat-gain tips for the new level, and re-reports role info to the SDK.
                SetLevel(value);
                result = value;
                LevelUpEffect();
                Global.g_eventDispatcher.DispatchEvent(EEventID.RoleLevelUp, null);
                _OnChangePropertyTips();
                SetGameRoleInfo(false);
            }
            else if (propertyType == EPropertyType.CULTIVATION)
            {
		        result = value;
                m_cultivation = value;
            }
            else if (propertyType == EPropertyType.EXP)//提升经验
            {
                _ChangeExp(value);
                result = m_currentExp;
            }
            else if (propertyType == EPropertyType.FIGHTPOWER)
            {
                _ChangePower(value);
                result = m_fightPower;
            }
            else if(propertyType == EPropertyType.SKILLEXP)
            {
                result = value;
                m_skillExp = value;
            }
            else
            {
                // Other property types are handled by the base class and return early, so
                // ChangeProperty_Event is not dispatched from this method for them.
                result = (int)base.ChangeProperty(propertyType, propertyFlag, value);
                return result;
            }

            // The shared static event parameter is filled in full right before dispatch, so
            // listeners must read it during the call.
            StaticParam.ChangePropertyEventParam.m_propertyType = propertyType;
            StaticParam.ChangePropertyEventParam.m_result = result;
            StaticParam.ChangePropertyEventParam.m_changeValue = tempValue;
            StaticParam.ChangePropertyEventParam.m_entityId = GetEntityID();
            GetEventDispatcher().DispatchEvent(EEventID.ChangeProperty_Event, StaticParam.ChangePropertyEventParam);

            return result;
        }

        //属性变化弹出提示
        public void _OnChangePropertyTips()
        {
            // The player config is looked up by "transferLevel+level"; for transfer level 1 at
            // level 12 the key is "1+12".
            string tempStr = string.Format("{0}+{1}", GetPropertyWithType(EPropertyType.TRANSFERLEVEL), GetLevel());
            t_playerBean tempBean = ConfigBean.getBean<t_playerBean, string>(tempStr);
            if (tempBean != null)
            {
                t_languageBean tempLanguage;
                // Each non-zero stat gain in that config row shows one formatted tip, in the fixed
                // order max HP, attack, defence, crit, crit resistance, hit and dodge.
                if (tempBean.t_maxhp != 0)
				{
                    tempLanguage = ConfigBean.getBean<t_languageBean, int>(110021);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_maxhp));
                    }
				}
				if (tempBean.t_attack_up != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110022);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_attack_up));
                    }
				}
				if (tempBean.t_attack_down != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110023);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_attack_down));
                    }
				}
				if (tempBean.t_def_up != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110024);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_def_up));
                    }
				}
				if (tempBean.t_def_down != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110025);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_def_down));
                    }
				}
				if (tempBean.t_crit != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110026);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_crit));
                    }
				}
				if (tempBean.t_crit_oppose != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110027);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_crit_oppose));
                    }
				}
				if (tempBean.t_hit != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110028);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_hit));
                    }
				}
				if (tempBean.t_dodage != 0)
				{
					tempLanguage = ConfigBean.getBean<t_languageBean, int>(110029);
                    if(tempLanguage != null)
                    {
                        CLevelTips.GetInstance().ShowTips(string.Format(tempLanguage.t_content, tempBean.t_dodage));
                    }
				}
            }
        }

        public override float GetPropertyWithType(EPropertyType propertyType)
        {
            // Role-specific properties come from this class's fields, and all other property types
            // are handled by the base class.
            switch (propertyType)
            {
                case EPropertyType.GOODEVIL:
                    return m_goodEvil;
                case EPropertyType.TRANSFERLEVEL:
                    return m_transferLevel;
                case EPropertyType.LEVEL:
                    return GetLevel();
                case EPropertyType.CULTIVATION:
                    return m_cultivation;
                case EPropertyType.EXP:
                    return m_currentExp;
                case EPropertyType.FIGHTPOWER:
                    return m_fightPower;
                case EPropertyType.SKILLEXP:
                    return m_skillExp;
                default:
                    return base.GetPropertyWithType(propertyType);
            }
        }

        public void CurrencyChanged(int currencytype, int value)
        {
            // Values are absolute totals, not deltas; codes other than -1, -2 and -4 change
            // nothing but still raise PackageCurrencyChanged.
            if(currencytype == -2)
            {
                m_money = value;
            }else if(currencytype == -4)
            {
                m_bindMoney = value;
            }else if(currencytype == -1)
            {
                // A gold tip appears only on an increase: going from 100 to 150 shows 50, and a
                // decrease shows nothing.
                if(value - m_gold > 0)
                {
                    CExpAndGoldTips.GetInstance().ShowTips(110032, value - m_gold);
                }
                m_gold = value;
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.PackageCurrencyChanged, null);
        }

        public int GetMoney()
        {
            return m_money;
        }

        public int GetBindMoney()
        {
            return m_bindMoney;
        }

        public int GetGold()
        {
            return m_gold;
        }

        private int _ChangePower(int value)
        {
            // Adds to fighting power and returns the delta, not the new total.
            m_fightPower += value;
            return value;
        }

        private int _ChangeExp(int value)
        {
            m_currentExp += value;
            return value;
        }

        private int _ChangeGoodEvil(int value)
        {
            m_goodEvil += value;
            return value;
        }
        
        private int _ChangeTransferLevel(int value)
        {
            // Unlike the other helpers, this replaces the transfer level instead of adding to it.
            m_transferLevel = value;
            return value;
        }

        public void SetLineId(int id)
        {
            this.m_lineId = id;
        }

        /// <summary>
        /// 设置模式
        /// </summary>
        /// <param name="mode">模式的数值</param>
        public void SetPKMode(CPlayer.EPKMode mode)
        {
            this.m_pkMode = mode;
        }

        public int GetExpToCultivationTimes()
        {
            return m_expToCultivationTimes;
        }

        public void SetExpToCultivationTimes(int num)
        {
            m_expToCultivationTimes = num;
        }

        public void DestoryMe()
        {
            // Acts on the static instance rather than on this, so calling it on any CRole releases
            // the shared role; the next GetInstance then creates a new one.
            if(m_instance != null)
            {
                CClassCacheManager.Delete(m_instance);
                m_instance = null;
            }
        }

        public int GetVipExp()
        {
            return m_vipExp;
        }

        public void SetVipExp(int exp)
        {
            m_vipExp = exp;
        }

        public int GetVipRewardFlag()
        {
            return m_vipRewardFlag;
        }

        public void SetVipRewardFlag(int rewardFlag)
        {
            m_vipRewardFlag = rewardFlag;
        }

        public List<BlackMarketData> GetBlackMarketDatas()
        {
            return m_blackMarketList;
        }

        public void SetMonthCardReceiveState(int id, bool isReceive)
        {
            // Only the first card with a matching id is changed; an unknown id is ignored.
            for(int i = 0; i < m_monthCardData.Count; i++)
            {
                if(id == m_monthCardData[i].id)
                {
                    m_monthCardData[i].isReceive = isReceive;
                    return;
                }
            }
        }

        /// <summary>
        /// If the id exists, isAdd false removes it; otherwise the card is updated, with the expiry
        /// changed only when time is non-empty. If the id is missing, a card is added only when
        /// isAdd is true.
        /// </summary>
        public void SetMonthCard(int id, string time, bool isReceive, bool isAdd)
        {
            for(int i = 0; i < m_monthCardData.Count; i++)
            {
                if(id == m_monthCardData[i].id)
                {
                    if(!isAdd)
                    {
                        m_monthCardData.RemoveAt(i);
                    }
                    else
                    {
                        if(!string.IsNullOrEmpty(time))
                        {
                            m_monthCardData[i].timer = time;
                        }
                        m_monthCardData[i].isReceive = isReceive;
                    }
                    return;
                }
            }
            if(isAdd)
            {
                MonthCardData mcd = new MonthCardData();
                mcd.id = id;
                mcd.timer = time;
                mcd.isReceive = isReceive;
                m_monthCardData.Add(mcd);
            }
        }

        /// <summary>
        /// Returns the stored object itself, so callers changing it change the role's data; null
        /// means no card with that id.
        /// </summary>
        public MonthCardData GetMonthCard(int id)
        {
            for(int i = 0; i < m_monthCardData.Count; i++)
            {
                if(id == m_monthCardData[i].id)
                {
                    return m_monthCardData[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取活跃奖励领取状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActivityData GetActiveReceiveStata(int id)
        {
            // id must already be the eight-digit key produced by AddActiveReceive, not the full
            // id.
            if(m_activeReceiveStataMap.ContainsKey(id))
            {
                return m_activeReceiveStataMap[id];
            }
            return null;
        }

        /// <summary>
        /// 设置活跃奖励领取状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        public void SetActiveReceiveStata(int id, int state)
        {
            // Only existing entries are updated; an unknown key is ignored.
            if (m_activeReceiveStataMap.ContainsKey(id))
            {
                m_activeReceiveStataMap[id].state = state;
            }
        }

        /// <summary>
        /// 移除活跃奖励领取状态
        /// </summary>
        /// <param name="id"></param>
        public void RemoveActiveReceive(int id)
        {
            if (m_activeReceiveStataMap.ContainsKey(id))
            {
                m_activeReceiveStataMap.Remove(id);
            }
        }

        /// <summary>
        /// 添加活跃奖励领取状态
        /// </summary>
        /// <param name="id">活动奖励激活开始时间</param>
        /// <param name="state">状态</param>
        public void AddActiveReceive(long id, int state)
        {
            // Keying matches the InitInstance loop: the id modulo 100000000, so 123456789012345
            // maps to 89012345, and a repeated key overwrites both state and full id.
            long temp1 = id % 100000000000;
            long temp2 = temp1 % 100000000;
            if (m_activeReceiveStataMap.ContainsKey((int)temp2))
            {
                m_activeReceiveStataMap[(int)temp2].state = state;
                m_activeReceiveStataMap[(int)temp2].key = id.ToString();
            }
            else
            {
                ActivityData activityData = new ActivityData();
                activityData.state = state;
                activityData.key = id.ToString();
                m_activeReceiveStataMap.Add((int)temp2, activityData);
            }
        }

        public void SetBlackMarketData(int id, bool isBuy)
        {
            // Only the first matching entry is updated; an unknown id is logged as an error and
            // nothing changes.
            for(int i = 0; i < m_blackMarketList.Count; i++)
            {
                if(id == m_blackMarketList[i].id)
                {
                    m_blackMarketList[i].isBuy = isBuy;
                    return;
                }
            }
            Debuger.Err("改变的黑市商品不存在", id);
        }

        public void RefreshBlackMarketData(int[] ids)
        {
            // Replaces the whole list with the given ids, all marked not bought, with VIP limits
            // taken from config where a bean exists.
            m_blackMarketList.Clear();
            for(int i = 0; i < ids.Length; i++)
            {
                BlackMarketData bmd = new BlackMarketData();
                bmd.id = ids[i];
                bmd.isBuy = false;
                Data.Beans.t_black_shopBean blacketBean = ConfigBean.getBean<t_black_shopBean, int>(bmd.id);
                if (blacketBean != null)
                {
                    bmd.vipLimit = blacketBean.t_vip_limit;
                }
                m_blackMarketList.Add(bmd);
            }
            BlackMarketSort();
        }

        private void BlackMarketSort()
        {
            m_blackMarketList.Sort(delegate(BlackMarketData a, BlackMarketData b)
            {
                // Sorts in ascending order of VIP limit.
                return a.vipLimit - b.vipLimit;
            });
        }

        public override bool BuffAble(CEntity entity)
        {
            // Null, non-defender or dead targets never accept buffs.
            CDefender defender = entity as CDefender;
            if (defender == null || defender.IsDead())
                return false;

            //自己和小弟混战宠物别人不能给自己加buff
            if (entity is CPet)
            {
                // A pet accepts buffs only when its player id equals this role's entity id.
                return (entity as CPet).GetPlayerId() == GetEntityID() ? true : false;
            }
            if (entity is CMonster)
            {
                return false;
            }
            if (entity is CEscort)
            {
                return false;
            }
            if (entity is CNPC)
            {
                return false;
            }
            // Any CRole accepts buffs; monsters, escorts, NPCs and other entity types do not.
            if (entity is CRole)
            {
                return true;
            }
            return false;
        }

        public override bool DebuffAble(CEntity entity)
        {
            CDefender defender = entity as CDefender;
            if (defender == null || defender.IsDead())
                return false;
            // The order of the type checks matters: CRole must be tested before the general
            // CPlayer branch, otherwise the role would fall into the PK-mode rules.
            if (entity is CPet)
            {
                return false;
            }
            else if (entity is CMonster)
            {
                // A monster with template id 1035 in this role's own camp cannot be debuffed;
                // every other monster can.
                if ((entity as CMonster).GetTemplateID<int>() == 1035
                    && defender.GetCompId() == GetCompId())
                    return false;
                return true;
            }
            else if (entity is CEscort)
            {
                // An escort with a live owner is judged like its owner, through recursion; one
                // without an owner can be debuffed in any mode except PEACE.
                int ownerId = (entity as CEscort).GetOwnerId();
                CEntity e = CEntityManager.GetInstance().GetEntity(ownerId);
                if (e != null)//如果有主人优先挑战主人
                {
                    return DebuffAble(e);
                }
                else//如果没有主人,那么和玩家的条件是一样的
                {
                    if (m_pkMode == CPlayer.EPKMode.PEACE) return false;
                    return true;
                }
            }
            else if (entity is CNPC)
            {
                return false;
            }
            else if (entity is CRole)
            {
                return false;
            }
            else if (entity is CPlayer)
            {
                // Players at or below m_newPlayerLevel are protected whatever the PK mode.
                if ((entity as CPlayer).GetLevel() <= m_newPlayerLevel)
                    return false;

                // PEACE allows only players with the attack sign; TEAM excludes teammates (asked
                // from Lua); UNION excludes members of the same guild; CAMP excludes the same
                // camp; EVERYBODY allows all.
                switch (m_pkMode)
                {
                    case CPlayer.EPKMode.PEACE: //和平模式
                        //和平 只能攻击黄名或者开启pk模式的人
                        if ((entity as CPlayer).GetAttackSign()) return true;

                        return false;
                    case CPlayer.EPKMode.TEAM: //组队模式
                        if (LuaBrigde.GetInstance().CallLua<bool>("EntityIsInTeam", (entity as CPlayer).GetRoleId()))
                        {
                            return false;
                        }
                        return true;
                    case CPlayer.EPKMode.UNION: //公会模式
                        string guildId = LuaBrigde.GetInstance().CallLua<string>("GetRoleGuildId");
                        // A guild id of "-1" from Lua means the role is in no guild, so nobody is
                        // excluded.
                        if (guildId != "-1" && guildId == (entity as CPlayer).GetPlayerGuildId())
                            return false;

                        return true;
                    case CPlayer.EPKMode.CAMP: //阵营模式
                        {
                            long myCamp = GetCompId();
                            // A camp of -1 means no camp, so every player is a valid target.
                            if (myCamp != -1 && myCamp == (entity as CPlayer).GetCompId())
                                return false;
                            return true;
                        }
                    case CPlayer.EPKMode.EVERYBODY: //全体模式
                        return true;
                    case CPlayer.EPKMode.GOODEVIL: //善恶模式
                        //只能攻击黄名或者恶人
                        if ((entity as CPlayer).GetAttackSign() || (entity as CPlayer).GetGoodEvilState() > CPlayer.EGoodEvilState.GOODEVIL_YELLOW)
                            return true;
                        return false;
                }                
            }
            return false;
        }

        public void SetGameRoleInfo(bool isCreateRole)
        {
            // Guild name, server id and server name come from Lua at call time, while level, VIP
            // level, diamond balance, id, name and creation time come from this role's current
            // fields.
            GameRoleInfo gameRole = new GameRoleInfo();
            gameRole.partyName = LuaBrigde.GetInstance().CallLua<string>("GetRoleGuildName");
            gameRole.serverID = LuaBrigde.GetInstance().CallLua<string>("GetServerId");
            gameRole.serverName = LuaBrigde.GetInstance().CallLua<string>("GetServerName");
            gameRole.vipLevel = string.Format("{0}", m_vipLevel);
            gameRole.gameRoleLevel = string.Format("{0}", m_level);
            gameRole.gameRoleBalance = string.Format("{0}", m_money);
            gameRole.gameRoleID = m_roleId;
            gameRole.gameRoleName = m_name;
            gameRole.roleCreateTime = m_roleCreateTime;
            // The flag passed on tells the SDK whether this report comes from character setup
            // (true from InitInstance) or from an update such as a level-up.
            SDKManager.Singleton.UpdateRoleInfo(gameRole, isCreateRole);
        }

        public void SetMergeState(int merge)
        {
            // Stored as given and returned by GetMergeState; nothing else in this class reads it.
            m_merge = merge;
        }

        public int GetMergeState()
        {
            return m_merge;
        }
    }
    
}
