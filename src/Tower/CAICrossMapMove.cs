/*
 * Moves the entity through a list of waypoints that can span several maps, ending at a target
 * position on a target map, and shows a moving-tip window on the way. Initialize copies the
 * waypoints from a CAICMMParam and takes the first. _TryMove paths to the current waypoint when
 * the entity is free to move. Each transfer-over or map-enter event takes the next waypoint,
 * Update retries moving and detects arrival, and a global change event can replace the remaining
 * waypoints mid-route.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Tower
{
    public class CAICMMParam : CNewAIParam
    {
        [LuaInterface.NoToLua]
        public List<Vector3> list;

        public int mapId;
        public Vector3 pos;
        public bool doOffset = true;

        /// <summary>
        /// Reuses the existing list, creating it if it is null; an empty array leaves it empty.
        /// </summary>
        public void SetArr(Vector3[] arr)
        {
            if (list == null)
            {
                list = new List<Vector3>();
            }
            list.Clear();
            if (arr.Length > 0)
            {
                list.AddRange(arr);
            }
        }
    }

    /// <summary>
    /// 传送事件
    /// </summary>
    public class CAICrossMapMove : CAIBase
    {

        Vector3 m_nowTarget;
        bool m_moved;
        /// <summary>
        /// Id of the open tip window; double.MinValue means no window is open.
        /// </summary>
        double m_winId;
        bool m_canTransfor;

        #region transfor

        private List<Vector3> m_transforList = new List<Vector3>();

        private int m_targetMapId;
        private Vector3 m_targetPos;

        private Vector3 m_offsetTargetPos;
        private bool m_doOffset;

        /// <summary>
        /// 任务完成多终止
        /// </summary>
        private bool m_stopWhenEnd;

        private bool m_isChangePath;

        /// <summary>
        /// Config switch read in Initialize. A value of 1 listens for map entry on the entity, and
        /// any other value listens for transfer-over on the role. A value of 0 also makes Update
        /// idle between transfer start and transfer end.
        /// </summary>
        private int isOld;
        #endregion

        private bool m_isWaiting;

        /// <summary>
        /// Countdown used by _RoleEnterMap; the next waypoint is taken only once it drops to zero
        /// or below. With 2, the first event is ignored and the second proceeds; with 0, the first
        /// proceeds.
        /// </summary>
        private int m_transferNum;

        public CAICrossMapMove()
        {

        }

        void _RoleEnterMap(IParam p)
        {
            m_transferNum--;
            if (m_transferNum > 0)
            {
                return;
            }
            // Clearing these flags lets Update start moving again after the transfer.
            m_moved = false;
            m_isWaiting = false;
            if (m_transforList.Count == 0)
            {
                Debuger.Err("没有路点了");
                m_finished = true;
                return;
            }
            m_nowTarget = m_transforList[0];
            m_transforList.RemoveAt(0);
            _TryMove();
        }

        void _TryMove()
        {

            // Moving starts only when no Move mark blocks it and no activity command is queued.
            // Otherwise m_moved stays false and Update tries again.
            if (m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
            {
                m_moved = true;
                Vector3 actTarget = m_nowTarget;

                // For the final waypoint with the offset on, the aim moves one unit from the
                // waypoint toward the entity. For example, an entity at (10,0,0) and a waypoint at
                // the origin give (1,0,0). An unwalkable tile keeps the waypoint itself.
                if (m_doOffset && m_transforList.Count == 0)
                {
                    Vector3 offset = m_entity.GetPosition() - m_nowTarget;
                    Vector3 career = m_nowTarget + offset.normalized;
                    if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(career)))
                    {
                        actTarget = career;
                    }
                    else
                    {
                        Debuger.Wrn("偏移位置不可行走，取消偏移");
                    }

                    m_nowTarget = m_targetPos;
                }

                CPlayerInput.GetInstance().CalculatePath(actTarget);

                // Any window still open from an earlier attempt is closed before a new one opens.
                if (m_winId > double.MinValue)
                {
                    LuaBrigde.GetInstance().CloseWindw(m_winId, true, false, -1);
                    m_winId = double.MinValue;
                }

                // The tip shows the final target, shifted by a random unit step on x and z when
                // the offset is on.
                actTarget = m_targetPos;
                if (m_doOffset)
                {
                    Vector2 random = UnityEngine.Random.insideUnitCircle.normalized;
                    actTarget.x += random.x;
                    actTarget.z += random.y;
                }

                //原生地图
                m_canTransfor = false;
                // Transmission is offered only when both the current map and the target map have
                // config, and the current map has t_use_transmission set to 1.
                Data.Beans.t_mapBean mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
                if (mapBean != null)
                {
                    Data.Beans.t_mapBean bean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_targetMapId);
                    if (bean != null)
                    {
                        m_canTransfor = mapBean.t_use_transmission == 1;
                    }
                }

                m_winId = LuaBrigde.GetInstance().OpenWindow1("Common/MovingTipWnd", "wnd_xiaofeixie", m_targetMapId, actTarget, m_canTransfor);
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            if (isOld == 0 && m_isWaiting)
            {

                return;
            }

            if (!m_moved)
            {
                _TryMove();
                return;
            }


            CActivity first = m_entity.GetActivityMgr().GetFirstActivity();
            if (!m_moved && !(first is CFlyActivity))
            {
                _TryMove();
                return;
            }


            // A fly or idle first activity counts as not moving, so the next Update calls _TryMove
            // again.
            if (first is CFlyActivity || first is CIdleActivity)
            {
                m_moved = false;
                return;
            }

            //计算下一个目标

            if (m_transforList == null)
            {
                m_finished = true;
                return;
            }

            if (CMap.GetInstance().GetMapID() == m_targetMapId && Vector3.Distance(m_targetPos, m_entity.GetPosition()) < 1.5f)
            {
                m_finished = true;
                // On arrival during a transfer activity, m_stopWhenEnd is cleared so that Stop
                // does not halt the entity's movement.
                if (first is CTransforActivity)
                {
                    m_stopWhenEnd = false;
                }
            }
        }


        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            CAICMMParam p = param as CAICMMParam;

            Data.Beans.t_globalBean bean = ConfigBean.getBean< Data.Beans.t_globalBean, int >(10376);
            isOld = 0;
            if (bean != null)
            {
                isOld = bean.t_int_param;
            }
            m_isWaiting = false;

            m_moved = false;

            m_transforList.Clear();
            int arrCount = p.list.Count;
            for (int i = 0; i < arrCount; i++)
            {
                m_transforList.Add(p.list[i]);
            }

            m_isChangePath = false;
            m_transferNum = 0;
            // An empty route shows a language tip and finishes at once, before the target fields
            // are set.
            if(m_transforList.Count == 0)
            {
                Data.Beans.t_languageBean lanBean = ConfigBean.getBean< Data.Beans.t_languageBean, int >(101010);
                if(lanBean!=null)
                {
                    LuaBrigde.GetInstance().ShowTip(1,lanBean.t_content);
                }
                m_finished = true;
                return;
            }

            m_targetPos = p.pos;
            m_targetMapId = p.mapId;

            m_offsetTargetPos = m_targetPos;
            m_doOffset = p.doOffset;

            m_nowTarget = m_transforList[0];
            m_transforList.RemoveAt(0);


            m_winId = double.MinValue;

            // The caller's param is reset to offset on, so a reused param defaults to offsetting
            // unless told otherwise.
            p.doOffset = true;


            
        }

        protected override void _Resume()
        {
            base._Resume();
            m_moved = false;
            _TryMove();
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            
            // This flag is re-armed each time listeners are added, so Stop and Pause halt movement
            // unless arrival has cleared it.
            m_stopWhenEnd = true;
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleTransferStart, _Waiting, this);
            if (isOld == 1)
            {
                Debug.Log("旧的:" + isOld);
                m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
            }
            else
            {
                Debug.Log("isOld:" + isOld);
                CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleTransferOver, _RoleEnterMap, this);
            }
            Global.g_eventDispatcher.AddEventListener(EEventID.InputCrossMapMoveChangeEvent, _MoveChange, this);
        }

        private void _Waiting(IParam obj)
        {
            m_isWaiting = true;
        }

        protected override void _RemoveEventListeners()
        {
            
            base._RemoveEventListeners();
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);

            // Listeners are removed on Pause as well as on Stop, so both also close the tip
            // window.
            if (m_winId > double.MinValue)
            {
                LuaBrigde.GetInstance().CloseWindw(m_winId, true, false, -1);
                m_winId = double.MinValue;
            }
        }

        private void _MoveChange(IParam param)
        {
            CAICMMParam p = param as CAICMMParam;
            //压入新路点
            m_transforList.Clear();
            int arrCount = p.list.Count;
            for (int i = 0; i < arrCount; i++)
            {
                m_transforList.Add(p.list[i]);
            }


            if(p.doOffset)
            {
                m_transferNum = 0;
            }
            else
            {
                m_transferNum = 2;
            }
            // Mode 0 always waits for two events before taking the next waypoint, whatever
            // doOffset says.
            if(isOld==0)
            {
                m_transferNum = 2;
            }
        }

        public override void Stop()
        {
            base.Stop();

            CMover move = m_entity as CMover;
            // Only a role move activity is halted, both locally and with a stop request to the map
            // service at the current position and direction.
            if (move != null && m_stopWhenEnd)
            {
                CActivity act = move.GetActivityMgr().GetFirstActivity();
                if (act is CRoleMoveActivity)
                {
                    move.StopMove(move.GetPosition(), move.GetDirection());
                    CMapService.GetInstance().ReqStopMove(move.GetPosition(), move.GetDirection());
                }

            }
        }

        public override void Pause()
        {
            base.Pause();
            CMover move = m_entity as CMover;
            if (move != null && m_stopWhenEnd)
            {
                CActivity act = move.GetActivityMgr().GetFirstActivity();
                if (act is CRoleMoveActivity)
                {
                    move.StopMove(move.GetPosition(), move.GetDirection());
                    CMapService.GetInstance().ReqStopMove(move.GetPosition(), move.GetDirection());
                }
            }
        }

    }
}
