/*
 * In a single Start call, picks a random qualifying CDefender near the entity, makes it the
 * player's target and finishes at once. A candidate must be alive, within the configured range,
 * debuffable when the entity is a CRole, and not already the current target. If none qualifies,
 * the target is left unchanged.
 */
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 更换防守目标
    /// </summary>
    public class CAIChangeDefender : CAIBase
    {
        CEntity m_targetSelect = null;
        //可攻击城墙最大距离
        float m_maxDis = 10f;
        public CAIChangeDefender()
        {

        }

        public override void Start()
        {
            base.Start();

            m_maxDis = 10f;
            Data.Beans.t_globalBean bean = ConfigBean.getBean< Data.Beans.t_globalBean, int >(10062);
            if (bean != null)
            {
                m_maxDis = bean.t_int_param / 100f;
            }


            m_targetSelect = null;
            CEntityManager.GetInstance().VisitEntity(_GetTarget);
            if (m_targetSelect != null)
            {
                CPlayerInput.GetInstance().SetTarget(m_targetSelect.GetEntityID());
            }

            m_finished = true;
        }

        private bool _GetTarget(CEntity entity, IParam Param)
        {
            if (!(entity is CDefender))
            {
                return false;
            }
            CDefender def = entity as CDefender;
            if (def.IsDead())
            {
                return false;
            }

            if (Vector3.Distance(m_entity.GetPosition(), def.GetPosition()) > m_maxDis)
            {
                return false;
            }


            if (m_entity is CRole)
            {
                CRole r = m_entity as CRole;
                if (!r.DebuffAble(def))
                {
                    return false;
                }
            }


            if (def == CPlayerInput.GetInstance().GetCurrentTarget())
            {
                return false;
            }


            // The first candidate is always taken, and each later one replaces it about half the
            // time, so the last candidate is favoured. With three candidates, the chances are 1/4,
            // 1/4 and 1/2.
            if (m_targetSelect == null || Random.value > 0.5f)
            {
                m_targetSelect = def;
            }

            return false;
        }

    }
} 
