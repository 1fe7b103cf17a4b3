/*
 * Base for the timed steps inside a skill: it plays one animation for a fixed time and ends itself
 * once the elapsed time reaches that time. FakeCtr reads the animation and the duration from a
 * CSubActParam. DoActivity adds each frame's dt and sets Over, and ActivityTimeChanged replays the
 * animation from the elapsed time.
 */
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 子动作
    /// 注：
    ///     SubActivity和CActivity都是都是基于单体怪设计excution
    ///     (如骇人的巨大化，该怪物体身上的所有行为)，因非继承，抽离了部分公共
    /// </summary>
    public class CSubActivity : CActivity
    {
        protected float m_time;
        protected float m_passedTime;
        protected string m_animation;
        protected CActivityManager m_actMgr = new CActivityManager();
        public CSubActivity():base(){}

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CSubActParam p = param as StaticParam.CSubActParam;
            m_animation = p.animation;
            m_time = p.time;
            m_passedTime = 0.0f;
        }

        public override bool InitActivity()
        {
            // The entity keeps its current state; only its action changes.
            m_entity.SetState(m_entity.GetState(), m_entity.TranslateAction(m_animation), false);
            return base.InitActivity();
        }

        public virtual void ActivityTimeChanged()
        {
            // Passing m_passedTime starts the clip at the elapsed point, so the animation lines up
            // when the elapsed time has been changed from outside.
            m_entity.SetState(m_entity.GetState(), m_entity.TranslateAction(m_animation), true, m_passedTime);
        }

        public override bool DoActivity(float dt)
        {
            m_passedTime += dt;
            // The test uses >=, so a zero duration ends on the first update.
            if (m_passedTime >= m_time)
            {
                SetActivityStatus(EActivityStatus.Over);
            }
            return base.DoActivity(dt);
        }

        public override bool ActivityOver()
        {
            return base.ActivityOver();
        }
     
        public CActivityManager GetSubActMgr()
        {
            return m_actMgr;
        }
    }
}
