/*
 * Starts path movement for a mover entity. RunCmd pops the current activity and either continues
 * an existing CMoveActivity or builds a pooled new one, then passes the path and that activity to
 * the mover's StartMoveSingle.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Tower
{
    public class CMoveCmd : CActivityCmd
    {
        private List<Vector3> m_paths;
        public override void FakeCtr(IParam param)
        {
            if (m_paths != null)
            {
                // The stored list is the one given to SetPath, so clearing it here empties the
                // caller's list too.
                m_paths.Clear();
            }
        }
        public void SetPath(List<Vector3> vec)
        {
            m_paths = vec;
        }
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null || activity is CMoveActivity;
        }
        public override void RunCmd(CEntity entity)
        {
            CActivity activity = entity.GetActivityMgr().PopActivity();
            if (activity == null)
            {
                StaticParam._CMoveCmdParam.entity = entity;
                activity = CClassCacheManager.New<CMoveActivity>(StaticParam._CMoveCmdParam);
            }
            else if (!(activity is CMoveActivity))
            {
                // A popped activity of another kind is not kept; a new move activity replaces it.
                StaticParam._CMoveCmdParam.entity = entity;
                activity = CClassCacheManager.New<CMoveActivity>(StaticParam._CMoveCmdParam);
            }
            else
            {
                activity.ContinueActivity();
            }
            CMover mover = entity as CMover;
            if (mover != null)
            {
                mover.StartMoveSingle(m_paths, activity);
            }
        }
    }
}
