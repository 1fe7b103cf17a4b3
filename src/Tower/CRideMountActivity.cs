/*
 * Plays the translated "TiaoYue1" action in the RideMount state, then ends after a short
 * countdown.
 */
using UnityEngine;

namespace Tower
{
    class CRideMountActivity : CActivity
    {
        private float m_rideTime;
        public CRideMountActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            // Set before base.FakeCtr. With dt 0.05, the timer goes 0.1 to 0.05 to about 0, and
            // the 0.001 margin lets a rounding remainder count as done on the second frame.
            m_rideTime = 0.1f;
            base.FakeCtr( param);
        }

        public override bool InitActivity()
        {
            string actionName = m_entity.TranslateAction( "TiaoYue1");
            m_entity.SetState(CEntity.EEntityState.RideMount,actionName,true);
            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            m_rideTime -= dt;
            if (m_rideTime<=0.001f)
            {
                SetActivityStatus( CActivity.EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.RideMount;
        }


    }
}
