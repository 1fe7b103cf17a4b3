/*
 * Repeats gathering as a hang-up behaviour. Every refresh interval it finds the nearest
 * CCollection and paths to it; within one map tile, and with the role idle, it hands over to an
 * inner CAICollection. While that inner AI exists, Update only forwards to it and deletes it once
 * it finishes, after which scanning resumes. The behaviour ends when the entity, read as a
 * CDefender, is dead. Pause and Stop are passed on to the inner AI.
 */
using UnityEngine;
namespace Tower {
    public class CAICollectionHangUp : CAIHangUp
    {
        CAIBase m_innerAI = null;
        public CAICollectionHangUp()
        { 
            
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_showTip = false;
        }


        /// <summary>
        /// A CCollection becomes the target when no distance has been recorded yet or when it is
        /// nearer than the recorded one. The distance is stored only when the target id changed on
        /// this entity.
        /// </summary>
        protected override bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            int lastId = m_targetId;

            if (entity is CCollection)
            {
                float dis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());

                if (m_miniEntityDis < 0 || m_miniEntityDis > dis)
                {
                    m_targetId = entity.GetEntityID();
                }

            }

            if (lastId != m_targetId)
            {
                m_miniEntityDis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());
            }

            return false;
        }

        void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();

            // StaticParam.RoleAICtrParam is a shared object, so it is refilled before each pooled
            // AI is created from it.
            CAICtrParam param = StaticParam.RoleAICtrParam;
            param.entity = m_entity;
            param.aiType = type;
            m_innerAI = CClassCacheManager.New<T>(param);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        /// <summary>
        /// Stops the inner AI and returns it to the class cache; does nothing when there is no
        /// inner AI.
        /// </summary>
        void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete(m_innerAI);
                m_innerAI = null;
            }

        }

        public override void Pause()
        {
            base.Pause();
            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

        public override void Update(float dt)
        {
            if (m_paused)
            {
                _Resume();
            }

            CDefender def = m_entity as CDefender;
            if (def.IsDead())
            {
                m_finished = true;
            }
            if (m_finished)
            {
                return;
            }

            //如果内部挂机可用 直接执行
            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
                return;
            }
            m_passTime += dt;
            if (m_passTime < m_refreshTime)
            {
                return;
            }
            m_passTime -= m_refreshTime;



            // Both values are reset before every scan, so a collection that has vanished is
            // dropped rather than chased.
            m_targetId = -1;
            m_miniEntityDis = -1f;

            CEntityManager.GetInstance().VisitEntity(_SelectBestTarget);
            if (CEntityManager.GetInstance().GetEntity(m_targetId) is CCollection)
            {
                // 目标采集物
                CCollection collection = CEntityManager.GetInstance().GetEntity(m_targetId) as CCollection;
                if (Vector3.Distance(m_entity.GetPosition(), collection.GetPosition()) < CMapSetting.MapTileSize.x)
                {
                    //进入到采集流程
                    if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity)
                    {
                        // LuaParam.RoleHangUpParam is also shared; objValue carries the collection
                        // into CAICollection.Initialize.
                        CNewAIParam p = LuaParam.RoleHangUpParam;
                        p.objValue = collection;
                        _StartInnerAI<CAICollection>(EAIType.Gather,p);
                    }
                }
                else
                {
                    //寻路到目标
                    CPlayerInput.GetInstance().CalculatePath(collection.GetPosition());
                }
            }

        }

        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
        }



    }
}
