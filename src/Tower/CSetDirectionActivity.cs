/*
 * Applies the stored direction on the first DoActivity and ends at once.
 */
using UnityEngine;

namespace Tower
{
    public class CSetDirectionActivity : CActivity
    {
        private Vector3 m_direction;
        public CSetDirectionActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CSetDirectionActivityParam ctr = param as StaticParam.CSetDirectionActivityParam;
            // param must be a CSetDirectionActivityParam; any other type makes ctr null and this
            // line throws.
            m_direction = ctr.m_direction;
        }

        public override bool DoActivity(float dt)
        {
            //瞬间完成
            m_entity.SetDirection(m_direction);
            SetActivityStatus(EActivityStatus.Over);
            return true;
        }
    }
}
