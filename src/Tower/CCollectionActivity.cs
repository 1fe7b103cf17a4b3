/*
 * Runs a timed gather on a collection entity. Times arrive in milliseconds and are kept in
 * seconds. InitActivity listens for the collection leaving, asks the server to start collecting,
 * plays the idle action and opens a progress window. The activity ends when the remaining time
 * runs out or the collection leaves. ActivityOver then removes the listener and closes the window
 * through an event on the entity.
 */
using System;

namespace Tower {
	internal class CCollectionActivity:CActivity {
		private float m_time;
		private float m_total;
		private CCollection m_collection;
		public CCollectionActivity () {
		}
		public override void FakeCtr (IParam param) {
			base.FakeCtr (param);
			StaticParam.CollectionActivityParam cparam = (object)param as StaticParam.CollectionActivityParam;
			this.m_time = (float)cparam.time / 1000f;
			this.m_total = (float)cparam.total / 1000f;
			this.m_collection = cparam.collection;
		}
		private void CollectionLeave(IParam obj) {
			base.SetActivityStatus (CActivity.EActivityStatus.Over);
		}
		public override bool InitActivity() {
			this.m_collection.GetEventDispatcher ().AddEventListener (EEventID.CollectionLeave, new Action<IParam>(CollectionLeave), this);
			CCollectionService.GetInstance ().ReqStartCollection (this.m_collection.GetEntityID ());
			string value = this.m_entity.TranslateAction ("DaiJi1");
			this.m_entity.SetState (CEntity.EEntityState.Idle, value, true, 0f);
			_CreateHangPointWnd (this.m_entity, this.m_time, this.m_total);
			return base.InitActivity ();
		}
		private void _CreateHangPointWnd(CEntity entity, float time, float total) {
			StaticParam.collectionParam.entity = entity;
			// The window receives the time already spent, which is total minus remaining; for
			// example, a total of 5000 ms and 3000 ms remaining give 5 − 3 = 2 s.
			StaticParam.collectionParam.time = (total - time);
			StaticParam.collectionParam.totalTime = total;
			LuaBrigde.GetInstance ().OpenWindow ("OtherHangPoint/CollectionHangPointWnd", "wnd_caiji", StaticParam.collectionParam);
		}
		public override CActivity.EActivityType GetActivityType() {
			return CActivity.EActivityType.Collection;
		}
		public override bool DoActivity(float dt) {
			this.m_time -= dt;
			// The 0.001 s tolerance covers float drift left over after subtracting frame times.
			if (this.m_time <= 0.001f) {
				base.SetActivityStatus (CActivity.EActivityStatus.Over);
			}
			return base.DoActivity (dt);
		}
		public override bool ActivityOver() {
			this.m_collection.GetEventDispatcher ().RemoveEventListener (EEventID.CollectionLeave, new Action<IParam>(CollectionLeave), this);
			_RemoveHangPointWnd (this.m_entity);
			return base.ActivityOver ();
		}
		private void _RemoveHangPointWnd(CEntity entity) {
			entity.GetEventDispatcher ().DispatchEvent (EEventID.RemoveCollection, null);
		}
	}
}
