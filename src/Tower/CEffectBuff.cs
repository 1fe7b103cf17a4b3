/*
 * A buff that, besides the view effect, switches its owner to the action named in the buff's value
 * and adds the ChangeAction and Attack marks while it is active. UnEffect undoes each step,
 * calling SetState again with the same action. While attached, it records the action id carried by
 * each ChangeAction_Event.
 */
namespace Tower
{
    using System;
    using UnityEngine;

    public class CEffectBuff : CBuffBase
    {
        private int m_actionId;
        private string m_buffAction;
        public CEffectBuff()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public override void Init(int buffID, ref CEntity defender, float time)
        {
            base.Init(buffID, ref defender, time);
            // The action name is the text before the first '+': "a+b" gives "a". A value without
            // '+' is used whole.
            m_buffAction = m_value.Split(new char[] { '+' })[0];
        }

        public override void Effect()
        {
            base.Effect();
            this.m_owner.SetState(this.m_owner.GetState(),m_buffAction, false, 0f);
            this.m_owner.GetEventDispatcher().AddEventListener(EEventID.ChangeAction_Event, new Action<IParam>(_ChangeAction), this);
            this.m_owner.GetMarkMgr().AddMark(EMark.ChangeAction);
            this.m_owner.GetMarkMgr().AddMark(EMark.Attack);
        }

        public override void UnEffect()
        {
            // A delegate for the same method and the same instance is equal to the one created in
            // Effect.
            this.m_owner.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAction_Event, new Action<IParam>(_ChangeAction), this);
            base.UnEffect();
            this.m_owner.GetMarkMgr().RemoveMark(EMark.ChangeAction);
            // Same state and action as in Effect, but with true where Effect passed false.
            m_owner.SetState(m_owner.GetState(), m_buffAction, true, 0f);
            this.m_owner.GetMarkMgr().RemoveMark(EMark.Attack);
        }

        protected void _ChangeAction(IParam param)
        {
            // The cast throws if the event carries anything other than an IntParam.
            IntParam ip = (IntParam)param;
            this.m_actionId = ip.value;
        }
    }
}
