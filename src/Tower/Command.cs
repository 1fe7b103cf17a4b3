/*
 * Commands queued by CActivityCmdMgr. Each command decides through CanRunCmd whether it may start,
 * given the entity's current first activity, and RunCmd creates the matching activity and hands it
 * to the entity's activity manager with ExcuteSingleActivity. The base command accepts anything
 * and does nothing. CDashCmd is filled from an underscore-separated string and waits for an idle
 * or empty activity slot; CDeadCmd runs whatever is active and picks the role or the general death
 * activity.
 */
using System;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 角色活动命令
    /// </summary>
    public class CActivityCmd : IClassCache
    {
        public CActivityCmd() { }

        /// <summary>
        /// The default accepts any current activity, including none.
        /// </summary>
        public virtual bool CanRunCmd(CActivity activity)
        {
            return true;
        }

        public virtual void RunCmd(CEntity entity)
        {

        }
    }

    public class CDashCmd : CActivityCmd
    {
        private string skillId;
        private Vector3 targetPos;
        private Vector3 startPos;
        private int speed;
        private int leftTime;
        public CDashCmd() { }
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void RunCmd(CEntity entity)
        {
            // StaticParam.dashParam is one shared object; its fields are overwritten on every call
            // and read by CDashActivity.FakeCtr during New.
            StaticParam.dashParam.entity = entity;
            StaticParam.dashParam.targetPos = targetPos;
            StaticParam.dashParam.skillId = skillId;
            StaticParam.dashParam.speed = speed;

            var act = CClassCacheManager.New<CDashActivity>(StaticParam.dashParam);
            entity.GetActivityMgr().ExcuteSingleActivity(act);
        }
        
        public override bool CanRunCmd(CActivity activity)
        {
            // A dash waits while any non-idle activity is first; CActivityCmdMgr then speeds that
            // activity up if it is Doing.
            return activity == null || activity is CIdleActivity;
        }

        /// <summary>
        /// Expects skillId_x,y,z_x,y,z_time with at least four parts, e.g. "s1_1,0,2_5,0,2_300"
        /// gives start (1,0,2), target (5,0,2) and leftTime 300. Returns false on too few parts or
        /// a wrong coordinate count; a malformed number throws from float.Parse or int.Parse.
        /// </summary>
        public bool ParseFrom(string content)
        {
            string[] str = content.Split('_');
            if (str.Length < 4)
            {
                return false;
            }

            skillId = str[0];

            string[] posStrs = str[1].Split(',');
            if (posStrs.Length != 3)
                return false;

            startPos.x = float.Parse(posStrs[0]);
            startPos.y = float.Parse(posStrs[1]);
            startPos.z = float.Parse(posStrs[2]);

            posStrs = str[2].Split(',');
            if (posStrs.Length != 3)
            {
                return false;
            }
            targetPos.x = float.Parse(posStrs[0]);
            targetPos.y = float.Parse(posStrs[1]);
            targetPos.z = float.Parse(posStrs[2]);

            leftTime = int.Parse(str[3]);

            // Zero speed makes CDashActivity take the speed from the skill config.
            speed = 0;

            return true;
        }
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    public class CDeadCmd : CActivityCmd
    {
        private int m_killerid;
        private bool m_bClientRec;
        private string m_roleId = string.Empty;
        private string m_roleName = string.Empty;
        public CDeadCmd() {}
        public override void FakeCtr(IParam datas)
        {
            base.FakeCtr(datas);
            // Fields are reset on each reuse so killer data from an earlier death does not carry
            // over.
            m_bClientRec = false;
            m_roleName = string.Empty;
            m_roleId = string.Empty;
            m_killerid = 0;
        }

        public void SetKillId(int id, string roleId, string roleName)
        {
            m_killerid = id;
            m_roleId = roleId;
            m_roleName = roleName;
        }

        public void SetRecFlag(bool brec)
        {
            m_bClientRec = brec;
        }
     
        public override bool CanRunCmd(CActivity activity)
        {
            // The expression is always true, so a death command runs even while another activity
            // is active.
            return activity != null || true;
        }

        public override void RunCmd(CEntity entity)
        {
            if (entity != null)
            {
                StaticParam.Activity.entity = entity;
                // The player's own role gets CRoleDeadActivity and every other entity gets
                // CDeadActivity, both with the same killer data and flag.
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID())
                {
                    var act = CClassCacheManager.New<CRoleDeadActivity>(StaticParam.Activity);
                    act.SetKillId(m_killerid, m_roleId, m_roleName);
                    act.SetRecFlag(m_bClientRec);
                    entity.GetActivityMgr().ExcuteSingleActivity(act);
                }
                else
                {
                    var act = CClassCacheManager.New<CDeadActivity>(StaticParam.Activity);
                    act.SetKillId(m_killerid, m_roleId, m_roleName);
                    act.SetRecFlag(m_bClientRec);
                    entity.GetActivityMgr().ExcuteSingleActivity(act);
                }
            }
        }
    }
}
