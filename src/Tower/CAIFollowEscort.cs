/*
 * Keeps the role near its own escort cart during an escort and ends once both reach the delivery
 * spawner's point, or when an EscortStop event arrives. Initialize receives either the escort,
 * whose config yields the finish point and arrival distance, or a plain position. For a plain
 * position it starts a child move AI, across maps when the role is elsewhere. Update gives any
 * running child AI the whole frame and adopts the role's escort once it appears. It then checks
 * arrival, or starts a move to the cart when the cart drifts beyond the follow distance.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    //护送时，跟随
    public class CAIFollowEscort : CAIBase
    {
        /// <summary>
        /// Template id of the delivery NPC, used to look up its NPC config.
        /// </summary>
        private int m_npcId;
        private int m_spawerId;
        private int m_finishNPCEntityId;

        private int m_mapId;
        private float m_time;
        /// <summary>
        /// Arrival radius around m_finishPos; config holds it in hundredths.
        /// </summary>
        private float m_distance;

        private CAIBase m_innerAI;
        private Vector3 m_finishPos;
        private Vector3 m_pos;
        private CEscort m_escort;
        /// <summary>
        /// Gap to the cart that triggers a new follow move.
        /// </summary>
        private float m_followDistance;

        public CAIFollowEscort()
        {
            // Read once at construction, so FakeCtr resets keep it; it is the map the
            // position-only case travels to.
            m_mapId = ConfigBean.getBean<t_globalBean,int>((int)CDefinition.GLOBAL_CONFIG.DELIVERY_NPC_MAP).t_int_param;
            t_globalBean followBean = ConfigBean.getBean<t_globalBean, int>((int)CDefinition.GLOBAL_CONFIG.FOLLOW_MAX_DIST);
            if (followBean != null)
            {
                // Example: a config value of 300 gives 3.0 units; 3 is also the default when the
                // entry is missing.
                m_followDistance = followBean.t_int_param/100.0f;
            }
            else
            {
                m_followDistance = 3;
            }
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Per-use state is cleared here, so a reused instance starts without an escort until
            // Initialize or Update supplies one.
            m_time = 0;
            m_escort = null;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            // objValue is either the escort or, when it is not one, a Vector3 destination that the
            // casts below unbox; any other type throws there.
            m_escort = param.objValue as CEscort;
            if (m_escort == null)
            {
                if (CMap.GetInstance().GetMapID() != m_mapId)//角色所在的地图与离开点地图不同
                {
                    // Waypoints lead from the current map to m_mapId; the cross-map move gets
                    // doOffset set, and an empty route logs and finishes.
                    object obj = LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", CMap.GetInstance().GetMapID(), m_mapId, (Vector3)param.objValue);
                    LuaInterface.LuaTable arr = obj as LuaInterface.LuaTable;
                    if (arr.Length > 0)
                    {
                        object[] arr1 = arr.ToArray();
                        List<Vector3> list = new List<Vector3>();
                        for (int i = 0; i < arr1.Length; i++)
                        {
                            list.Add((Vector3)arr1[i]);
                        }
                        CAICMMParam p = LuaParam.RoleCrossMapMoveParam;
                        p.doOffset = true;
                        p.mapId = m_mapId;
                        p.list = list;
                        p.pos = (Vector3)param.objValue;
                        _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove,p);   //将跨屏幕的ai一起封装为一个aiinner，添加过去，ai推进的逻辑独立到trans
                    }
                    else//无法到达目的地
                    {
                        Debuger.Log("不能到达目的地 mapId ", m_mapId, "位置 ", (Vector3)param.objValue);
                        m_finished = true;
                    }
                }
                else//角色所在的地图与离开点地图相同
                {
                    m_pos = (Vector3)param.objValue;
                    // The move waits while moving is blocked or commands are queued; the EscortStop
                    // listener below is added either way.
                    if (m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
                    {
                        CAIMoveParam p = LuaParam.RoleMoveParam;
                        p.moveType = (int)CAIMoveParam.EMoveType.ToPosition;
                        p.targetPos = m_pos;
                        _StartInnerAI(p);
                    }
                }
            }
            else
            {
                t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10094);

                // Escort config gives the delivery spawner, whose entity id and spawn point become
                // the NPC to reach and the finish point.
                t_dartBean dart = ConfigBean.getBean<t_dartBean, int>(m_escort.GetEscortId());
                m_spawerId = dart.t_deliver_npc_id;
                t_spawerBean spawer = ConfigBean.getBean<t_spawerBean, int>(m_spawerId);
                m_npcId = spawer.t_entity_id;
                string str_place = spawer.t_spaw_point;
                string[] masterPlace = str_place.Split(',');
                m_finishPos.Set(float.Parse(masterPlace[0]), float.Parse(masterPlace[1]), float.Parse(masterPlace[2]));

                t_globalBean tdistance = ConfigBean.getBean<t_globalBean, int>((int)CDefinition.GLOBAL_CONFIG.DIST_DELIVERY_NPC);
                m_distance = tdistance.t_int_param/100f;
                
            }
            // Registered in both cases and removed only in Stop.
            Global.g_eventDispatcher.AddEventListener(EEventID.EscortStop, _OverAi, this);
        }

        private void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();
            CAICtrParam param = StaticParam.RoleAICtrParam;
            param.entity = m_entity;
            param.aiType = type;
            // Unlike the move-only overload, this takes any AI type from the class cache;
            // Initialize runs before Start.
            m_innerAI = CClassCacheManager.New<T>(param);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
        }

        private void _OverAi(IParam obj)
        {
            m_finished = true;
        }

        public override void Pause()
        {
            base.Pause();

            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            // While a child AI runs, nothing else happens this frame; the arrival and follow
            // checks resume only after it finishes and is released.
            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
                return;
            }
            if (m_escort == null)
            {
                // Looks up the escort entity the escort service tracks and adopts it only if the
                // role owns it; until then each frame returns here.
                var entity = CEntityManager.GetInstance().GetEntity(CEscortService.GetInstance().GetEntityID());
                var escort = entity as CEscort;
                if (escort != null && escort.GetOwnerId() == CRole.GetInstance().GetEntityID())
                {
                    m_escort = escort;
                    t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10094);

                    t_dartBean dart = ConfigBean.getBean<t_dartBean, int>(m_escort.GetEscortId());
                    m_spawerId = dart.t_deliver_npc_id;
                    t_spawerBean spawer = ConfigBean.getBean<t_spawerBean, int>(m_spawerId);
                    m_npcId = spawer.t_entity_id;
                    string str_place = spawer.t_spaw_point;
                    string[] masterPlace = str_place.Split(',');
                    m_finishPos.Set(float.Parse(masterPlace[0]), float.Parse(masterPlace[1]), float.Parse(masterPlace[2]));
                    t_globalBean tdistance = ConfigBean.getBean<t_globalBean, int>((int)CDefinition.GLOBAL_CONFIG.DIST_DELIVERY_NPC);
                    m_distance = tdistance.t_int_param / 100f;
                }
                else
                {
                    return;
                }
            }

            // Both the role and the cart must be within m_distance of the finish point. If the NPC
            // config is missing, the frame falls through to the follow check instead of finishing.
            if (Vector3.Distance(m_finishPos, m_entity.GetPosition()) < m_distance && Vector3.Distance(m_finishPos, m_escort.GetPosition()) < m_distance)
            {
                t_npcBean bean = ConfigBean.getBean<t_npcBean, int>((int)m_npcId);
                if (bean != null)
                {
                    // The function ids are parsed without being used; a non-numeric entry is
                    // left as 0.
                    string[] ids = bean.t_npc_function.Split(CDefinition.SPLIT_PATTERN_PLUS);
                    int[] number_id = new int[ids.Length];
                    for (int s = 0; s < ids.Length; s++)
                    {
                        int.TryParse(ids[s], out number_id[s]);
                    }

                    _StopInnerAI();
                    m_finished = true;
                    return;

                }
            }

            //目的地点不一样时靠近镖车
            float disFollow = Vector3.Distance(m_escort.GetPosition(), CRole.GetInstance().GetPosition());
            // Example: with m_followDistance 3, a cart 4 units away starts a move, while one 2.5
            // units away does nothing.
            if (disFollow > m_followDistance)
            {
                _MoveToEscortPos();
            }
        }

        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.EscortStop, _OverAi, this);
        }

        private void _MoveToEscortPos()
        {
            // Blocked moves are not queued; Update calls again next frame while the gap remains.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move))
                return;
            if (!m_entity.GetActivityCmdMgr().IsEmpty())
                return;

            // The target is the cart's position at this moment and is not updated as the cart
            // keeps going; it is re-aimed only after this child finishes.
            m_pos = m_escort.GetPosition();
            CAIMoveParam param = LuaParam.RoleMoveParam;
            param.moveType = (int)CAIMoveParam.EMoveType.ToPosition;
            param.targetPos = m_pos;
            _StartInnerAI(param);

        }

        /// <summary>
        /// Move-only variant: always builds a CAIMove from the cache, stopping any current child
        /// first.
        /// </summary>
        private void _StartInnerAI(CAIMoveParam param)
        {
            _StopInnerAI();
            CAICtrParam aiParam = StaticParam.RoleAICtrParam;
            aiParam.entity = m_entity;
            aiParam.aiType = EAIType.Move;
            m_innerAI = CClassCacheManager.New<CAIMove>(aiParam);
            m_innerAI.Initialize(param);
            m_innerAI.Start();
        }

        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete(m_innerAI);
                m_innerAI = null;
            }
        }

        private int _GetDeliverNPCEntityID()
        {
            // Stays -1 when no NPC from the delivery spawner is present.
            m_finishNPCEntityId = -1;
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
            return m_finishNPCEntityId;
        }

        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            if (entity is CNPC && (entity as CNPC).GetSpawerId() == m_spawerId)
            {
                m_finishNPCEntityId = entity.GetEntityID();
                return true;
            }
            return false;
        }
    }

}
