/*
 * Starts a fly along a path for a mover entity. It reuses the entity's current fly activity when
 * there is one, and otherwise builds a pooled one from the shared fly param. SetPath, SetFlyTime
 * and SetTempleteID fill the command before RunCmd, and FakeCtr empties the stored path on reuse.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Tower
{
    /// <summary>
    /// The fly time reaches the shared param before the activity is built, so a newly made activity
    /// reads this command's time and not the previous one's.
    /// </summary>
    public class CFlyCmd : CActivityCmd
    {
        private List<Vector3> m_paths;
        private float m_flyTime;
        private int m_boardTmpId;//飞行坐骑的模板id
        public override void FakeCtr(IParam param)
        {
            if (m_paths != null)
            {
                // SetPath keeps the caller's list itself, so this empties that list too.
                m_paths.Clear();
            }
        }
        public void SetPath(List<Vector3> vec)
        {
            m_paths = vec;
        }
        public void SetFlyTime(int time)
        {
            // Time arrives in milliseconds, so 1500 becomes 1.5 seconds.
            m_flyTime = time / 1000.0f;
        }
        public void SetTempleteID(int id)
        {
            m_boardTmpId = id;
        }
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null || activity is CIdleActivity;
        }
        public override void RunCmd(CEntity entity)
        {
            // The popped activity is removed from the manager; an idle one is not put back and a
            // new fly activity takes its place.
            CActivity tmpAc = entity.GetActivityMgr().PopActivity();
            CFlyActivity flyActivity = tmpAc as CFlyActivity;
            StaticParam.FlyCmdParam.time = m_flyTime;
            if (flyActivity == null)
            {
                StaticParam.FlyCmdParam.entity = entity;
                StaticParam.FlyCmdParam.templeteID = m_boardTmpId;
                flyActivity = CClassCacheManager.New<CFlyActivity>(StaticParam.FlyCmdParam);
            }
            CMover mover = entity as CMover;
            if (mover != null)
            {
                mover.StartFly(m_paths, flyActivity);
            }
        }
    }
}
