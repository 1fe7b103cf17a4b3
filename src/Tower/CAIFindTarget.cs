/*
 * Walks the role to a spawner's spawn point, across maps when needed, then selects the NPC from
 * that spawner as the player input target. Initialize derives the spawn position and a stopping
 * point from the spawner config. Update either drives a child move AI toward that point or, on
 * arrival, selects the NPC and finishes. At most one child AI exists at a time: _StartInnerAI
 * creates it through the class cache, Update steps it until done, and _StopInnerAI returns it to
 * the cache; Stop calls _StopInnerAI as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    //循路交任务
    public class CAIFindTarget : CAIBase
    {
        /// <summary>
        /// Child movement AI; while it exists Update only steps it, so arrival is rechecked only
        /// after it ends.
        /// </summary>
        private CAIBase m_innerAI;

        private int m_spawer;
        private int m_targetMapId;
        private Vector3 m_targetPos;
        private float m_npcDistance;
        private int m_finishNPCEntityId;

        Vector3 m_excursion;        //外游量
        private Vector3 m_offSetFinishPos;       //外游后的目标位置

        public CAIFindTarget()
        {
        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            // Reset so a spawner without a valid spawn point keeps the zero position.
            m_targetPos = Vector3.zero;
            CAIMisstionParam param = (CAIMisstionParam)data;
            m_spawer = param.missionType;
            t_spawerBean bean = ConfigBean.getBean<t_spawerBean, int>(m_spawer);
            if (bean != null)
            {
                m_targetMapId = bean.t_map_id;
                string[] masterPlace = bean.t_spaw_point.Split(',');
                if ((null != masterPlace) && masterPlace.Length == 3)
                {
                    m_targetPos.Set(float.Parse(masterPlace[0]), float.Parse(masterPlace[1]), float.Parse(masterPlace[2]));
                    Vector3 spawerCenter = new Vector3(float.Parse(masterPlace[0]), float.Parse(masterPlace[1]), float.Parse(masterPlace[2]));
                    Vector3 spawerCenterFix = spawerCenter;
                    CMapSetting.FixMapPos(ref spawerCenterFix);
                    // Direction from the fixed spawn center to where the role starts; it later
                    // sets the NPC's facing.
                    m_excursion = m_entity.GetPosition() - spawerCenterFix;
                    // The normalized vector has length 1, or 0 for a zero vector, so this tests
                    // whether the role starts more than one unit away. Example: role at (10,0,0)
                    // and center (4,0,0) give an offset of (6,0,0), length 6, so the stopping
                    // point becomes (5,0,0), one unit short of the center on the role's side.
                    if (m_excursion.magnitude > m_excursion.normalized.magnitude)
                    {
                        m_excursion.Normalize();
                        
                        m_offSetFinishPos = spawerCenterFix + m_excursion.normalized;
                    }
                    else
                    {
                        // Within one unit, or exactly on the center, the stopping point is the
                        // spawn center itself.
                        m_offSetFinishPos = spawerCenter;
                        CMapSetting.FixMapPos(ref m_offSetFinishPos);
                    }


                    CMapSetting.FixMapPos(ref m_targetPos);
                }
            }
            t_globalBean bean1 = ConfigBean.getBean<t_globalBean, int>((int)CDefinition.GLOBAL_CONFIG.DIST_DELIVERY_NPC);
            if (bean1 != null)
            {
                // Config stores the distance in hundredths; 0.5 is used when the entry is missing.
                m_npcDistance = bean1.t_int_param / 100f;
            }
            else
            {
                m_npcDistance = 0.5f;
            }

            // A missing spawner bean leaves the map id at 0, so the AI finishes at once without
            // moving.
            if (m_targetMapId <= 0)
            {
                m_finished = true;  //目前如果无合法输入，则不交物件
                return;
            }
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

            if (m_finished)
                return;

            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
                return;
            }

            //未到目标位置，向目标移动出发
            if (m_targetMapId > 0 && ((CMap.GetInstance().GetMapID() != m_targetMapId) || (Vector3.Distance(m_targetPos, m_entity.GetPosition()) > m_npcDistance)))
            {
                // Arrival is tested against the spawn position, while the move heads for the
                // stopping point.
                _MoveToPos(m_targetMapId, m_offSetFinishPos );
            }
            else
            {
                //直接选中必交任务NPC
                t_spawerBean bean = ConfigBean.getBean<t_spawerBean, int>(m_spawer);
                if (bean != null)
                {
                    // The selected id is -1 when no NPC from this spawner is present.
                    CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID());
                    _StopInnerAI();
                    m_finished = true;
                }
                else
                {
                    m_finished = true;
                }
            }
        }

        private int _GetDeliverNPCEntityID()
        {
            m_finishNPCEntityId = -1;
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
            return m_finishNPCEntityId;
        }

        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            CNPC nPC = entity as CNPC;
            if (nPC != null && nPC.GetSpawerId() == m_spawer)
            {
                m_finishNPCEntityId = nPC.GetEntityID();
                // The NPC turns toward the side the role started from, and the role turns to face
                // the NPC.
                nPC.SetDirection(m_excursion,true);
                Vector3 dir = entity.GetPosition() - CRole.GetInstance().GetPosition();
                CRole.GetInstance().SetDirection(dir,true);
                return true;
            }
            return false;
        }

        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
        }

        private void _MoveToPos(int mapId, Vector3 pos)
        {
            // Returns without moving while the Move mark is set or commands are queued; Update
            // calls again next frame, so the move is retried.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move))
                return;
            if (!m_entity.GetActivityCmdMgr().IsEmpty())
                return;

            if (CMap.GetInstance().GetMapID() == mapId)
            {
                CAIMoveParam param = LuaParam.RoleMoveParam;
                param.moveType = (int)CAIMoveParam.EMoveType.ToPosition;
                param.targetPos = pos;
                param.showTranfor = true;
                _StartInnerAI<CAIMove>(EAIType.Move, param);
                // The shared move parameter goes back to the cache once the child has consumed it
                // in Initialize.
                CClassCacheManager.Delete(param);
            }
            else
            {
                // Lua returns the waypoints from the current map to the target map; the final
                // position is appended so the cross-map move ends at the stopping point.
                object obj = LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", CMap.GetInstance().GetMapID(), mapId, pos);
                LuaInterface.LuaTable arr = obj as LuaInterface.LuaTable;
                if (arr.Length > 0)
                {
                    object[] arr1 = arr.ToArray();
                    List<Vector3> list = new List<Vector3>();
                    for (int i = 0; i < arr1.Length; i++)
                    {
                        list.Add((Vector3)arr1[i]);
                    }
                    list.Add(pos);
                    CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
                    param.list = list;
                    param.mapId = mapId;
                    param.pos = pos;
                    _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, param);   //将跨屏幕的ai一起封装为一个aiinner，添加过去，ai推进的逻辑独立到trans
                }
                else
                {
                    // With no route, show the requirement-not-reached tip and give up.
                    t_languageBean lan = ConfigBean.getBean<t_languageBean, int>((int)ELanguage.REQUIREMENT_NOT_REACH);
                    if (lan != null)
                    {
                        LuaBrigde.GetInstance().ShowTip((int)ETipStyle.tip_style_tip, lan.t_content);
                    }
                    m_finished = true;
                }
                // Releases the Lua table after its contents have been copied or found empty.
                arr.Dispose();
            }
        }

        private void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            // Any running child is stopped first, so at most one exists. The shared control
            // parameter goes back to the cache once construction has read it, and Initialize must
            // come before Start.
            _StopInnerAI();
            CAICtrParam param = StaticParam.RoleAICtrParam;
            param.entity = m_entity;
            param.aiType = type;
            m_innerAI = (CAIBase)CClassCacheManager.New<T>(param);
            CClassCacheManager.Delete(param);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                // Stops the child before returning it to the cache; with no child running this
                // does nothing, so repeated calls are harmless.
                m_innerAI.Stop();
                CClassCacheManager.Delete(m_innerAI);
                m_innerAI = null;
            }
        }
    }
}
