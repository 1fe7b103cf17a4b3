/*
 * Runs a skill for an entity from its t_skillBean config, possibly starting partway through at
 * fromTime. InitActivity sets the attack state, shows a warning zone, builds the timed
 * sub-activities from t_skill_acts, plays the use sound and effect, and schedules damage triggers
 * and hit effects relative to t_delay, firing at once those whose time has already passed.
 * DoActivity advances the sub-activity manager, which drives the motion and the length of the
 * skill, and ends the skill when the manager is empty. QuickenActivity and LeaveActivity call
 * _BreakSkill, which cancels pending timers, effects and sounds depending on t_break_type and
 * whether damage has triggered; ActivityOver frees the remaining sub-activities.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 默认技能时间计算   动作+x
    /// </summary>
    public class CUseSkillEffectTimerParam : IParam
    {
        public int m_specialEffect = 0;
        public EViewEffectEType m_type;
        public int m_speed;
        public Vector3 m_dir;
        public Vector3 m_pos;
        public int m_selectId;
        /// <summary>
        /// m_effectIds and m_sndList are the skill's own lists, passed by reference, so any ids
        /// added through them are reached by _BreakSkill.
        /// </summary>
        public List<ulong> m_effectIds;
        public List<int> m_sndList;
        public int m_sndId;
        /// <summary>
        /// Seconds already past the trigger time when the skill resumes late; 0 for hits scheduled
        /// in the future.
        /// </summary>
        public float fromTime;
    }
    public class CUseSkillActivity : CActivity
    {
        protected List<ulong> m_effectIds = new List<ulong>();//随时可能改变
        /// <summary>
        /// Timer ids of every delayed trigger and effect, kept so _BreakSkill can cancel those not
        /// yet fired.
        /// </summary>
        protected List<ulong> m_effectDelays = new List<ulong>();
        protected List<int> m_sndList = new List<int>();
        protected string m_skillID;
        protected ulong m_doEftId;

        protected int m_selectId;
        protected bool m_eftTriggered = false;


        protected Vector3 m_selectPos;
        protected Vector3 m_dir;
        protected t_skillBean m_skillBean;

        /// <summary>
        /// m_startTime is the offset in seconds at which the skill begins, taken from fromTime;
        /// delays below are shortened by it, and events due before it fire at once.
        /// </summary>
        protected float m_startTime = 0;
        protected float m_timePassed = 0;
        protected float m_timePassedTotal = 0;
        /// <summary>
        /// Sum of the sub-activity durations built by _InitSubActs.
        /// </summary>
        protected float m_skillTime = 0;

        /// <summary>
        /// 流程控制
        /// </summary>
        protected CActivityManager m_actMgr = new CActivityManager();

        /// <summary>
        /// True when this skill's effects were allowed and registered with CEntityDisplaySetting;
        /// ActivityOver unregisters only in that case.
        /// </summary>
        protected bool m_eft_usable;
        public CUseSkillActivity():base()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CUseSkillActivityParam p = param as StaticParam.CUseSkillActivityParam;
            m_doEftId = 0;
            m_eftTriggered = false;
            m_timePassedTotal = 0;
            if (p != null)
            {
                m_skillID = p.skillID;
                m_selectId = p.selectId;
                m_dir.Set(p.dir.x, p.dir.y, p.dir.z);
                m_selectPos.Set(p.selectPos.x, p.selectPos.y, p.selectPos.z);
                m_timePassedTotal = p.fromTime;
            }
            // A missing config returns early; InitActivity and DoActivity both check m_skillBean
            // and end the activity.
            m_skillBean = ConfigBean.getBean<t_skillBean, string>(m_skillID);
            if (m_skillBean == null)
                return;
            m_timePassed = m_timePassedTotal;
            m_startTime = m_timePassedTotal;
            m_eft_usable = false;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            // The timer and effect id lists are emptied before the object goes back to the cache,
            // so a reused instance does not cancel another skill's timers.
            m_effectIds.Clear();
            m_effectDelays.Clear();
        }

        public CActivityManager GetSubActMgr()
        {
            return m_actMgr;
        }

        public override void Start()
        {
            base.Start();
            // The Move mark added at start is removed in Stop.
            m_entity.GetMarkMgr().AddMark(EMark.Move);
        }

        public override bool InitActivity()
        {
            BoolParam skillParam = StaticParam.PlayerUseSkillParam;
            skillParam.value = true;
            // Paired with the false dispatch of the same shared BoolParam in ActivityOver.
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.PlayerUseSkill, skillParam);
            if (m_skillBean == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }
            
            // t_delay is in milliseconds. The state time starts at m_startTime so a resumed
            // skill's animation picks up partway through.
            m_entity.SetState(CEntity.EEntityState.Attack, null,true,m_startTime);
            if (m_skillBean.t_warning_effect > 0)
            {
                CSkillWarningZone.ShowWarningZone(m_entity.GetEntityID(), m_skillBean.t_warning_effect, m_selectPos, m_entity.GetPosition(), m_dir, m_skillBean.t_delay / 1000.0f,m_startTime);
            }

            t_skillBean skillBean = m_skillBean; 
            Vector3 startPos = m_entity.GetPosition();
            // A live target overrides the given select position, so later hit effects land where
            // the target is now.
            CEntity targetEntity = CEntityManager.GetInstance().GetEntity(m_selectId);
            if (targetEntity != null)
            {
                m_selectPos = targetEntity.GetPosition();
            }
            m_entity.SetDirection(m_dir,false);

            //添加sub行为
            _InitSubActs();
            //增加音效   播放一次
            if (m_entity.IsShowMode && skillBean.t_use_sound > 0)
            {
                t_soundBean bean = ConfigBean.getBean<t_soundBean, int>(skillBean.t_use_sound);
                if (bean != null)
                {
                    CAudioManager.GetInstance().PlayEffect(bean.t_resource);
                }
            }
            // Effects are used only in show mode and when the display settings allow this skill's
            // effect; otherwise the method returns here, and the damage triggers below are not
            // scheduled either.
            m_eft_usable = m_entity.IsShowMode && CEntityDisplaySetting.GetInstance().SkillEffectLeftable((m_entity as CAttacker),m_skillID);
            if (!m_eft_usable)
            {
                return base.InitActivity();
            }
            CEntityDisplaySetting.GetInstance().AddSkillEffect(m_entity, m_skillID);
            //有规则主角的表现
            if (skillBean.t_use_effect > 0)
            {
                CAddViewEffectParam addEftParam = StaticParam.AddEffectParam;
                addEftParam.type = EViewEffectEType.Normal;
                addEftParam.effectId = skillBean.t_use_effect;
                addEftParam.forward = m_dir;
                // t_use_eft_type 0 puts the use effect in the world at the start position; any
                // other value attaches it to the entity. _BreakSkill removes it through the same
                // split.
                if (skillBean.t_use_eft_type == 0)
                {
                    addEftParam.hasPos = true;
                    addEftParam.pos = startPos;
                    m_doEftId = Global.g_effectManager.AddEffect(addEftParam);
                }
                else
                {
                    addEftParam.hasPos = false;
                    m_doEftId = m_entity.GetEffectMgr().AddEffect(addEftParam);
                }
 
            }

            //触发攻击
            CAttacker attacker = m_entity as CAttacker;
            if (attacker != null)
            {
                //伤害作为一个触发器存在
                ulong timeId = 0;
                // If the trigger time is already behind the start offset, damage counts as
                // triggered at once; otherwise a timer sets the flag. Example: t_delay 400 and
                // fromTime 0.5 give 0.4 <= 0.5, so the flag is set immediately.
                float trigerTime = (float)skillBean.t_delay/1000;
                if (trigerTime <= m_startTime)
                {
                    m_eftTriggered = true;
                }
                else
                {
                    timeId = CTimerManager.GetInstance().AddDelay((float)skillBean.t_delay / 1000.0f, null,
                     (objs) =>
                     {
                         m_eftTriggered = true;
                     });
                    m_effectDelays.Add(timeId);
                }
                
                //技能触发
                string[] entitys = skillBean.t_effect_id.Split(';');
               
                foreach (string entityid in entitys)
                {
                    int id = int.Parse(entityid);
                    t_skill_effectBean eftBean = ConfigBean.getBean<t_skill_effectBean, int>(id);
                    if (eftBean != null)
                    {
                        // Type 1 sends a single special-effect hit to CAttacker.Attack; type 2
                        // sends a bullet and may also schedule an impact effect.
                        if (eftBean.t_effect_type == 1)
                        {
                            //单位伤害
                            if (eftBean.t_special_effect > 0)
                            {
                                CUseSkillEffectTimerParam param = CClassCacheManager.New<CUseSkillEffectTimerParam>();
                                param.m_specialEffect = eftBean.t_special_effect;
                                param.m_type = EViewEffectEType.Normal;
                                param.m_speed = eftBean.t_speed;
                                param.m_dir = (m_dir);
                                param.m_pos = this.m_selectPos;
                                param.m_selectId = m_selectId;
                                param.m_effectIds = m_effectIds;
                                param.m_sndList = m_sndList;
                                param.m_sndId = eftBean.t_effect_sound;
                                trigerTime = (float)skillBean.t_delay / 1000.0f;
                                // On a late start Attack runs now with fromTime set to how far
                                // past the trigger the skill is, e.g. trigger 0.4 and start 0.5
                                // give 0.1; otherwise Attack waits trigger minus start seconds.
                                if (trigerTime <= m_startTime)
                                {
                                    param.fromTime = m_startTime - trigerTime;
                                    attacker.Attack(param);
                                }
                                else
                                {
                                    param.fromTime = 0;
                                    timeId = CTimerManager.GetInstance().AddDelay(trigerTime - this.m_startTime,
                                        attacker, attacker.Attack, param);
                                    m_effectDelays.Add(timeId);
                                }
                            }
                        }
                        else if (eftBean.t_effect_type == 2)
                        {
                            //子弹伤害+射击特效
                            if (eftBean.t_bullet_effect > 0)
                            {
                                CUseSkillEffectTimerParam param = CClassCacheManager.New<CUseSkillEffectTimerParam>();

                                param.m_specialEffect = eftBean.t_bullet_effect;
                                param.m_type = EViewEffectEType.Bullet;
                                param.m_speed = eftBean.t_speed;
                                param.m_dir = (m_dir);
                                param.m_pos = this.m_selectPos;
                                param.m_selectId = m_selectId;
                                param.m_effectIds = m_effectIds;
                                param.m_sndList = m_sndList;
                                param.m_sndId = eftBean.t_effect_sound;
                                trigerTime = (float)skillBean.t_delay / 1000.0f;
                                if (trigerTime <= m_startTime)
                           {
                               param.fromTime = m_startTime - trigerTime;
                                    attacker.Attack(param);
                                }
                                else
                                {
                               param.fromTime = 0;
                                    timeId = CTimerManager.GetInstance().AddDelay(trigerTime - this.m_startTime,
                                        attacker, attacker.Attack, param);
                               m_effectDelays.Add(timeId);
                                }
                                
                            }
                            if (eftBean.t_special_effect > 0)
                            {
                                //特效
                                float flyTime = eftBean.t_speed/1000.0f;
                                //子弹伤害
                                float time = (float) skillBean.t_delay/1000;
                                // Impact time is t_delay plus distance divided by t_speed/1000.
                                // Example: t_delay 200, t_speed 2000 and distance 6 give 0.2 + 6/2
                                // = 3.2 seconds.
                                if (flyTime > 0)
                                {
                                    time += Vector3.Distance(startPos, this.m_selectPos)/flyTime;
                                }
                           
                                //延迟执行
                                timeId = CTimerManager.GetInstance().AddDelay(time-this.m_startTime, m_entity,
                                    (objs) =>
                                    {
                                        CAddViewEffectParam param = StaticParam.AddEffectParam;
                                        param.type = EViewEffectEType.Normal;
                                        param.effectId = eftBean.t_special_effect;
                                        param.forward = (m_dir);
                                        param.hasPos = true;
                                        param.pos = this.m_selectPos;
                                        // The clamp to 0 makes an effect due in the future start
                                        // from its beginning; only an effect already overdue skips
                                        // ahead.
                                        param.fromTime = Mathf.Max(0.0f, this.m_startTime - time);
                                        //提前执行的原因是：添加子弹特效本身不耗时
                                        ulong idx = Global.g_effectManager.AddEffect(param);
                                        // Ids go into the same lists _BreakSkill walks, so an
                                        // interrupt can also remove impact effects and sounds
                                        // created after the skill started.
                                        m_effectIds.Add(idx);
                                        
                                        if (eftBean.t_effect_sound > 0)
                                        {
                                            t_soundBean bean = ConfigBean.getBean<t_soundBean, int>(eftBean.t_effect_sound);
                                            if (bean != null)
                                            {
                                                int snd = CAudioManager.GetInstance().PlayEffect(bean.t_resource);
                                                m_sndList.Add(snd);
                                            }
                                        }
                                    }
                                );
                                m_effectDelays.Add(timeId);
                            }
                        }
                    }
                }
            }
            return base.InitActivity();
        }

        /// <summary>
        /// Builds the sub-activity chain from t_skill_acts, a semicolon list of plus-separated
        /// entries with the type first. Type 1 is a duration in milliseconds and an animation; type
        /// 2 is right and forward factors, speed and distance in hundredths, and an animation.
        /// Unknown types build nothing and add no time.
        /// </summary>
        private void _InitSubActs()
        {
            m_skillTime = 0;
            //添加SubActivity的方式： 跟BuffAct一样，参数化

            if (m_skillBean == null)
                return;
            float entireTime = 0;
            CSubActivity subActivity;
            string[] subActs = m_skillBean.t_skill_acts.Split(';');
            for (int i = 0; i < subActs.Length; i++)
            {
                subActivity = null;
                entireTime = 0;
                string[] detailSubAct = subActs[i].Split('+');
                // detailSubAct[0] = 行为类型
                switch (detailSubAct[0])
                {
                    #region 播放一段动作
                    case "1":
                        {
                            // Example: "1+500+atk" gives a 0.5-second step that plays atk.
                            entireTime = int.Parse(detailSubAct[1]) / 1000.0f;
                            StaticParam.subActParam.entity = m_entity;
                            StaticParam.subActParam.time = entireTime;
                            StaticParam.subActParam.animation = detailSubAct[2];
                            CSubActivity subAct = CClassCacheManager.New<CSubActivity>(StaticParam.subActParam);
                            subActivity = subAct;
                        }
                        break;
                    #endregion
                    #region 角色冲刺进攻
                    case "2":
                        {
                            StaticParam.sprintActParam.entity = m_entity;
                            // Part 1 goes to x, the right axis, and part 2 to z, the facing axis,
                            // matching how CSprintActivity reads dir.
                            StaticParam.sprintActParam.dir = new Vector3(
                                int.Parse(detailSubAct[1]), 
                                0.0f, 
                                int.Parse(detailSubAct[2]));
                            StaticParam.sprintActParam.speed = int.Parse(detailSubAct[3]) / 100.0f;
                            StaticParam.sprintActParam.distance = int.Parse(detailSubAct[4]) / 100.0f;
                            StaticParam.sprintActParam.animation = detailSubAct[5];
                            // Example: speed 800 and distance 400 become 8 and 4, so the sprint
                            // lasts 0.5 seconds.
                            entireTime = StaticParam.sprintActParam.distance / StaticParam.sprintActParam.speed;
                            StaticParam.sprintActParam.time = entireTime;
                            CSprintActivity sprintAct = CClassCacheManager.New<CSprintActivity>(StaticParam.sprintActParam);
                            subActivity = sprintAct;
                        }
                        break;
                   #endregion
                    default:
                        break;
                }

                if (subActivity != null)
                {
                    GetSubActMgr().InsertActivity(subActivity);
                }
                m_skillTime += entireTime;
            }
            // The resume offset is passed to the sub-activity manager so the chain starts at the
            // same point as the timers in InitActivity.
            GetSubActMgr().UpdateForward(m_timePassedTotal);
        }

        public override bool DoActivity(float dt)
        {
            if (m_skillBean == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            m_timePassedTotal += dt;
            GetSubActMgr().Update(dt);
            // The skill lasts as long as its sub-activity chain; with no valid entries it ends on
            // its first update.
            if (GetSubActMgr().IsEmpty())
            {
                SetActivityStatus(EActivityStatus.Over);
            }
            return base.DoActivity(dt);
        }

        /// <summary>
        ///  快速执行是预示着技能流程的终结
        /// </summary>
        public override void QuickenActivity()
        {
            _BreakSkill();
            base.QuickenActivity();
        }

        /// <summary>
        /// 离开活动只是切走该状态
        /// 可以通过其他方式再次开启
        /// </summary>
        /// <returns></returns>
        public override bool LeaveActivity()
        {
            _BreakSkill();
            return base.LeaveActivity();
        }

        protected void _BreakSkill()
        {
            if (m_skillBean != null)
            {
                // With t_break_type 2, or while damage has not yet triggered, an interrupt cancels
                // pending timers and removes hit effects and sounds; after damage, with any other
                // break type, they play out.
                if (m_skillBean.t_break_type == 2 || !m_eftTriggered)//当t_break_type== 1时候，就是不未触发伤害时候行为中断会终止特效效果（如骇人中出拳，静音，伪装）
                {
                    int cnt = m_effectDelays.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        CTimerManager.GetInstance().RemoveId(m_effectDelays[i], false);
                    }
                    cnt = m_effectIds.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        Global.g_effectManager.RemoveEffect(m_effectIds[i]);
                    }
                    cnt = m_sndList.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        CAudioManager.GetInstance().Stop(m_sndList[i]);
                    }
                }
            }
            // The use effect is removed on every interrupt, whatever the break type.
            if (m_doEftId > 0)
            {
                if (m_skillBean.t_use_eft_type == 0)
                {
                    Global.g_effectManager.RemoveEffect(m_doEftId);
                }
                else
                {
                    m_entity.GetEffectMgr().RemoveEffect(m_doEftId);
                }
            }
        }

        public float GetTotalPassedTime()
        {
            return m_timePassedTotal;
        }

        public float GetSkillTime()
        {
            return m_skillTime;
        }
        public string GetSkillID()
        {
            return m_skillID;
        }

        public override void Stop()
        {
            base.Stop();
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
        }

        public override bool ActivityOver()
        {
            // Sub-activities that have not run yet are popped and returned to the class cache so
            // none are left behind when the skill ends early.
            while (!GetSubActMgr().IsEmpty())
            {
                CClassCacheManager.Delete(GetSubActMgr().PopActivity());
            }
            if (m_eft_usable)
            {
                CEntityDisplaySetting.GetInstance().RemoveSkillEffect(m_entity, m_skillID);
            }

            // Announces the end of the skill through the same shared BoolParam that InitActivity
            // set to true.
            BoolParam param = StaticParam.PlayerUseSkillParam;
            param.value = false;
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.PlayerUseSkill, param);

            return base.ActivityOver();
        }
    }
}
