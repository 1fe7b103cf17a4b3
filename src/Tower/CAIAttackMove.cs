/*
 * Drives the role to attack with one chosen skill. Initialize takes the player's current target,
 * or else one picked by visiting every entity. It refuses players in a safe area and targets the
 * role cannot debuff, casts in place when there is no target, and derives the range m_skillDis.
 * Update then runs once per m_refreshTime while the role lives and no manual input is active. It
 * uses the given skill until the role starts it, then lets _GetBestSkill choose. It attacks inside
 * range and paths toward the target otherwise.
 */
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// Initialize casts its parameter to this type, so any other CNewAIParam throws
    /// InvalidCastException.
    /// </summary>
    public class CAIAttackMoveParam : CNewAIParam
    {
        public string skillId;
    }

    public class CAIAttackMove : CAIHangUp
    {
        string m_skillId;           // 手动指定目标使用的技能
        bool m_targetSkillUsed;     // 是否使用过目标技能

        bool m_noInput = true;

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_showTip = false;
            m_useSuperSkill = false;

            CAIAttackMoveParam ph = (CAIAttackMoveParam)param;
            m_skillId = ph.skillId;
            m_targetSkillUsed = false;

            CEntity target = CPlayerInput.GetInstance().GetCurrentTarget();
            if (target == null)
            {
                // The visit is relied on to leave its choice in m_targetId, which is read back at
                // once.
                CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);
                target = CEntityManager.GetInstance().GetEntity(m_targetId);
            }
            if (target != null)
            {
                // The safe-area test ends the AI only when the target is a CPlayer.
                bool safe_area = CMap.GetInstance().IsSafeByMapPosition(target.GetPosition());
                if (target is CPlayer)
                {
                    if (safe_area)
                    {
                        t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(101024);
                        if (bean != null)
                        {
                            LuaBrigde.GetInstance().ShowTip(1, bean.t_content);
                        }
                        // Every refusal path shows an optional tip, interrupts skill input and
                        // sets m_finished, so Update returns immediately after.
                        Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill);
                        m_finished = true;
                        return;
                    }
                }

                m_targetId = target.GetEntityID();

                CDefender defender = target as CDefender;
                CRole role = m_entity as CRole;
                // The debuff check applies only when the entity is a CRole and the target a
                // CDefender. The tip row chosen depends on whether that defender is a new player.
                if (role != null && defender != null && !role.DebuffAble(defender))
                {
                    t_languageBean bean;
                    if (defender is CPlayer && (defender as CPlayer).IsNewPlayer())
                        bean = ConfigBean.getBean<t_languageBean, int>(102036);
                    else
                        bean = ConfigBean.getBean<t_languageBean, int>(103008);
                    if (bean != null)
                    {
                        LuaBrigde.GetInstance().ShowTip(1, bean.t_content);
                    }
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill);
                    m_finished = true;
                    return;
                }
            }
            else
            {
                // 不存在活着的目标怪物那就原地放一个技能
                CRole role = m_entity as CRole;
                if (role != null)
                {
                    // With no target the skill is cast once where the role stands, and the AI ends
                    // without moving.
                    role.UseSkill(m_skillId);
                }
                m_finished = true;
                return;
            }

            m_targetPos.Set(0, 0, 0);
            t_skillBean skill = ConfigBean.getBean<t_skillBean, string>(m_skillId);
            if (skill != null)
            {
                int effectDistance = 0; // 特效资源上的位移
                if (skill.t_teleport == 1)
                {
                    // t_teleport_behavior needs at least four '+'-separated fields before its
                    // second field counts as extra travel. int.Parse throws on a non-numeric
                    // value.
                    string[] tmpArr = skill.t_teleport_behavior.Split('+');
                    if (tmpArr.Length >= 4)
                    {
                        effectDistance = int.Parse(tmpArr[1]); // 技能特效上的位移量
                    }
                }
                // A t_distance of 330 plus an effect shift of 110 gives 440 / 110 = 4.0. With no
                // skill row, m_skillDis keeps whatever value it already had.
                m_skillDis = (skill.t_distance + effectDistance) / 110.0f;
            }
        }

        void OnInputUp(IParam obj)
        {
            m_noInput = true;
        }

        void OnInputChecked(IParam obj)
        {
            m_noInput = false;
        }

        protected override void _MoveToTarget()
        {
            CEntity target = CEntityManager.GetInstance().GetEntity(m_targetId);

            if (target != null)
            {
                // A path is requested only while the entity has no Move mark and no queued
                // activity command. Otherwise this tick does nothing and a later tick retries.
                if (m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
                {
                    m_targetPos = target.GetPosition();
                    CPlayerInput.GetInstance().CalculatePath(m_targetPos, 5000);
                }
            }
            else
            {
                m_finished = true;
            }
        }

        public override void Update(float dt)
        {
            if (m_finished)
            {
                return;
            }

            // 玩家死了则不	继续AI逻辑
            if (m_role.IsDead())
            {
                m_finished = true;
                return;
            }

            // Leftover time carries over: with m_refreshTime 0.5 and 0.6 accumulated, this tick
            // runs and 0.1 remains.
            m_passTime += dt;
            if (m_passTime < m_refreshTime)
            {
                return;
            }
            m_passTime -= m_refreshTime;

            float vertical = UnityEngine.Input.GetAxis("Vertical");
            float horizontal = UnityEngine.Input.GetAxis("Horizontal");
            // Any axis past ±0.01, or a joystick touch, skips the tick without ending the AI, and
            // the interval just spent is not refunded.
            if (vertical > 0.01f || vertical < -0.01f || horizontal > 0.01f || horizontal < -0.01f)
            {
                return;
            }
            if (CJoystick.GetInstance().GetIsTouch())
                return;

            // The flag turns true once the role's first activity is a skill activity for
            // m_skillId. It never resets, so later ticks switch to automatic skill choice.
            if (!m_targetSkillUsed)
            {
                CUseSkillActivity activity = m_role.GetActivityMgr().GetFirstActivity() as CUseSkillActivity;
                if (activity != null && activity.GetSkillID() == m_skillId)
                {
                    m_targetSkillUsed = true;
                }
            }

            // An entity that is not a CDefender becomes null through as, and ends the AI like a
            // vanished target.
            CDefender target = CEntityManager.GetInstance().GetEntity(m_targetId) as CDefender;
            if (target != null)
            {
                if (target.IsDead() || !m_role.DebuffAble(target))
                {
                    m_finished = true;
                    return;
                }
                if (m_targetSkillUsed) // 自动选择技能
                {
                    _GetBestSkill();
                }
                else // 优先使用目标技能
                {
                    m_toUseSkillId = m_skillId;
                }
                // An empty skill id leaves this tick idle rather than ending the AI.
                if (!string.IsNullOrEmpty(m_toUseSkillId))
                {
                    if (UnityEngine.Vector3.Distance(m_entity.GetPosition(), target.GetPosition()) < m_skillDis)
                    {
                        CRole role = m_entity as CRole;
                        if (role != null)
                        {
                            t_skillBean skill = ConfigBean.getBean<t_skillBean, string>(m_toUseSkillId);
                            // Inside m_skillDis the role still closes in unless it can dash, or
                            // the target is within t_distance/100. This is float division, so
                            // 250 becomes 2.5. A skill id with no config row gives a null skill
                            // here.
                            if (role.CanTriggerDash(skill, m_targetId) || UnityEngine.Vector3.Distance(m_entity.GetPosition(), target.GetPosition()) <= skill.t_distance / 100f)
                                _AttackTarget();
                            else
                                _MoveToTarget();
                        }
                        else
                            _AttackTarget();
                    }
                    else
                    {
                        _MoveToTarget();
                    }
                }
            }
            else
            {
                m_finished = true;
            }
        }
    }
}
