/*
 * Local role's path move. InitActivity sends the current waypoints with ReqStartMove and keeps the
 * returned approach point. Each frame, once the role is within one frame's travel of that point
 * and the point is not the final waypoint, the path is sent again. The base class does the moving.
 * The activity ends when EMark.Move is not clear or the waypoints run out, and ActivityOver sends
 * a stop request unless ToggleSendStopCmd(false) turned it off.
 */
using System.Linq;
using UnityEngine;

namespace Tower
{
	public class CRoleMoveActivity : CMoveActivity
	{
        protected Vector3 m_approachPos;        // 最近的一个平滑移动路点
        /// <summary>
        /// True after each FakeCtr; callers set it false with ToggleSendStopCmd so that
        /// ActivityOver sends no stop request.
        /// </summary>
        protected bool m_sendStopCmd;           // 是否发送停止移动的指令

		public CRoleMoveActivity()
		{

		}

		public override void FakeCtr(IParam param)
		{
			base.FakeCtr(param);

			m_approachPos.Set(0,0,0);
            m_sendStopCmd = true;
		}

        public override void FakeDtr()
		{
			base.FakeDtr();

		}

        private void _OnPathOut(IParam param)
		{
            Debuger.Log("star back");
			// Other parameter types are ignored; an A* path is joined into the mover's waypoints
			// starting from its current position.
			StaticParam.CAStarParam astarPam = param as StaticParam.CAStarParam;
            if (astarPam != null)
            {
                CMover mover = m_entity as CMover;
                if (mover != null)
                {
					// astar返回的是3d路径，在玩家点击地形的时候这样已经足够
					mover.GetWayPoints().Join(astarPam.m_path, mover.GetPosition());
                }	
            }
		}

        /// <summary>
        /// 已经停止的行走继续，置为当前进行
        /// </summary>
        public override void ContinueActivity()
        {
            // 更新平滑终点的位置为当前位置
            Vector3 pos = m_entity.GetPosition();
            // Setting the approach point to the current position makes its distance 0, so the next
            // DoActivity sends the path again if it has not reached the final waypoint.
            m_approachPos.Set(pos.x, pos.y, pos.z);
            base.ContinueActivity();
        }

        private void SendWayPos()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                // With no waypoints, the activity ends without a request; an entity that is not a
                // CMover still sends one.
                if (mover.GetWayPoints().Length() <= 0)
                {
                    SetActivityStatus(EActivityStatus.Over);
                    return;
                }
            }
                var approach = CMapService.GetInstance().ReqStartMove(ref m_entity);
                m_approachPos.Set(approach.x, approach.y, approach.z);
        }

        public override bool InitActivity()
        {
            SendWayPos();
            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                // One frame's travel, e.g. speed 400 and dt 0.05 give 0.2.
                if ((m_approachPos - m_entity.GetPosition()).magnitude <= mover.GetSpeed() / 100f * dt)
                {
                    if (mover.GetWayPoints().Length() > 0)
                    {
                        // Once the approach point is the final waypoint, no more requests are sent
                        // and the base move finishes the path.
                        if (m_approachPos != mover.GetWayPoints().Last())
                        {
                            SendWayPos();
                        }
                    }
                }
            }

            // 保证在Move_Mark没有时退出
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move))
            {
                SetActivityStatus(EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public void ToggleSendStopCmd(bool value)
        {
            m_sendStopCmd = value;
        }

        public override bool ActivityOver()
        {
            if (m_sendStopCmd)
            {
                CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            }

            return base.ActivityOver();
        }

		public override EActivityType GetActivityType()
		{
			return EActivityType.RoleMove;
		}
	}
}
