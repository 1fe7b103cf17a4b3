/*
 * Drives one gathering of a given CCollection for the entity. Initialize fills the shared activity
 * parameters, listens for removal and for attacks, announces StartCollection and starts a
 * collection activity. The AI finishes when the collection is removed, or when the entity is
 * attacked and the collection's GetAttack is true. Stop ends any running collection activity and
 * undoes the rest of the setup.
 */
using UnityEngine;
namespace Tower
{
    public class CAICollection : CAIBase
    {
        private CCollection m_collection;
        private float m_time;
        public CAICollection()
        { 
            
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            m_collection = null;
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_collection = param.objValue as CCollection;

            m_time = 0.1f;
            // StaticParam.collectionActivity is a single shared object, so its fields are
            // rewritten here before any activity is built from it.
            StaticParam.collectionActivity.entity = m_entity;
            StaticParam.collectionActivity.time = m_collection.GetTotalTime();
            StaticParam.collectionActivity.total = m_collection.GetTotalTime();
            StaticParam.collectionActivity.collection = m_collection;

            // These listeners are added here rather than in _AddEventListeners, so Pause leaves
            // them in place and only Stop removes them.
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveCollection, _OverAi, this);
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.StartCollection, null);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.BeAttackedEvent, _BeAttack, this);

            m_entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CCollectionActivity>(StaticParam.collectionActivity));
            
        }

        void _BeAttack(IParam obj)
        {
            if (m_collection.GetAttack())
            {
                m_finished = true;
            }
        }

        void _OverAi(IParam obj)
        {
            m_finished = true;
        }

        public override void Update(float dt)
        {
            if (m_finished)
            {
                return;
            }

            if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity)
            {
                
           
                // m_time starts at 0.1, so an idle role gets one retry after 0.1 seconds. The
                // reset to 100 then holds off any further retry for 100 seconds of idle time.
                m_time -= dt;
                if (m_time < 0)
                {
                    m_time = 100f;
                    m_entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CCollectionActivity>(StaticParam.collectionActivity));
                }
            }
            base.Update(dt);
        }

        public override void Stop()
        {
            base.Stop();
            if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity)
            {
                CRole.GetInstance().GetActivityMgr().GetFirstActivity().ActivityOver();
            }
           
            Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveCollection, null);

            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.BeAttackedEvent, _BeAttack, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveCollection, _OverAi, this);
            if (CPlayerInput.GetInstance().GetLastTargetId() == m_entity.GetEntityID())
            {
                CPlayerInput.GetInstance().SetTarget(-1);
            }
        }

    }
}
