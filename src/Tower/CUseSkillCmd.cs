/*
 * Turns a skill request into a skill activity. FakeCtr copies skill id, target id, direction,
 * position and start time from its param. RunCmd writes them into the shared skill-activity param,
 * builds a pooled CUseSkillActivity and gives it to the attacker's UseSkill.
 */
using UnityEngine;
namespace Tower
{
    public class CUseSkillCmd : CActivityCmd
    {
        private Vector3 m_dir;
        private Vector3 m_pos;
        private string m_skillId;
        private int m_selectId;
        private float m_startTime;

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CUseSkillCmdParam eParam = param as StaticParam.CUseSkillCmdParam;
            m_skillId = eParam.m_skillId;
            m_selectId = eParam.m_targetId;
            m_dir = eParam.m_dir;
            m_pos = eParam.m_pos;
            m_startTime = eParam.m_startTime;
            // When the target id resolves to an entity, that entity's current position replaces
            // the position from the param; an unknown id keeps the given position.
            CEntity eEntity = CEntityManager.GetInstance().GetEntity(m_selectId);
            if (eEntity != null)
            {
                m_pos = eEntity.GetPosition();
            }
        }
        public override bool CanRunCmd(CActivity activity)
        {
            // Runs only when the entity has no current activity.
            if (activity == null)
            {
                return true;
            }
            return false;
        }
        public override void RunCmd(CEntity entity)
        {
            CAttacker attacker = entity as CAttacker;
            if (attacker != null)
            {
                StaticParam._CUseSkillActivityParam.dir = m_dir;
                StaticParam._CUseSkillActivityParam.selectPos = m_pos;
                StaticParam._CUseSkillActivityParam.selectId = m_selectId;
                StaticParam._CUseSkillActivityParam.skillID = m_skillId;
                StaticParam._CUseSkillActivityParam.entity = entity;
                StaticParam._CUseSkillActivityParam.fromTime = m_startTime;
                CUseSkillActivity activity = CClassCacheManager.New<CUseSkillActivity>(StaticParam._CUseSkillActivityParam);
                attacker.UseSkill(m_skillId, activity);
            }
            else
            {
                // An entity that is not a CAttacker gets no activity; only an error is logged.
                Debuger.Err("CUseSkillCmd.RunCmd >> 实体不是攻击者，无法进行攻击");
            }
        }
    }
}
