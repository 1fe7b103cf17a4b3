/*
 * Plays the player role automatically: it picks targets around a centre point, chooses skills,
 * attacks, walks to loot and walks back when idle. Initialize reads the skill list, the map's
 * search range and several global settings. Update then works in ticks of m_refreshTime; each tick
 * handles death and revive, the emergency transfer, keeping or reselecting the target through
 * entity visits, skill choice, and then attack or movement. Skill events feed back into this loop:
 * a used skill enters m_releasedSkills so the next choice moves to another skill, timers clear
 * that list, and failed skills or break timers reset m_passTime so the next Update acts at once.
 * Entering a map, a successful transfer, death without auto revive, or losing the target while the
 * hang-up pattern is off all set m_finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data.Beans;
using Tower;

namespace Tower
{
    /// <summary>
    /// 自动挂机AI
    /// </summary>
    public class CAIHangUp : CAIBase
    {
        /// <summary>
        /// 技能类型
        /// </summary>
        protected class SkillInfo : IClassCache
        {
            public string id = null;
            /// <summary>
            /// Leading '+' field of the skill id, used as the key into the skill button table to
            /// look up the skill's priority.
            /// </summary>
            public int type = 0;
            public CSkill skill = null;
        }
        
        /// <summary>
        /// 技能信息
        /// </summary>
        protected List<SkillInfo> m_skillList = new List<SkillInfo>();

        /// <summary>
        /// 已释放过的技能
        /// </summary>
        protected List<string> m_releasedSkills = new List<string>();

        /// <summary>
        /// Point that the search radius is measured from. Initialize sets it to the role's
        /// position, _Resume resets it while the role is idle, and SetCenter can move it.
        /// </summary>
        protected Vector3 m_centerPos;

        /// <summary>
        /// 半径
        /// </summary>
        protected float m_range;

        protected Vector3 m_targetPos = new Vector3();

        /// <summary>
        /// Entity id of the current target; -1 means no target.
        /// </summary>
        protected int m_targetId;

        /// <summary>
        /// Skill chosen by _GetBestSkill; empty when no skill qualifies.
        /// </summary>
        protected string m_toUseSkillId = null;

        /// <summary>
        /// Reach of the chosen skill, used to decide between attacking and moving closer.
        /// </summary>
        protected float m_skillDis = 0.0f;

        /// <summary>
        /// Distance to the current candidate during a target scan. Update sets it to -1 before
        /// scanning, so the first accepted entity is always taken.
        /// </summary>
        protected float m_miniEntityDis = 0.0f;

        /// <summary>
        /// Timer id of the pending clear of m_releasedSkills; 0 when none is pending.
        /// </summary>
        protected ulong m_clearTimerId = 0;

        /// <summary>
        /// Delay after a normal skill before m_releasedSkills is cleared.
        /// </summary>
        protected float m_clearTime = 0;

        protected bool m_transferUsed = false;

        protected bool m_revive = false;

        protected CRole m_role = null;

        protected bool m_isBagFull = false;

        protected float m_refreshTime = 0.5f;

        /// <summary>
        /// Time gathered toward the next tick. Setting it to m_refreshTime makes the next Update
        /// act at once.
        /// </summary>
        protected float m_passTime = 0.5f;

        protected bool m_showTip;

        protected bool m_useSuperSkill;

        /// <summary>
        /// Template id to hunt for. While it is non-null, target scans use _SelecKnownTarget
        /// instead of _SelectBestTarget.
        /// </summary>
        protected object m_knownTargetTmpId = null;

        protected int[] m_transfers;

        /// <summary>
        /// Item template ids that are picked up even when the bag is full.
        /// </summary>
        protected List<int> m_awaysPickItems = new List<int>();

        /// <summary>
        /// Item id needed for automatic revive; a value of 0 or less turns revive off.
        /// </summary>
        protected int m_reviveId;

        /// <summary>
        /// Whether the current map allows the emergency transfer.
        /// </summary>
        protected bool m_canTransfor;

        /// <summary>
        /// Set by _CheckHasDefender while _AutoTransfer scans for enemies.
        /// </summary>
        private bool m_hasEnemy = false;

        protected CGameSetting m_setting;


        /// <summary>
        /// 为栓Q功能一键挂机(自动采集奇遇物品，打怪，不切地图)
        /// </summary>
        private bool m_HangUpPattern = true;


        public CAIHangUp()
        { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // The rest of the class reads the role through this cast, so the AI expects to run on
            // a CRole.
            m_role = m_entity as CRole;
        }

        protected void _ClearReleasedSkills(IParam p = null)
        {
            m_clearTimerId = 0;
            m_releasedSkills.Clear();
        }

        /// <summary>
        /// Handles the role's successful skill use. A skill from the normal list other than its
        /// last entry schedules m_releasedSkills to be cleared after m_clearTime, and any other
        /// skill clears the list at once. Any pending clear is cancelled first, so the delay counts
        /// from the latest normal skill. Example: with normal list [a, b, c], using a or b restarts
        /// the timer, while c or a skill outside the list empties the list immediately. Each
        /// break-skill entry of the used skill also schedules _OnNormalSkillCDEnd after its value,
        /// which forces a tick at that point.
        /// </summary>
        protected void _OnSkillUsed(IParam p)
        {
            StaticParam.CUseSkillSucessEventParam param = p as StaticParam.CUseSkillSucessEventParam;
            string skillID = param.m_skillId;


            bool isNormalSkill = false;
            var normalList = m_role.GetNormalSkillList();
            int nIndex = normalList.IndexOf(skillID);
            isNormalSkill = nIndex >= 0 && nIndex < normalList.Count-1/*一键挂机里大招不计入m_releasedSkills中*/;


            if(m_clearTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_clearTimerId);
                m_clearTimerId = 0;
            }

            if(isNormalSkill)
            {
                m_clearTimerId = CTimerManager.GetInstance().AddDelay(m_clearTime, this, _ClearReleasedSkills);
            }
            else
            {
                _ClearReleasedSkills();
            }

            CSkill skill = m_role.GetSkillMgr().GetSkill(skillID);
            if(skill != null)
            {
                Dictionary<string, float>.Enumerator ie = skill.GetBreakSkillList().GetEnumerator();
                while(ie.MoveNext())
                {
                    CTimerManager.GetInstance().AddDelay(ie.Current.Value, this, _OnNormalSkillCDEnd);
                }
            }
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            m_role.GetEventDispatcher().AddEventListener(EEventID.UseSkillSuccess_Event, _OnSkillUsed, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.PlayerUseSkill, _OnSkillEnd, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
            m_role.GetEventDispatcher().AddEventListener(EEventID.TransforResult, _TransforResult, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SkillChange_Event, _OnSkillLevelUp, this);
            // A manual selection by the player replaces the current target, and later ticks keep
            // it for as long as it stays debuffable.
            Global.g_eventDispatcher.AddEventListener(EEventID.PlayerInputSelectEntity, _PlayerSelect, this);
        }

        private void _PlayerSelect(IParam ip)
        {
            IntParam p = ip as IntParam;
            if(p != null)
            {
                SetTarget(p.value);
            }
        }

        void _TransforResult(IParam p)
        {
            BoolParam bp = p as BoolParam;
            if(bp != null && bp.value)
            {
                // A successful transfer ends the hang-up.
                m_finished = true;
            }
        }

        /// <summary>
        /// Rebuilds m_skillList from every skill the role has. It runs on Initialize and whenever
        /// skills change, so priorities follow level-ups. The first '+' field of each id must parse
        /// as an integer.
        /// </summary>
        void _OnSkillLevelUp(IParam obj)
        {
            m_skillList.Clear();
            var allSkills = m_role.GetSkillMgr().GetAllSkills();
            for(int i = 0, iMax = allSkills.Count; i < iMax; ++i)
            {
                string[] ss = allSkills[i].Split('+');
                SkillInfo si = CClassCacheManager.New<SkillInfo>();
                si.id = allSkills[i];
                si.type = int.Parse(ss[0]);
                si.skill = m_role.GetSkillMgr().GetSkill(allSkills[i]);
                m_skillList.Add(si);
            }
        }

        protected void _OnSkillEnd(IParam param)
        {
            BoolParam bp = param as BoolParam;
            if(bp != null)
            {
                // A failed skill use forces a tick on the next Update, so another choice is made
                // without waiting.
                if(!bp.value)
                {
                    m_passTime = m_refreshTime;
                }
            }
        }

        protected void _OnNormalSkillCDEnd(IParam param)
        {
            m_passTime = m_refreshTime;
        }

        protected virtual void _RoleEnterMap(IParam p)
        {
            // Entering any map ends the hang-up; a new run reads that map's range again.
            m_finished = true;
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            m_role.GetEventDispatcher().RemoveEventListenerOfObj(this);
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            // Also cancels the clear timer and the break timers owned by this AI.
            CTimerManager.GetInstance().RemoveObj(this);
        }

        /// <summary>
        /// Resets the state for each run and reads configuration. The centre becomes the role's
        /// current position, and m_passTime starts at a full tick so the first Update acts at once.
        /// Without a map config entry the AI finishes here, and the settings read after that point
        /// keep their earlier values.
        /// </summary>
        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_knownTargetTmpId = null;
            m_HangUpPattern = true;
            m_setting = CGameSetting.GetInstance();
            m_centerPos = m_role.GetPosition();
            m_passTime = m_refreshTime;
            m_releasedSkills.Clear();
            _OnSkillLevelUp(null);

            m_awaysPickItems.Clear();
            t_globalBean glob = ConfigBean.getBean<t_globalBean, int>(10264);
            if(glob != null)
            {
                int val = 0;
                // Entries that are not integers are skipped.
                foreach(string s in glob.t_string_param.Split('+'))
                {
                    if(int.TryParse(s, out val))
                    {
                        m_awaysPickItems.Add(val);
                    }
                }
            }

            m_skillDis = 0.0f;
            m_targetId = -1;
            m_toUseSkillId = null;
            m_clearTimerId = 0;
            m_useSuperSkill = true;  
            _ClearReleasedSkills();
            m_transferUsed = false;

            t_mapBean entry = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            if(entry == null)
            {
                m_finished = true;
                return;
            }
            string[] aiSetting = entry.t_ai.Split('+');
            if(aiSetting != null && aiSetting.Length >= 2)
            {
                // The search radius is the second field divided by 100; for example "x+800" gives
                // 8.0.
                m_range = int.Parse(aiSetting[1]) / 100.0f;
            }

            t_globalBean glb = ConfigBean.getBean<t_globalBean, int>(10002);
            if(glb != null)
            {
                // Example: a value of 1500 gives a clear delay of 1.5.
                m_clearTime = glb.t_int_param / 1000.0f;
            }

            glb = ConfigBean.getBean<t_globalBean, int>(10079);
            if(glb != null)
            {
                // Config 10079 lists the transfer item ids in order of preference. m_transfers
                // stays null when this config is absent, and _AutoTransfer then skips the transfer.
                string[] ss = glb.t_string_param.Split('+');
                if(ss != null)
                {
                    int len = ss.Length;
                    m_transfers = new int[ss.Length];
                    for(int i = 0; i < len; ++i)
                    {
                        // int.Parse throws on any entry that is not a number, unlike the TryParse
                        // used for the pickup list.
                        m_transfers[i] = int.Parse(ss[i]);
                    }
                }
                else
                {
                    m_transfers = new int[0];
                }
            }

            glb = ConfigBean.getBean<t_globalBean, int>(10050);
            if(glb != null)
            {
                m_reviveId = glb.t_int_param;
            }

            m_canTransfor = true;
            if(entry != null)
            {
                m_canTransfor = entry.t_use_transmission == 1;
            }
            // m_showTip is set again on every run, so the toggle event is sent each time the AI
            // starts and stops.
            m_showTip = true;
        }

        protected override void _Resume()
        {
            base._Resume();
            // A resume moves the centre only when the role stands idle, so a resume during a move
            // keeps the old centre.
            if(m_role.GetActivityMgr().GetFirstActivity() is CIdleActivity)
            {
                m_centerPos = m_role.GetPosition();
            }
        }

        public override void Start()
        {
            base.Start();
            // Announces that hang-up is on so listeners can show it; Stop sends the matching
            // false.
            if(m_showTip)
            {
                BoolParam param = LuaParam.RoleHangUpTipParam;
                param.value = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.HangUpToggleEvent, param);
            }
        }

        public override void Stop()
        {
            base.Stop();
            if(m_showTip)
            {
                BoolParam param = LuaParam.RoleHangUpTipParam;
                param.value = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.HangUpToggleEvent, param);
            }
        }

        public void SetCenter(Vector3 pos)
        {
            m_centerPos = pos;
        }

        public void SetKnownTargetTmpId(object id)
        {
            m_knownTargetTmpId = id;
        }

        protected virtual void _MoveToTarget()
        {
            CEntity entity = CEntityManager.GetInstance().GetEntity(m_targetId);
            // Walks only when no Move mark blocks movement and no command is queued, so queued
            // commands go first.
            if(entity != null && m_role.GetMarkMgr().IsNoMark(EMark.Move)
                && m_role.GetActivityCmdMgr().IsEmpty())
            {
                m_targetPos = entity.GetPosition();
                // A target within 0.1 counts as reached.
                if(Vector3.Distance(m_targetPos, m_entity.GetPosition()) > 0.1f)
                {
                    CPlayerInput.GetInstance().CalculatePath(m_targetPos, 5000);
                }
            }
        }

        protected void _MoveToCenter()
        {
            if(m_role.GetMarkMgr().IsNoMark(EMark.Move)
                && m_role.GetActivityCmdMgr().IsEmpty())
            {
                Vector3 centerPos = m_centerPos;
                // Within 0.5 of the centre the role stays where it is.
                if(Vector3.Distance(m_entity.GetPosition(), centerPos) > 0.5f)
                {
                    CPlayerInput.GetInstance().CalculatePath(centerPos, 5000);
                }
            }
        }

        protected virtual void _AttackTarget()
        {
            var entity = CEntityManager.GetInstance().GetEntity(m_targetId);
            if(entity != null && m_role.DebuffAble(entity))
            {
                // A player target standing in a safe area ends the hang-up with a tip instead of
                // being attacked.
                if(entity is CPlayer)
                {
                    var safe = CMap.GetInstance().IsSafeByMapPosition(entity.GetPosition());
                    if(safe)
                    {
                        var c = ConfigBean.getBean<t_languageBean, int>(101024);
                        if(c != null)
                            LuaBrigde.GetInstance().ShowTip(1, c.t_content);
                        m_finished = true;
                        return;
                    }
                }
                CPlayerInput.GetInstance().SetTarget(m_targetId);
                // The skill is recorded before use, so the next _GetBestSkill prefers a different
                // skill until the list is cleared.
                m_releasedSkills.Add(m_toUseSkillId);
                m_role.UseSkill(m_toUseSkillId);               
            }
        }

        /// <summary>
        /// Picks the usable skill with the lowest non-zero button priority among skills whose
        /// config has t_auto_use 0. Skills not in m_releasedSkills come first; only when every
        /// candidate has been released does it fall back to the overall best. On a tie the earlier
        /// skill in m_skillList wins. Example: A (priority 1, released) and B (priority 2) give B;
        /// if B has also been released, A. m_skillDis is then the skill's t_distance plus any
        /// teleport distance, divided by 110, so t_distance 220 without teleport gives 2.0.
        /// </summary>
        protected void _GetBestSkill()
        {
            m_skillDis = 0.0f;
            m_toUseSkillId = string.Empty;
            int nPriority = -1;
            string bestNormalSkill = null;
            int nPriorityByFilted = -1;
            string bestNormalSkillByFilted = null;

            for(int i = 0, iMax = m_skillList.Count; i < iMax; ++i)
            {
                SkillInfo si = m_skillList[i];
                if(si.skill.Usable())
                {
                    // With m_useSuperSkill off, only skills from the role's normal list qualify;
                    // Initialize turns it on.
                    if(!m_useSuperSkill)
                    {
                        if(!m_role.GetNormalSkillList().Contains(si.id))
                        {
                            continue;
                        }
                    }
                    t_skillBean b = ConfigBean.getBean<t_skillBean, string>(si.id);
                    if(b != null)
                    {
                        if(b.t_auto_use == 0)
                        {
                            t_skill_btnBean skillBtn = ConfigBean.getBean<t_skill_btnBean, int>(si.type);
                            if(skillBtn != null)
                            {
                                if(skillBtn.t_priority == 0)
                                {
                                    continue;
                                }
                                if(skillBtn.t_priority < nPriority || nPriority < 0)
                                {
                                    bestNormalSkill = si.id;
                                    nPriority = skillBtn.t_priority;
                                }
                                if(!m_releasedSkills.Contains(si.id))
                                {
                                    if(skillBtn.t_priority < nPriorityByFilted ||
                                        nPriorityByFilted < 0)
                                    {
                                        bestNormalSkillByFilted = si.id;
                                        nPriorityByFilted = skillBtn.t_priority;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(bestNormalSkillByFilted))
            {
                bestNormalSkill = bestNormalSkillByFilted;
            }

            if(!string.IsNullOrEmpty(bestNormalSkill))
            {
                m_toUseSkillId = bestNormalSkill;
                t_skillBean sb = ConfigBean.getBean<t_skillBean, string>(bestNormalSkill);
                if(sb != null)
                {
                    int teleportDistance = 0;
                    if(sb.t_teleport == 1)
                    {
                        // The teleport distance is the second field, and it counts only when the
                        // behaviour has at least four fields.
                        string[] ss = sb.t_teleport_behavior.Split('+');
                        if(ss.Length >= 4)
                        {
                            teleportDistance = int.Parse(ss[1]);
                        }
                    }
                    m_skillDis = (sb.t_distance + teleportDistance) / 110.0f;
                }
            }
        }

        /// <summary>
        /// Visit callback that folds each entity into the running choice of m_targetId. The role
        /// itself and anything beyond m_range from the centre are ignored. Owned loot beats
        /// fighters: it replaces any target that is not loot, and between two loot items the nearer
        /// wins. Loot also needs room in the bag or a place on the always-pick list, and its
        /// t_default must meet the auto pick-up setting. Between fighters, a loot target is kept, a
        /// player replaces a monster target, a player target gives way only to a nearer player, and
        /// a monster target to any nearer non-player. Every path returns false.
        /// </summary>
        protected virtual bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            if(entity == m_role)
            {
                return false;
            }

            if(Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range)
            {
                return false;
            }

            int nOldTargetId = m_targetId;
            CGoods goods = entity as CGoods;
            CDefender defender = entity as CDefender;
            if(goods != null && goods.IsBelongTo(m_role.GetRoleId()))
            {
                if(!m_isBagFull || m_awaysPickItems.Contains(goods.GetTemplateID<int>()))
                {
                    int entityTmpId = (int)entity.GetTemplateID();
                    t_itemBean itemBean = ConfigBean.getBean<t_itemBean, int>(entityTmpId);
                    t_itemBean targetBean = null;
                    if(m_targetId > 0)
                    {
                        var tempEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                        if(tempEntity != null && tempEntity is CGoods)
                        {
                            targetBean = ConfigBean.getBean<t_itemBean, int>((int)tempEntity.GetTemplateID());
                        }
                    }

                    if(itemBean != null && itemBean.t_default >= m_setting.AutoPickUp.GetValue<int>())
                    {
                        float dis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                        if(targetBean == null || m_miniEntityDis < 0.0f || dis < m_miniEntityDis)
                        {
                            m_targetId = entity.GetEntityID();
                        }
                    }
                }
            }
            else if(defender != null && m_role.DebuffAble(defender))
            {
                if(defender.IsDead())
                {
                    return false;
                }

                if(defender is CMonster)
                {
                    // Bosses are skipped while the avoid-boss setting is on.
                    if(m_setting.AvoidBoss.GetValue<bool>() &&
                       (defender as CMonster).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                    {
                        return false;
                    }
                }

                // Safety is judged at the role's own position: while the role stands in a safe
                // area, players are skipped.
                bool safe = CMap.GetInstance().IsSafeByMapPosition(m_entity.GetPosition());
                CPlayer player = defender as CPlayer;
                if(safe && player != null)
                {
                    return false;
                }
                else if(player != null && !m_role.DebuffAble(defender))
                {
                    return false;
                }

                if(m_targetId > 0)
                {
                    CEntity tempEntity = CEntityManager.GetInstance().GetEntity(m_targetId);
                    if(tempEntity != null)
                    {
                        if(tempEntity is CGoods)
                        {
                            return false;
                        }
                        else if(tempEntity is CMonster)
                        {
                            if(player != null)
                            {
                                m_targetId = entity.GetEntityID();
                            }
                            else
                            {
                                float dis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                                if(m_miniEntityDis < 0.0f || m_miniEntityDis > dis)
                                {
                                    m_targetId = entity.GetEntityID();
                                }
                            }
                        }
                        else if(tempEntity is CPlayer && player != null)
                        {
                            float dis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                            if(m_miniEntityDis < 0.0f || m_miniEntityDis > dis)
                            {
                                m_targetId = entity.GetEntityID();
                            }
                        }
                    }
                    else
                    {
                        // A stored id whose entity is gone is replaced outright.
                        m_targetId = entity.GetEntityID();
                    }
                }
                else
                {
                    m_targetId = entity.GetEntityID();
                }
            }

            // m_miniEntityDis follows the entity that has just become the target, and stays as it
            // is when this entity was turned down.
            if(nOldTargetId != m_targetId)
            {
                m_miniEntityDis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
            }
            return false;

        }

        /// <summary>
        /// Visit callback used while m_knownTargetTmpId is set. It takes the nearest entity within
        /// range whose template id matches when both are compared as text, and skips the role and
        /// any defender it cannot debuff.
        /// </summary>
        protected virtual bool _SelecKnownTarget(CEntity entity, IParam Param)
        {
            if(entity == m_role)
            {
                return false;
            }

            if(Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range)
            {
                return false;
            }

            var defender = entity as CDefender;
            if(defender != null && !m_role.DebuffAble(defender))
            {
                return false;
            }

            if(entity.GetTemplateID().ToString() == m_knownTargetTmpId.ToString())
            {
                var dis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                if(m_miniEntityDis < 0.0f || m_miniEntityDis > dis)
                {
                    m_targetId = entity.GetEntityID();
                    m_miniEntityDis = Vector3.Distance(m_role.GetPosition(), entity.GetPosition());
                }
            }
            return false;
        }

        public void SetTarget(int entityId)
        {
            m_targetId = entityId;
        }

        /// <summary>
        /// Uses a transfer item when every condition holds: the transfer setting is on, health is
        /// below the set percentage, the map allows transfer, the role is outside a safe area and
        /// at least one debuffable entity exists. Using the item ends the AI. leftPH is a
        /// percentage, as computed in Update.
        /// </summary>
        protected void _AutoTransfer(float leftPH)
        {
            if(!m_canTransfor)
            {
                return;
            }

            if(m_transferUsed)
            {
                return;
            }

            m_hasEnemy = false;
            // _CheckHasDefender sets m_hasEnemy for any debuffable entity it visits.
            CEntityManager.GetInstance().VisitEntity(_CheckHasDefender);
            if(!m_hasEnemy || CMap.GetInstance().IsSafeByMapPosition(m_entity.GetPosition()))
            {
                return;
            }
            if(m_setting.AutoTransfer.GetValue<bool>() &&
               leftPH < m_setting.AutoTransferPercent.GetValue<float>() &&
               m_transfers != null && m_transfers.Length > 0)
            {
                int transferItemId = -1;
                for(int i = 0; i < m_transfers.Length && 
                    !LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", transferItemId, true); transferItemId = m_transfers[i], i++)
                    ;
                if(transferItemId > 0 && LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", transferItemId, true))
                {
                    LuaBrigde.GetInstance().CallLua("UseRoleItem", transferItemId, 1);
                    m_transferUsed = true;
                    m_finished = true;
                }
            }
        }

        bool _CheckHasDefender(CEntity entity, IParam p)
        {
            if(m_role.DebuffAble(entity))
            {
                m_hasEnemy = true;
                return true;
            }
            return false;
        }

        public void SetHangUpPattern(bool isTrue)
        {
            m_HangUpPattern = isTrue;
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            // While the role is dead the tick logic is skipped. With auto revive on and a revive
            // id set, one revive request is sent once the item is held, and m_revive blocks repeat
            // requests until the role is alive again. Without auto revive the AI finishes.
            if(m_role.IsDead())
            {
                if(!m_revive)
                {
                    if(m_setting.AutoRevive.GetValue<bool>() && m_reviveId > 0)
                    {
                        if(LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", (int)m_reviveId, true))
                        {
                            CBattleService.GetInstance().ReqReviveUseProp(m_role.GetEntityID());
                            m_revive = true;
                        }
                    }
                    else
                    {
                        m_finished = true;
                    }
                }
                return;
            }

            // Leftover time carries over, because subtracting keeps the ticks at m_refreshTime on
            // average. For example, frames of 0.3 and 0.3 act on the second frame and leave 0.1.
            m_passTime += dt;
            if(m_passTime < m_refreshTime)
                return;
            m_passTime -= m_refreshTime;

            // Health as a percentage; 300 of 1000 gives 30.
            float percent = m_role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) /
                            m_role.GetPropertyWithType(CDefender.EPropertyType.HP);
            percent *= 100;
            _AutoTransfer(percent);
            // Both flags are cleared after each tick while the role is alive, so a later death can
            // request a revive again.
            m_transferUsed = false;
            m_revive = false;

            // The bag state is refreshed every tick and is used both to release loot targets and
            // to choose new ones.
            m_isBagFull = LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull");

            CEntity entity = CEntityManager.GetInstance().GetEntity(m_targetId);
            bool release = false;
            // A loot target is dropped once the bag fills, and any other target once it is no
            // longer debuffable. A target that is kept is not scanned again, so a closer entity
            // does not replace it.
            if(entity is CGoods)
            {
                release = m_isBagFull;
            }
            else
            {
                release = !m_role.DebuffAble(entity);
            }

            // Releasing starts a full scan from scratch, with no target and no distance yet.
            if(release)
            {
                m_targetId = -1;
                m_miniEntityDis = -1.0f;
                if(m_knownTargetTmpId != null)
                {
                    CEntityManager.GetInstance().VisitEntity(_SelecKnownTarget);
                }
                else
                {
                    CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);
                }
            }

            entity = CEntityManager.GetInstance().GetEntity(m_targetId);
            if(entity != null)
            {
                m_targetPos = entity.GetPosition();
                if(entity is CDefender)
                {
                    _GetBestSkill();
                    // With no skill that qualifies, a fighter target gets neither an attack nor
                    // movement this tick.
                    if(!string.IsNullOrEmpty(m_toUseSkillId))
                    {
                        // Within m_skillDis the role attacks if it can dash to the target or is
                        // within the skill's t_distance / 100; otherwise it keeps moving closer.
                        if(Vector3.Distance(m_role.GetPosition(), entity.GetPosition()) < m_skillDis)
                        {
                            CRole role = m_entity as CRole;
                            if(role != null)
                            {
                                t_skillBean skill = ConfigBean.getBean<t_skillBean, string>(m_toUseSkillId);
                                if(role.CanTriggerDash(skill, m_targetId) ||
                                    Vector3.Distance(m_entity.GetPosition(), entity.GetPosition()) <= (skill.t_distance / 100f))
                                {
                                    _AttackTarget();
                                }
                                else
                                {
                                    _MoveToTarget();
                                }
                            }
                            else
                            {
                                _AttackTarget();
                            }
                        }
                        else
                        {
                            _MoveToTarget();
                        }
                    }
                }
                else
                {
                    // The role walks to loot targets.
                    _MoveToTarget();
                }
            }
            else if(m_HangUpPattern)
            {
                // With no target, the normal pattern walks back to the centre and waits there.
                _MoveToCenter();
            }
            else // 失去了目标且挂机结束
            {
                Debug.Log("-------------挂机ai结束了");
                m_finished = true;
            }
        }
    }
}
