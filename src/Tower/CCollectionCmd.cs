/*
 * Turns a collection request into an idle activity. SetTime stores the elapsed and total values,
 * and RunCmd copies them with the entity into the shared collection param before handing a pooled
 * CIdleActivity to the entity's activity manager.
 */
using UnityEngine;
namespace Tower
{
	public class CCollectionCmd : CActivityCmd
	{
        private float m_time;
        private float m_total;
		public CCollectionCmd ()
		{
		}
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // m_total keeps its last value until SetTime is called again.
            m_time = 0;
        }
        public override void FakeDtr()
        {
            base.FakeDtr();
        }
        public void SetTime(float time,float total)
        {
            m_time = time;
            m_total = total;
        }
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }
        public override void RunCmd(CEntity entity)
        {
            StaticParam.collectionActivity.entity = entity;
            StaticParam.collectionActivity.time = m_time;
            StaticParam.collectionActivity.total = m_total;
            entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CIdleActivity>(StaticParam.collectionActivity));
        }
	}
}
