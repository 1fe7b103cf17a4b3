/*
 * Cooldown condition for a skill: ready until SkillUsed clears the flag and schedules a timer that
 * sets it again after m_cd seconds.
 */
using System;
using UnityEngine;

namespace Tower
{
    public class CCDTrigger : CSkillTrigger
    {
        public bool m_bIsTrigger = false;                           // 能否触发条件
        public float m_cd = 0;                                      // 技能CD时间
        /// <summary>
        /// Id of the pending cooldown timer, 0 when none is running.
        /// </summary>
        private UInt64 m_timerId = 0;

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Leaves the trigger ready with no cooldown until Init supplies one.
            m_cd = 0;
            m_bIsTrigger = true;
        }

        public override void Init(string[] param)
        {
            // 判空处理
            if (param == null || param.Length < 2)
            {
                Debuger.Err("[CCDTrigger:Init] : CD触发器解析参数错误。");
                return;
            }

            // param[0] is the type id and param[1] is milliseconds, so "1500" gives a 1.5 s
            // cooldown.
            m_cd = float.Parse(param[1]) * 0.001f;
        }

        public override bool CheckIsTrigger()
        {
            return m_bIsTrigger;
        }

        public override ETriggerType GetTriggerType()
        {
            return ETriggerType.CD;
        }

        public override void SkillUsed()
        {
            m_bIsTrigger = false;

            // 停止上一个CD计数器
            if (m_timerId != 0)
            {
                // Cancels the running cooldown so a new use restarts the full wait instead of the
                // old timer re-enabling the skill early.
                CTimerManager.GetInstance().RemoveId(m_timerId);
            }
            
            m_timerId = CTimerManager.GetInstance().AddDelay(m_cd, this, _CDTimer);
        }

        private void _CDTimer(IParam param)
        {
            m_bIsTrigger = true;
            // Cleared so the next SkillUsed does not try to remove a finished timer.
            m_timerId = 0;
        }
    }
}
