/*
 * Skill usage conditions. CSkillTrigger is the base for one condition identified by ETriggerType.
 * CSkillTriggerMgr parses a config string into at most one trigger per type, reports a skill
 * usable only when every trigger agrees, and forwards each use to all of them. Triggers are
 * obtained with CClassCacheManager.New and handed back with Delete in Destory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 技能触发器基类
    /// </summary>
    public class CSkillTrigger : IClassCache  //  技能触发器
    {
        public enum ETriggerType // 触发器类型
        {
            UNKONWN = -1,
            CD = 1,
        }

        /// <summary>
        /// Compares and hashes the enum by its integer value, supplied to the trigger table's
        /// dictionary.
        /// </summary>
        public class ETriggerTypeCompare : IEqualityComparer<ETriggerType>
        {
            public bool Equals(ETriggerType x, ETriggerType y)
            {
                return x == y;
            }

            public int GetHashCode(ETriggerType obj)
            {
                return (int)obj;
            }
        }

        /// <summary>
        /// Receives one condition already split on '+', field 0 being the type id.
        /// </summary>
        public virtual void Init(string[] param)
        {
        }

        /// <summary>
        /// The base trigger never allows use, so only subclasses can make a skill usable.
        /// </summary>
        public virtual bool CheckIsTrigger()
        {
            // 是否可以使用技能
            return false;
        }

        public virtual ETriggerType GetTriggerType()
        {
            return ETriggerType.UNKONWN;
        }

        public virtual void SkillUsed()
        {
            // 技能使用后的处理
        }
    }

    /// <summary>
    /// 技能触发器管理类
    /// </summary>
    public class CSkillTriggerMgr  //技能触发管理器
    {
        public CEntity m_attacker;
        public Dictionary<CSkillTrigger.ETriggerType, CSkillTrigger> m_trigger
            = new Dictionary<CSkillTrigger.ETriggerType, CSkillTrigger>(new CSkillTrigger.ETriggerTypeCompare());     // 技能触发器表

        public void AddTrigger(string strTrgCond)
        {
            if (strTrgCond == null || strTrgCond.Length < 1)
            {
                Debuger.Err("[CSkillTrigger:AddTrigger]: 参数不能为空");
                return;
            }

            // Conditions are ':'-separated with '+'-separated fields; for example "1+2000" yields
            // a CD trigger with a 2 s cooldown.
            string[] split = strTrgCond.Split(new char[] { ':' });
            if (split.Length < 1)
            {
                Debuger.Err("[CSkillTrigger:AddTrigger]: 参数错误");
                return;
            }

            for (int i = 0; i < split.Length; i++)
            {
                string[] temp = split[i].Split(new char[] { '+' });
                // A non-numeric type field makes int.Parse throw, abandoning the remaining
                // conditions.
                int type = int.Parse(temp[0]);

                CSkillTrigger trigger = null;
                // A repeated type reuses the existing trigger and runs Init on it again, so the
                // later condition's values win.
                if (m_trigger.ContainsKey((CSkillTrigger.ETriggerType)type))
                {
                    trigger = m_trigger[(CSkillTrigger.ETriggerType)type];
                }
                else if (type == (int)CSkillTrigger.ETriggerType.CD)
                {
                    trigger = CClassCacheManager.New<CCDTrigger>();
                    m_trigger.Add(CSkillTrigger.ETriggerType.CD, trigger);
                }

                // trigger stays null for any type id other than CD, so such conditions are
                // silently ignored.
                if (trigger != null)
                    trigger.Init(temp);
            }
        }

        public bool CheckIsTrigger()
        {
            // 必须满足所有触发条件
            if (m_trigger != null)
            {
                foreach (var m in m_trigger)
                {
                    // An empty table falls through to true, so a skill with no triggers is always
                    // usable.
                    if (!m.Value.CheckIsTrigger()) return false;
                }
            }
            return true;
        }

        public void SkillUsed()
        {
            // 任何一个技能使用后会重置所有触发器状态
            if (m_trigger != null)
            {
                foreach (var m in m_trigger)
                {
                    m.Value.SkillUsed();
                }
            }
        }

        /// <summary>
        /// Returns every trigger to CClassCacheManager and empties the table so AddTrigger can fill
        /// it again.
        /// </summary>
        public void Destory()
        {
            foreach (var v in m_trigger)
            {
                CClassCacheManager.Delete(v.Value);
            }
            m_trigger.Clear();
        }

        public void SetAttacker(CAttacker attacker)
        {
            // A CAttacker is stored in the CEntity-typed field.
            m_attacker = attacker;
        }
    }

}
