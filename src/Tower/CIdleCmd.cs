/*
 * Puts an entity into idle when it has no current activity. It chooses the role-specific idle
 * activity for a CRole and the plain one for any other entity, and both are built from the same
 * shared param.
 */
namespace Tower
{
    public class CIdleCmd : CActivityCmd
    {
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }
        public override void RunCmd(CEntity entity)
        {
            StaticParam._CIdleCmdParam.entity = entity;
            CIdleActivity activity;
            if (entity is CRole)
            {
                activity = CClassCacheManager.New<CRoleIdleActivity>(StaticParam._CIdleCmdParam);
            }
            else
            {
                activity = CClassCacheManager.New<CIdleActivity>(StaticParam._CIdleCmdParam);
            }
            entity.GetActivityMgr().ExcuteSingleActivity(activity);
        }
    }
}
