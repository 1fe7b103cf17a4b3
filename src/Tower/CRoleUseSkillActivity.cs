/*
 * Local role's skill use. InitActivity dispatches RoleUseSkill with m_sucessful false, runs the
 * base setup, dismounts, and requests the skill with the stored id, target and direction.
 * ActivityOver dispatches the same event with m_sucessful true.
 */
namespace Tower
{
    public class CRoleUseSkillActivity : CUseSkillActivity
    {
        public CRoleUseSkillActivity()
        {

        }

        public override bool InitActivity()
        {
            //发送技能使用，谁与我战，我就轰谁！
            StaticParam.RoleUseSkillEventParam.m_sucessful = false;
            // RoleUseSkillEventParam is a shared static object, so the flag is set just before
            // each dispatch.
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleUseSkill, StaticParam.RoleUseSkillEventParam);

            base.InitActivity();

            // 骑马的时候下马才发送技能
            CRole.GetInstance().RideDown();

            CBattleService.GetInstance().ReqUseSkill(m_skillID, m_selectId, m_dir);

            return true;
        }

        public override bool ActivityOver()
        {
            //发送技能使用成功
            StaticParam.RoleUseSkillEventParam.m_sucessful = true;
            Global.g_eventDispatcher.DispatchEvent(EEventID.RoleUseSkill, StaticParam.RoleUseSkillEventParam);

            return base.ActivityOver();
        }

    }
}
