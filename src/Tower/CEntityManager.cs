/*
 * Keeps the live entities of the current map in one dictionary keyed by entity id, reached through
 * a lazily created cached singleton. AddEntity and RemoveEntity keep three things in step: the
 * dictionary, CEntityDisplaySetting and the entity's own EnterMap/LeaveMap callbacks. Removed
 * entities that are not roles go back to the class cache. Update, VisitEntity and ClearAllEntity
 * walk the dictionary directly. HasEntityChecker lets asset loads ask whether an entity is still
 * registered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CEntityManager : IClassCache
    {
        #region --Member--

        // 实体管理表
        private Dictionary<int, CEntity> m_entityMap;
        // CEntityManager 总管理
        private static CEntityManager m_instance;
        #endregion

        public CEntityManager()
        {
        }
        /// <summary>
        /// The map is created here rather than in the constructor, so a pooled instance gets a
        /// fresh, empty dictionary each time it is set up through FakeCtr.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_entityMap = new Dictionary<int, CEntity>();
        }

        #region  --Method--
        /// <summary>
        /// Entities must not be added to or removed from the map inside their own Update, since
        /// changing a Dictionary while it is enumerated makes MoveNext throw.
        /// </summary>
        public void Update(float dt)
        {
            var it = m_entityMap.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.Update(dt);
            }

            it.Dispose();
        }

        /// <summary>
        /// Takes ownership of the IntParam: it goes back to the class cache before the lookup, so
        /// each caller must pass a fresh one and not touch it afterward.
        /// </summary>
        public bool HasEntityChecker(IParam param)
        {
            IntParam p = (IntParam)param;
            int entityId = p.value;
            CClassCacheManager.Delete(p);
            return m_entityMap.ContainsKey(entityId);
        }


        // 增加实体
        public void AddEntity(CEntity objEntity)
        {
            if (null != objEntity)
            {
                if (objEntity.GetEntityID() <= 0)
                {
                    Debuger.Err("实体id为一个不大于0的值");
                    return;
                }

                if (m_entityMap.ContainsKey(objEntity.GetEntityID()))
                {
                    Debuger.Err("添加的实体id已经存在" + objEntity.GetEntityID(), objEntity.GetType().FullName);
                    return;
                }

                // Registering before EnterMap lets the entity find itself through GetEntity inside
                // EnterMap and during its show-mode loading.
                m_entityMap.Add(objEntity.GetEntityID(), objEntity);
                CEntityDisplaySetting.GetInstance().OnEntityAdd(objEntity);
                objEntity.EnterMap();
            }
        }

        // 移除实体
        public CEntity RemoveEntity(int id)
        {
            if (id > 0)
            {
                CEntity entity = null;
                if (!m_entityMap.TryGetValue(id, out entity) || entity == null)
                {
                    Debuger.Err("移除的实体，不在管理列表内: " + id);
                    return null;
                }

                // 向外抛出实体移除消息
                StaticParam._EntityRemove_EventParam.id = id;
                // The event goes out while the entity is still in the map and before LeaveMap, so
                // listeners can still look it up by id.
                Global.g_eventDispatcher.DispatchEvent(EEventID.EntityRemove_Event,
                    StaticParam._EntityRemove_EventParam);

                entity.LeaveMap();
                m_entityMap.Remove(id);
                CEntityDisplaySetting.GetInstance().OnEntityRemove(entity);
                // Unless the entity is a CRole, the returned reference has already been passed to
                // CClassCacheManager.Delete.
                _RecycleEntity(entity);
                return entity;
            }
            else
            {
                Debuger.Err("实体id为一个无效的值: " + id);
            }

            return null;
        }

        public void ClearAllEntity()
        {
            var it = m_entityMap.GetEnumerator();
            while (it.MoveNext())
            {
                CEntity entity = it.Current.Value;
                entity.LeaveMap();
                _RecycleEntity(entity);
            }

            it.Dispose();
            m_entityMap.Clear();
            // No EntityRemove event is sent here, and the display setting gets one RoleLeaveMap
            // call instead of an OnEntityRemove for each entity.
            CEntityDisplaySetting.GetInstance().RoleLeaveMap();
        }


        public CEntity GetEntity(int id)
        {
            if (m_entityMap.ContainsKey(id))
                return m_entityMap[id];

            return null;
        }


        public delegate bool SelectFun(CEntity entity, IParam param);


        /// <summary>
        /// Visits entities in dictionary order and stops at the first one for which fun returns
        /// true; param is passed unchanged to every call.
        /// </summary>
        public void VisitEntity(SelectFun fun, IParam param = null)
        {
            if (fun == null)
            {
                Debuger.Err("CEntityManager: VisitEntity >> 访问函数为空");
                return;
            }
            var it = m_entityMap.GetEnumerator();
            while (it.MoveNext())
            {
                if (fun(it.Current.Value, param))
                    break;
            }
            it.Dispose();
        }

        #endregion

        private void _RecycleEntity(CEntity entity)
        {
            // 角色暂时不回收
            if (entity is CRole)
                return;

            CClassCacheManager.Delete(entity);
        }

        #region -- Other --

        /// <summary>
        /// Created through the class cache on the first call; later calls return that same
        /// instance.
        /// </summary>
        public static CEntityManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CEntityManager>();
            }

            return m_instance;
        }
        #endregion
    }
}
