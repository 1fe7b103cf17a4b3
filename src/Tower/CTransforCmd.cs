/*
 * Starts a transfer activity when the entity has no current activity, carrying the flag from
 * SetShowEffect onto the pooled CTransforActivity.
 */
using UnityEngine;

namespace Tower
{
    public class CTransforCmd : CActivityCmd
    {
        private bool m_bEffect;
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }
        public void SetShowEffect(bool eff)
        {
            m_bEffect = eff;
        }
        public override void RunCmd(CEntity entity)
        {
            StaticParam.Activity.entity = entity;
            CTransforActivity activity = CClassCacheManager.New<CTransforActivity>(StaticParam.Activity);
            // The flag is set after New, so it is not taken from the shared param.
            activity.ShowEffect = m_bEffect;
            entity.GetActivityMgr().ExcuteSingleActivity(activity);
        }
    }
}
