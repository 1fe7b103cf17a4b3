/*
 * Walks the role to the nearest CCollection and gives it to player input as the target once it is
 * in range. Each Update rescans every entity, so the choice follows collections that appear or
 * disappear. Within one map tile, it sets the target only when the role is idle and then finishes;
 * farther away, it recalculates a path. It also finishes as soon as the role's first activity is a
 * collection activity.
 */
using UnityEngine;

namespace Tower
{
    class CAICollectionNear : CAIBase
    {
        private int collectionId;
        private float distance;

        public CAICollectionNear()
        {
            
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // Set when taken from the pool; each scan also resets the closest distance.
            distance = -1f;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
        }

        public override void Update(float dt)
        {
            if (m_finished)
            {
                return;
            }
            // This check comes first so the AI stops as soon as any gathering has begun.
            CActivity first = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            if (first is CCollectionActivity)
            {
                m_finished = true;
                return;
            }

            //刷新的目标可能会被杀死 所以每次判断ID
            CCollection collection = CEntityManager.GetInstance().GetEntity(_GetCollectionEntityID()) as CCollection;
            if (collection != null)
            {
                if (Vector3.Distance(m_entity.GetPosition(), collection.GetPosition()) < CMapSetting.MapTileSize.x)
                {
                    //进入到采集流程
                    if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity))
                    {
                        return;
                    }

                    CPlayerInput.GetInstance().SetTarget(collection.GetEntityID());
                    m_finished = true;
                }
                else
                {
                    //寻路到目标
                    CPlayerInput.GetInstance().CalculatePath(collection.GetPosition());
                }
            }
        }

        private void FindNearCollection()
        {
            
        }
        
        /// <summary>
        /// Returns -1 when no CCollection exists. The closest distance is cleared too, so a minimum
        /// left from the last scan cannot reject new candidates.
        /// </summary>
        private int _GetCollectionEntityID()
        {
            collectionId = -1;
            distance = -1f;
            CEntityManager.GetInstance().VisitEntity(_GetCollection);
            return collectionId;
        }

        private bool _GetCollection(CEntity entity, IParam Param)
        {
            if (entity is CCollection)
            {
                Vector3 targetPos = entity.GetPosition();
                Vector3 selfPos = CRole.GetInstance().GetPosition();
                float dis = Vector3.Distance(targetPos, selfPos);
                // Distance is measured to the role, not to m_entity. The strict comparison keeps
                // the first of tied collections, so distances 5, 3, 3 pick the second one.
                if (distance < 0)
                {
                    distance = dis;
                    collectionId = entity.GetEntityID();
                }
                else
                {
                    if (dis < distance)
                    {
                        distance = dis;
                        collectionId = entity.GetEntityID();
                    }
                }
                
            }
            return false;
        }
        public override void Stop()
        {
        }
    }
}
