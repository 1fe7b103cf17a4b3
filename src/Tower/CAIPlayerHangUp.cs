/*
 * Chooses a target for player hang-up. _SelectBestTarget examines one candidate entity and keeps
 * in m_targetId the nearest live monster or player within m_range of the center that this role can
 * debuff, never the role itself.
 */
namespace Tower
{
    public class CAIPlayerHangUp : CAIHangUp
    {
        public CAIPlayerHangUp () : base()
        {

        }
        protected override bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            if (entity == m_entity)
            {
                return false;
            }
            if (UnityEngine.Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range)
            {
                return false;
            }
            CMonster monster = entity as CMonster;
            CPlayer player = entity as CPlayer;
            
            if (monster == null && player == null)
            {
                return false;
            }
            CDefender defender = entity as CDefender;
            if (defender.IsDead() || !((CRole)m_entity).DebuffAble(defender))
            {
                return false;
            }

            CEntity target = CEntityManager.GetInstance().GetEntity(m_targetId);
            float dis = UnityEngine.Vector3.Distance(entity.GetPosition(), m_entity.GetPosition());
            int oldTargetId = m_targetId;
            // A candidate replaces the current target when that target no longer exists or the
            // candidate is closer than m_miniEntityDis. The distance is recorded only when the
            // target changes, and every path returns false.
            if (target == null || dis < m_miniEntityDis)
            {
                m_targetId = entity.GetEntityID();
            }
            if(oldTargetId != m_targetId)
            {
                m_miniEntityDis = dis;
            }
            return false;
        }
    }
}
