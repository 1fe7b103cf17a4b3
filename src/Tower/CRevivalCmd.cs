/*
 * Revives an entity by running a pooled CRevivalActivity on its activity manager, but only when no
 * activity is current; a null entity makes RunCmd do nothing.
 */
using UnityEngine;
namespace Tower
{
    public class CRevivalCmd : CActivityCmd
    {
        public override bool CanRunCmd(CActivity activity)
        {
            if (activity == null)
            {
                return true;
            }
            return false;
        }

        public override void RunCmd(CEntity entity)
        {
            if (entity != null)
            {
                StaticParam.Activity.entity = entity;
                CRevivalActivity activity = CClassCacheManager.New<CRevivalActivity>(StaticParam.Activity);
                entity.GetActivityMgr().ExcuteSingleActivity(activity);
            }
        }
    }
}
