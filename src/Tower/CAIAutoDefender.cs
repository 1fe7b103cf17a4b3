/*
 * Keeps the player's target on the nearest monster that the role can debuff within a configured
 * range, unless a manual selection or an attack input has locked the current choice. The listeners
 * work together: a global selection event or attack input sets the lock, and being attacked
 * retargets to the attacker while unlocked. Update first checks the lock and releases it once the
 * current target is neither a live CDefender nor any CNPC. Every m_refreshTime seconds it then
 * scans all entities through _GetDefender, which leaves the nearest match in m_targetEntityId.
 */
using UnityEngine;
namespace Tower{
    /// <summary>
    /// 自动点击防守目标
    /// </summary>
    public class CAIAutoDefender : CAIBase
    {

        //选中锁死
        bool m_lockSelected = false;

        //目标城墙id
        int m_targetEntityId = -1;

        /// <summary>
        /// Scan interval in seconds; m_passTime accumulates frame time against it.
        /// </summary>
        float m_refreshTime = 0.5f;
        float m_passTime = 0.5f;


        int m_lastTargetId = -1;
        /// <summary>
        /// Distance of the best candidate in the scan under way; -1 means none has been found yet.
        /// </summary>
        float m_miniDis;

        float m_maxDis = 10.0f;

        /// <summary>
        /// True only while Update itself calls SetTarget, so _OnEntitySelected can skip the lock
        /// for any selection event raised during that call.
        /// </summary>
        bool m_mySelect = false;

        CRole m_role = null;
        public CAIAutoDefender()
        { 
           
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_miniDis = -1f;

            // Starting the accumulator at the interval makes the first Update scan at once instead
            // of after half a second.
            m_passTime = m_refreshTime;
            m_lockSelected = false;
            m_mySelect = false;
            m_targetEntityId = -1;
            m_lastTargetId = -1;

            m_maxDis = 10f;

            if (m_entity is CRole)
            {
                m_role = m_entity as CRole;
            }
            else
            {
                m_role = null;
            }

            Data.Beans.t_globalBean bean = ConfigBean.getBean< Data.Beans.t_globalBean, int >(10062);
            if (bean != null)
            {
                // The config value is read in hundredths of a unit: 1000 gives a range of 10.
                m_maxDis = bean.t_int_param / 100f;
            }
        }

        void _OnEntitySelected(IParam param)
        {
            if (!m_mySelect)
            {
                m_lockSelected = true;
            }
        }

        private void _OnMyAttack(IParam o)
        {
            m_lockSelected = true;
        }

        void _OnBeAttacked(IParam param)
        {
            if (m_lockSelected)
            {
                return;
            }

            StaticParam.CBeAttackedEventParam p = param as StaticParam.CBeAttackedEventParam;
            m_targetEntityId = p.m_attackerId;
            CPlayerInput.GetInstance().SetTarget(m_targetEntityId);
        }


        public override void Update(float dt)
        {
            base.Update(dt);  
            if (m_lockSelected)
            {
                CDefender newDefender = CPlayerInput.GetInstance().GetCurrentTarget() as CDefender;             
                CNPC npc = CPlayerInput.GetInstance().GetCurrentTarget() as CNPC;

                // The lock holds while the current target is a live CDefender or any CNPC.
                // Otherwise the lock is released and the timer is primed, so this same call goes
                // on to scan.
                if ( (newDefender == null || newDefender.IsDead()) && npc == null)
                {
                    m_lockSelected = false;
                    m_lastTargetId = -1;
                    m_passTime = m_refreshTime;
                }
                else
                {
                    return;
                }              
            }

            // Example with dt 0.2 starting from 0: 0.2 and 0.4 return early, and 0.6 scans and
            // keeps the 0.1 remainder, so the cadence does not drift.
            m_passTime += dt;
            if (m_passTime < m_refreshTime)
            {
                return;
            }
            m_passTime -= m_refreshTime;


            //战斗中辣'跳过选择防御目标 不然会导致攻击中辣'跳动
            CActivity firsetActivity = m_role.GetActivityMgr().GetFirstActivity();
            if (firsetActivity is CUseSkillActivity)
            {
                return;
            }

            // The previous result is kept so the player's target is replaced only when nothing is
            // selected or the nearest monster has changed.
            m_lastTargetId = m_targetEntityId;
            m_targetEntityId = -1;
            m_miniDis = -1f;


            CEntity curEntity = CPlayerInput.GetInstance().GetCurrentTarget();
            CEntityManager.GetInstance().VisitEntity(_GetDefender);


            // An id at or below zero means the scan found nothing, and the current target is left
            // alone.
            if(m_targetEntityId > 0)
            {
                if(curEntity ==null || m_lastTargetId != m_targetEntityId)
                {
                    m_mySelect = true;
                    CPlayerInput.GetInstance().SetTarget(m_targetEntityId);
                    m_mySelect = false;
                }

            }
            
        }

        // 设置最近能够攻击到的敌人
        bool _GetDefender(CEntity entity, IParam param)
        {
            CMonster md1 = entity as CMonster;
            if (md1 != null)
            {
                //可能攻击到
                if (m_role.DebuffAble(md1))
                {
                    // Distance is measured from this AI's entity; the strict comparison keeps the
                    // first of equally near monsters.
                    float dis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());
                    if (dis < m_maxDis)
                    {
                        if (dis < m_miniDis || m_miniDis < 0)
                        {
                            m_targetEntityId = md1.GetEntityID();
                            m_miniDis = dis;
                        }                        
                    }
                }
                
            }

            // The result is carried in the fields, not in the return value, which is false for
            // every entity.
            return false;
        }


        protected override void _AddEventListeners()

        {
            base._AddEventListeners();
            Global.g_eventDispatcher.AddEventListener(EEventID.EntitySelect_Event,_OnEntitySelected,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputAttackEvent, _OnMyAttack, this);

            m_entity.GetEventDispatcher().AddEventListener(EEventID.BeAttackedEvent, _OnBeAttacked, this);
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }



    }
}
