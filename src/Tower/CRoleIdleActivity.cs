/*
 * Idle for the local role that fires TimeOut on the role's dispatcher after each m_defaultTime
 * seconds of idling, but only when the role did not start on a bubble point. The constructor reads
 * the period from global entry 10215's t_int_param, or uses 15 if that entry is missing.
 */
namespace Tower
{
    class CRoleIdleActivity : CIdleActivity
    {
        private bool m_flag;                    // 是否需要开启计时器
        private float m_time;                   // 时间计数器
        private float m_defaultTime;            // 时间默认值

        public CRoleIdleActivity()
        {
            Data.Beans.t_globalBean data = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10215);
            if (data != null)
            {
                m_defaultTime = data.t_int_param;
            }
            else
            { 
                m_defaultTime=15;
            }
        }

        public override void FakeCtr(IParam param)
        {
            // 不是汽泡点，但是在播放汽泡动作的时候需要把动作转换回来，以免某个瞬间
            m_flag = !CMap.GetInstance().IsBubblePointByMapPosition(CMapSetting.FixWorldPos(CRole.GetInstance().GetPosition())); 

            // The countdown restarts on every FakeCtr, so each new idle period starts the full
            // wait again.
            m_time = m_defaultTime;

            base.FakeCtr(param);
        }

        public override bool InitActivity()
        {
            return base.InitActivity();
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Idle;
        }

        public override bool DoActivity(float dt)
        {
            if (m_flag)
            {
                m_time -= dt;

                // Fires, then restarts without carrying over any overshoot; with 15 and dt 0.02
                // this is about every 750 frames.
                if (m_time <= 0)
                {
                    CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.TimeOut, null);
                    m_time = m_defaultTime;
                }
            }

            return true;
        }

        public override bool ActivityOver()
        {
            // Returns true without calling the base ActivityOver.
            return true;
        }
    }
}
