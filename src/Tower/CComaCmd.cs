/*
 * Carries a coma parameter string from its construction param to a pooled CComaActivity, and runs
 * only when the entity has no current activity.
 */
using UnityEngine;
namespace Tower
{
    class CComaCmd : CActivityCmd
    {
        private string activityParam;

        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        public override void RunCmd(CEntity entity)
        {
            StaticParam.comaActivity.entity = entity;
            // The shared param is filled just before New, so it holds this command's entity and
            // string.
            StaticParam.comaActivity.parameter = activityParam;
            entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CComaActivity>(StaticParam.comaActivity));
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CComaCmdParam eParam = param as StaticParam.CComaCmdParam;
            activityParam = eParam.parameter;
        }

    }
}
