/*
 * Moves an entity toward a target position as an AI step, using one of three move types. Type 1
 * asks CPlayerInput for a path and may open a moving-tip window. Types 2 and 3 start an input-move
 * activity followed by idle. After Start or a resume, Update waits one tick and then watches the
 * entity's first activity. The AI finishes when that activity is no longer a move or fly activity,
 * or when none is left. Stop and Pause send a stop-move request if a role move is still running
 * and m_stopWhenEnd is set.
 */
using UnityEngine;

namespace Tower
{
    public class CAIMove:CAIBase
    {
        private int m_moveType;
        private bool m_updated;
        private Vector3 m_targetPos;
        private CMover mover;
        /// <summary>
        /// Handle of the moving-tip window. double.MinValue means none has been opened since
        /// Initialize, which limits type 1 to one window per Initialize.
        /// </summary>
        private double m_winId;
        private bool m_canTransfor;
        private bool m_stopWhenEnd ;
        /// <summary>
        /// Set once _MoveToTarget gets past its mark and command-queue checks. While it is false,
        /// Update retries the move for type 1.
        /// </summary>
        private bool m_moved;
        private int m_nowMapId; //缓存地图ID
        public CAIMove()
        {

        }
        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);
            // Keeps the entity as a CMover for its mark, command and activity managers; the cast
            // throws if the entity is not a CMover.
            this.mover = (CMover)(((CAICtrParam)data).entity);
        }
        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            m_nowMapId = CMap.GetInstance().GetMapID();//缓存地图ID
            CAIMoveParam param = (CAIMoveParam)(object)data;
            m_moveType = param.moveType;
            m_updated = false;
            m_moved = false;
            m_targetPos = param.targetPos;
            m_stopWhenEnd = param.stopMoveWhenEnd;
            // doOffset pulls the target one unit back toward the entity. For example, an entity at
            // (0,0,0) and a target at (10,0,0) give a delta of (-10,0,0), normalized to (-1,0,0),
            // so the target becomes (9,0,0), but only if that tile is walkable.
            if(param.doOffset)
            {
                Vector3 delta = m_entity.GetPosition() - m_targetPos;
                Vector3 to = m_targetPos + delta.normalized;
                if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(to), 1))
                {
                    m_targetPos = to; 
                }
                else
                {
                    Debuger.Wrn("偏移位置不可行走，取消偏移");
                }
            }
            m_canTransfor = param.showTranfor;
            // The values are copied first, then the param object is reset. The next Initialize
            // that reads the same object sees stopMoveWhenEnd true and the other two flags off.
            param.stopMoveWhenEnd = true;
            param.showTranfor = false;
            param.doOffset = false;
            m_winId = double.MinValue;
        }
        public override void Start()
        {
            base.Start();
            _MoveToTarget();
        }
        private void _MoveToTarget()
        {
            StaticParam.Activity.entity = m_entity;
            var activityParam=StaticParam.Activity;
            // Nothing starts while a Move mark is present or activity commands are queued. m_moved
            // then stays false, so for type 1 Update tries again on a later tick.
            if(!mover.GetMarkMgr().IsNoMark(EMark.Move) || !mover.GetActivityCmdMgr().IsEmpty())
            {
                return;
            }
            m_moved = true;
            if (m_moveType == 1)
            {
                CPlayerInput.GetInstance().CalculatePath(m_targetPos, 5000);
                // The window opens only while m_winId still holds its initial value, so repeated
                // path requests reuse the one window.
                if (m_canTransfor && m_winId == double.MinValue)
                {
                    bool hasTrans = false;
                    Data.Beans.t_mapBean bean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
                    if(bean != null)
                    {
                        hasTrans = bean.t_use_transmission == 1;
                    }
                    
                    // The last argument offers a transfer only when the map config allows
                    // transmission and the target tile is walkable.
                    m_winId = LuaBrigde.GetInstance().OpenWindow1("Common/MovingTipWnd", "wnd_xiaofeixie", 
                    CMap.GetInstance().GetMapID(), m_targetPos,
                    hasTrans&&CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(m_targetPos), 1));
                }
            }
            else if(m_moveType == 2)
            {
                // If an input move is already first in the list, it is left running instead of
                // being cancelled and restarted.
                if(!(mover.GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
                {
                    mover.GetActivityMgr().ExcuteActivity(CClassCacheManager.New<CInputMoveActivity>(activityParam), CClassCacheManager.New<CRoleIdleActivity>(activityParam));
                }
            }
            else if (m_moveType == 3)
            {
                if (!(mover.GetActivityMgr().GetFirstActivity() is CInputMoveActivity))
                {
                    mover.GetActivityMgr().ExcuteActivity(CClassCacheManager.New<CInputMoveActivity>(activityParam), CClassCacheManager.New<CRoleIdleActivity>(activityParam));
                }
            }
        }
        protected override void _Resume()
        {
            base._Resume();
            _MoveToTarget();
            m_updated = false;
        }
        public override void Update(float dt)
        {
            base.Update(dt);
            // The first tick after Start or _Resume only sets the flag, giving a move that has
            // just been started one tick to appear in the activity list before it is judged.
            if(!m_updated)
            {
                m_updated = true;
                return;
            }
            CActivity activity = m_entity.GetActivityMgr().GetFirstActivity();
            if(m_moveType == 1)
            {
                // For type 1, a move that failed to start is retried on each tick unless the
                // entity is flying.
                if(!m_moved && !(activity is CFlyActivity))
                {
                    _MoveToTarget();
                    return;
                }
                // While flying, the AI finishes once within 1.5 units of the target. m_moved is
                // cleared, so a new path is requested after the flight if the AI has not finished.
                if(activity is CFlyActivity)
                {
                    if(Vector3.Distance(m_entity.GetPosition(),m_targetPos)<1.5f)
                    {
                        m_finished = true;
                    }
                    m_moved = false;
                    return;
                }
            }
            if (activity != null)
            {
                // Any other first activity, or an empty list, ends the move. A transfer activity
                // also clears m_stopWhenEnd, so Stop then sends no stop-move request.
                if (!(activity is CMoveActivity) && !(activity is CFlyActivity))
                {
                    m_finished = true;
                    if(activity is CTransforActivity)
                    {
                        m_stopWhenEnd = false;
                    }
                }
            }
            else
            {
                m_finished = true;
            }
        }
        public override void Stop()
        {
            base.Stop();
            // Only a CRoleMoveActivity is halted here, both locally with StopMove and through
            // ReqStopMove, using the same position and direction.
            if(m_stopWhenEnd)
            {
                CActivity act = mover.GetActivityMgr().GetFirstActivity();
                if(act is CRoleMoveActivity)
                {
                    //手动移动截断，通知服务器，方便判断挂机
                    mover.StopMove(mover.GetPosition(), mover.GetDirection());
                    CMapService.GetInstance().ReqStopMove(mover.GetPosition(), mover.GetDirection());
                }
            }
        }
        public override void Pause()
        {
            base.Pause();
            // Pause halts a role move in the same way as Stop. _Resume later calls _MoveToTarget
            // again and restarts the one-tick wait.
            if (m_stopWhenEnd)
            {
                CActivity act = mover.GetActivityMgr().GetFirstActivity();
                if (act is CRoleMoveActivity)
                {
                    mover.StopMove(mover.GetPosition(), mover.GetDirection());
                    CMapService.GetInstance().ReqStopMove(mover.GetPosition(), mover.GetDirection());
                }
            }
        }
        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            // Only type 1 with transfer enabled can have opened the tip window.
            if (m_moveType == 1 && m_canTransfor)
            {
                LuaBrigde.GetInstance().CloseWindw(m_winId, true);
            }
        }
    }
}
