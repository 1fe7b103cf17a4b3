/*
 * A timed buff attached to an entity and pooled through the class cache. Init loads its settings
 * from the buff config table and starts the timer. Effect and UnEffect attach and remove the
 * configured view effect on the owner, and subclasses extend both. Duration is tracked two ways:
 * Update counts m_curTime down by frame time, which IsEnd checks, while GetTimeRemaining subtracts
 * the real time since the last SetDurationTime.
 */
namespace Tower
{
    using UnityEngine;

    public class CBuffBase : IClassCache
    {
        protected int m_buffID;
        protected int m_effectId;
        protected int m_description;
        protected int m_pos;
        /// <summary>
        /// Handle returned by the effect manager. It is 0 until Effect adds an effect.
        /// </summary>
        protected ulong m_idorEft;
        protected float m_curTime;
        protected float m_lastTime;
        protected string m_icon;
        protected string m_value;
        protected CEntity m_owner;
        public CBuffBase()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public virtual void Init(int buffID, ref CEntity defender, float time)
        {
            this.m_buffID = buffID;
            this.m_owner = defender;
            Data.Beans.t_buffBean tBean = ConfigBean.getBean<Data.Beans.t_buffBean, int>(buffID);
            this.m_curTime = 0f;
            this.m_effectId = tBean .t_buff_addEffect;
            this.m_pos = tBean.t_buff_pos;
            this.m_icon = tBean.t_ico;
            this.m_value = tBean.t_buff_value;
            this.m_description = tBean.t_buff_description;
            this.m_idorEft = 0L;
            this.SetDurationTime(time);
        }

        public void SetDurationTime(float tempTime)
        {
            if (tempTime < 0f)
            {
                // A negative time is logged but still stored, so IsEnd reports true at once.
                Debuger.Err(new object[] { "buff time error", tempTime, this.m_buffID });
            }
            this.m_curTime = tempTime;
            this.m_lastTime = Time.time;
        }

        public float GetTimeRemaining()
        {
            // Set to 5 at Time.time 100, this returns 3 at 102, provided Update has not also
            // reduced m_curTime.
            return (this.m_curTime - ((float) (Time.time - this.m_lastTime)));
        }

        public bool IsEnd()
        {
            if (this.m_curTime <= 0f)
            {
                return true;
            }
            return false;
        }

        public virtual void Effect()
        {
            // A non-positive effect id means no view effect, and m_idorEft stays 0.
            if (this.m_effectId <= 0)
            {
                return;
            }
            // This shared static param object is overwritten on every call.
            CAddViewEffectParam tempParam = StaticParam.AddEffectParam;
            tempParam.type = EViewEffectEType.Normal;
            tempParam.effectId = this.m_effectId;
            tempParam.forward = Vector3.forward;
            tempParam.hasPos = false;
            this.m_idorEft = this.m_owner.GetEffectMgr().AddEffect(tempParam);
        }

        public virtual void UnEffect()
        {
            // Removes by the stored handle, which is 0 when Effect added nothing.
            this.m_owner.GetEffectMgr().RemoveEffect(this.m_idorEft);
        }

        public void Update(float dt)
        {
            this.m_curTime -= dt;
        }
    }
}
