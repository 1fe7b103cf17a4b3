/*
 * Puts the entity into the Idle state with its translated "DaiJi1" looping action; DoActivity
 * returns true and never sets Over, so the activity lasts until something else ends it.
 */
namespace Tower
{
    class CIdleActivity : CActivity
    {
        public CIdleActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }


        public override bool InitActivity()
        {
            string actionName = m_entity.TranslateAction("DaiJi1");
            m_entity.SetState(CEntity.EEntityState.Idle, actionName, true);
            return base.InitActivity();
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Idle;
        }

        public override bool DoActivity(float dt)
        {
            return true;
        }


    }
}
