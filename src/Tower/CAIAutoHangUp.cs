/*
 * Defines the pooled base for AI behaviours and the parameter used to build one. FakeCtr binds the
 * entity and AI type when the object comes from the cache. Initialize clears the finished and
 * paused flags, and Start registers listeners through the _AddEventListeners hook. Pause sets
 * m_paused and removes the listeners; the next Update sees the flag and calls _Resume to register
 * them again, so an overriding Update must call base.Update or make the same check.
 */
using UnityEngine;
namespace Tower
{
    public class CAICtrParam : IParam
    {
        public CEntity entity;
        public EAIType aiType;
    }

    public class CAIBase : IClassCache
    {
        protected EAIType m_type;
        protected CEntity m_entity;
        protected bool m_finished;
        protected bool m_paused;
        public CAIBase()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            CAICtrParam p = param as CAICtrParam;
            m_entity = p.entity;
            m_type = p.aiType;
            m_finished = false;
            m_paused = false;
        }

        public EAIType GetAIType()
        {
            return m_type;
        }

        public virtual void  Update(float dt)
        {
            if (m_paused)
            {
                _Resume();
            }
        }

        protected virtual void _Resume()
        {
            m_paused = false;
            _AddEventListeners();
        }

        public virtual void Initialize(CNewAIParam param)
        {
            m_finished = false;
            m_paused = false;
        }
        public virtual void Start()
        {
            m_paused = false;
            _AddEventListeners();
        }

        protected virtual void _AddEventListeners()
        {

        }

        /// <summary>
        /// Stop only removes listeners; it does not set m_finished.
        /// </summary>
        public virtual void Stop()
        {
            _RemoveEventListeners();
        }


        protected virtual void _RemoveEventListeners()
        {

        }

        public virtual void Pause()
        {
            m_paused = true;
            _RemoveEventListeners();
        }


        public bool IsFinish()
        {
            return m_finished;
        }
    }


}
