/*
 * Stuns the entity for a configured time. FakeCtr parses a '+'-separated parameter, InitActivity
 * sets the Coma state with the given action and adds an effect, DoActivity counts the time down,
 * and ActivityOver removes the effect if one was created.
 */
using System;

namespace Tower {
	internal class CComaActivity:CActivity {
		private string m_action;
		private float m_comaTime;
		private int m_effect;
		private ulong m_effectInstanceID;
		public CComaActivity () {
		}
		public override void FakeCtr (IParam param) {
			base.FakeCtr (param);
			this.m_comaTime = 0f;
			this.m_action = string.Empty;
			this.m_effect = 0;
			this.m_effectInstanceID = 0uL;
			StaticParam.ComaActivityParam para = (object)param as StaticParam.ComaActivityParam;
			if (para != null) {
				Init (para.parameter);
			} else {
				Debuger.Err ("眩晕行为中, FakeCtr 参数错误");
			}
		}
		private void Init(string marklist) {
			// The format is 'duration in ms+action+effect id'; for example, '1500+X+7' gives 1.5
			// s, action X and effect 7. With fewer than three parts the activity is marked Over at
			// once, so Update skips InitActivity and goes straight to ActivityOver.
			string[] args = marklist.Split(new char[]
			{
				'+'
			});
			if (args.Length < 3) {
				Debuger.Err("眩晕行为,参数解析失败,参数列表为空 "+marklist);
                base.SetActivityStatus(CActivity.EActivityStatus.Over);
				return;
			}
			this.m_comaTime = float.Parse(args[0]) / 1000f;
			this.m_action = args[1];
			this.m_effect = int.Parse(args[2]);
		}
		public override bool InitActivity() {
			this.m_entity.SetState (CEntity.EEntityState.Coma, this.m_entity.TranslateAction (this.m_action), true, 0f);
			CAddViewEffectParam ctrParam = StaticParam.AddEffectParam;
			ctrParam.type = EViewEffectEType.Normal;
			ctrParam.effectId = this.m_effect;
			ctrParam.forward = this.m_entity.GetDirection ();
			ctrParam.hasPos = false;
			this.m_effectInstanceID = this.m_entity.GetEffectMgr ().AddEffect (ctrParam);
			// An instance id of 0 means no effect was created, and ActivityOver then removes
			// nothing.
			if (this.m_effectInstanceID == 0uL) {
				Debuger.Err ("CComaActivity:InitActivity 创建昏迷特效失败, 特效ID: "+m_effect);
			}
			return base.InitActivity ();
		}
		public override bool DoActivity(float dt) {
			this.m_comaTime -= dt;
			if (this.m_comaTime <= 0.001f) {
				base.SetActivityStatus (CActivity.EActivityStatus.Over);
			}
			return base.DoActivity (dt);
		}
		public override bool ActivityOver() {
			if (this.m_effectInstanceID != 0uL) {
				this.m_entity.GetEffectMgr ().RemoveEffect (this.m_effectInstanceID);
			}
			return base.ActivityOver ();
		}
	}
}
