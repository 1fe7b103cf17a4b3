/*
 * CSkillManager is a pooled per-attacker registry of CSkill objects keyed by skill id. Skills are
 * created and returned through CClassCacheManager, and the shared static SkillParam carries the
 * attacker and id into each new skill's FakeCtr.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CSkillManager : IClassCache
    {
        private CAttacker m_attacker;
        private Dictionary<string, CSkill> m_killMap = new Dictionary<string, CSkill>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            StaticParam.CSkillMgrInitParam _data = param as StaticParam.CSkillMgrInitParam;
            if (_data != null)
            {
                m_attacker = _data.m_attacker;
            }
            else
            {
                // A parameter of the wrong type leaves m_attacker unset, so skills registered
                // afterwards get whatever attacker is stored there.
                Debuger.Err("CSkillManager 缓存构造参数异常, ", param.GetType().FullName);
            }
        }

        public override void FakeDtr()
        {
            base.FakeDtr();

            m_killMap.Clear();
        }

        public void RegisterSkill(string skillId)
        {
            if (m_killMap.ContainsKey(skillId))
            {
                Debuger.Err("当前技能已经注册:" + skillId);
                return;
            }

            // Written immediately before New so that CSkill.FakeCtr reads this attacker and id
            // from the shared object.
            StaticParam.SkillParam.m_attacker = m_attacker;
            StaticParam.SkillParam.m_skillId = skillId;
            m_killMap.Add(skillId, CClassCacheManager.New<CSkill>(StaticParam.SkillParam));
        }

        public void UnregisterSkill(string skillId)
        {
            if (string.IsNullOrEmpty(skillId))
                return;

            if (!m_killMap.ContainsKey(skillId))
            {
                Debuger.Err("当前技能没有注册:" + skillId);
                return;
            }
            // The skill goes back to the class cache before its map entry is removed.
            CClassCacheManager.Delete(m_killMap[skillId]);
            m_killMap.Remove(skillId);
        }

        /// <summary>
        /// 获取技能
        /// </summary>
        /// <param name="skillId">技能id</param>
        /// <returns></returns>
        public CSkill GetSkill(string skillId)
        {
            if (m_killMap.ContainsKey(skillId))
            {
                return m_killMap[skillId];
            }
            return null;
        }

        public List<string> GetAllSkills()
        {
            // Returns a copy of the keys, so callers can register or unregister skills while
            // looping over it.
            return new List<string>(m_killMap.Keys);
        }
    }
}
