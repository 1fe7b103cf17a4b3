/*
 * Revives an entity within one frame. InitActivity dispatches RoleRevival for the local role,
 * shows wings on players, sets the Revival state with a looping "DaiJi1" action, and broadcasts a
 * relationship refresh. The first DoActivity then sets Over. SetEntity lets a caller attach the
 * entity directly.
 */
namespace Tower
{
    class CRevivalActivity : CActivity
    {
        private int m_effectInstanceID;

        public CRevivalActivity()
        {

        }

        public void SetEntity(CEntity ent)
        {
            m_entity = ent;
        }

        public override bool InitActivity()
        {
            if (m_entity is CRole)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.RoleRevival, null);
            }


            if (m_entity is CPlayer)
            {
                CPlayer player = (CPlayer)m_entity;
                player.PlayWings(true);
            }


            // 进入复活的状态，会让自己的动作更改
            m_entity.SetState(CEntity.EEntityState.Revival, "DaiJi1", true);

            //通知关系列表和头像的刷新
            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event, null);


            SetActivityStatus(EActivityStatus.Doing);

            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            SetActivityStatus(EActivityStatus.Over);	// 就一瞬间
            return true;
        }

    }
}
