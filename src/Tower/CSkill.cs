/*
 * CSkill is a pooled skill instance for one attacker. FakeCtr loads the skill's config row by id
 * and registers triggers for skills that are not auto-used. It also parses which skills may
 * interrupt this one, and after how many seconds. Usable requires both the trigger check and
 * permission to interrupt whatever skill the attacker is currently running. CanUse then runs
 * target selection with the configured target string and returns the first entity found.
 */
using System.Collections.Generic;
using UnityEngine;
using Tower;
using Data.Beans;

namespace Tower
{
    public class CSkill : IClassCache
    {
        private string m_skillId;
        private string m_skillHalfId;
        private CAttacker m_attacker;
        private t_skillBean m_skillBean;

        private CSkillTriggerMgr m_skillTriggerMgr = new CSkillTriggerMgr();
        private Dictionary<string, float> m_breakSkillList = new Dictionary<string, float>();

        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);
            StaticParam.CSkillParam _data = data as StaticParam.CSkillParam;
            m_skillId = _data.m_skillId;
            m_attacker = _data.m_attacker;
            // The half id is the part before the first '+': "1001+2" gives "1001", and an id
            // without '+' is kept whole. Other skills key their break lists by this half id.
            m_skillHalfId = m_skillId.Split(new char[] { '+' })[0];
            m_skillTriggerMgr.SetAttacker(m_attacker);

            m_skillBean = ConfigBean.getBean<t_skillBean, string>(m_skillId);
            // Without a config row, no triggers or break entries are set up.
            if (m_skillBean == null) { return; }

            if (m_skillBean.t_auto_use == 0)
            {
                m_skillTriggerMgr.AddTrigger(m_skillBean.t_trigger);
            }

            // The break list has the format "skillId+milliseconds;..." and is stored in seconds:
            // "2001+500" maps 2001 to 0.5. Entries without exactly one '+' are skipped, and a
            // repeated id makes Dictionary.Add throw.
            string[] _t_break_skill = m_skillBean.t_break_skill.Split(new char[] { ';' });
            for (int i = 0, l = _t_break_skill.Length; i < l; i++)
            {
                string[] cell = _t_break_skill[i].Split(new char[] { '+' });
                if (cell != null && cell.Length == 2)
                {
                    m_breakSkillList.Add(cell[0], int.Parse(cell[1]) / 1000.0f);
                }
            }
        }

        /// <summary>
        /// 是否能用
        /// </summary>
        /// <returns></returns>
        public bool Usable()
        {
            return m_skillTriggerMgr.CheckIsTrigger() && _BreakCurrent();
        }

        public CEntity CanUse(CEntity defender)
        {
            if (Usable())
            {
                List<CEntity> _res = CTargetSelectorManager.GetInstance().SelectTarget(m_attacker, m_skillBean.t_ref_target, defender);
                if (_res.Count > 0)
                {
                    return _res[0];
                }
            }
            return null;
        }

        public bool CanBreakMe(string skillId, float mySkillTime)
        {
            // A "-1" entry lets any skill interrupt once the elapsed time reaches its threshold,
            // and it takes precedence over specific entries.
            if (m_breakSkillList.ContainsKey("-1"))
                return mySkillTime >= m_breakSkillList["-1"];

            return m_breakSkillList.ContainsKey(skillId) && mySkillTime >= m_breakSkillList[skillId];
        }

        public Dictionary<string, float> GetBreakSkillList()
        {
            return m_breakSkillList;
        }

        private bool _BreakCurrent()
        {
            // Only the first activity is checked. If it is not a skill activity, nothing blocks
            // this skill.
            CActivity act = m_attacker.GetActivityMgr().GetFirstActivity();
            CUseSkillActivity useSkillActivity = act as CUseSkillActivity;
            if (act == null || useSkillActivity == null)
            {
                return true;
            }
            string useSkillID = useSkillActivity.GetSkillID();
            CSkill skill = m_attacker.GetSkillMgr().GetSkill(useSkillID);
            // Asks the running skill whether this skill's half id may interrupt it at the time
            // already elapsed. An unregistered running skill allows the interruption.
            return skill == null || skill.CanBreakMe(m_skillHalfId, useSkillActivity.GetTotalPassedTime());
        }
        public void SkillUsed()
        {
            m_skillTriggerMgr.SkillUsed();
        }
    }
}
