/*
 * Moves a CMover along its waypoint list at its speed times a proportion. InitActivity sets the
 * run action and faces the first waypoint. DoActivity calls _DoMove, which steps toward the front
 * waypoint, shifts reached waypoints, carries leftover distance around corners, and sets Over when
 * the list empties. QuickenActivity scales speed by the remaining path length, and
 * ContinueActivity re-aims at a changed front waypoint. ActivityOver clears the waypoints.
 */
using UnityEngine;

namespace Tower
{
    public class CMoveActivity : CActivity
    {
        private Vector3 m_directoin;//朝向
        /// <summary>
        /// Speed multiplier; it is 1 after FakeCtr and becomes the remaining path length after
        /// QuickenActivity for paths of 2 or more.
        /// </summary>
        private float m_speedProportion;
        /// <summary>
        /// Makes QuickenActivity measure the path only once per FakeCtr.
        /// </summary>
        private bool m_speedAdd;


        private float m_speed;

        public CMoveActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            m_directoin.Set(0, 0, 0);

            m_speedProportion = 1;
            m_speedAdd = false;
            m_speed = 0;
        }

        public override bool InitActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                string actionName = mover.TranslateAction( "PaoBu1");
                mover.SetState(CEntity.EEntityState.Move, actionName, true);
                // If the first waypoint is the current position, m_directoin stays zero; _DoMove
                // still works because a wayLen under 0.0001 takes the shift branch.
                if (mover.GetWayPoints().Length() > 0)
                {
                    Vector3 target = mover.GetWayPoints().First();
                    if (target != mover.GetPosition())
                    {
                       m_directoin = (target - mover.GetPosition()).normalized;
                       m_entity.SetDirection(m_directoin);
                    }         
                }
            }
            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            _DoMove(dt);
            return base.DoActivity(dt);
        }

        public override void QuickenActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                if (m_speedAdd == false)
                {
                    // Sums the polyline from the current position through every waypoint; repeated
                    // points add nothing.
                    Vector3 last = mover.GetPosition();
                    CWayPoints way = mover.GetWayPoints();
                    float len = 0;
                    Vector3 next = Vector3.zero;
                    for (int i = 0; i < way.GetWayPos().Count; i++)
                    {
                        next = way.GetWayPos()[i];
                        if (last != next)
                        {
                            len += (next - last).magnitude;
                        }
                        last = next;
                    }
                    // With proportion equal to length, time to finish is about length / (speed ×
                    // length) = 1 / speed. For example, base speed 5 covers any such path in about
                    // 0.2 seconds, while paths under 2 keep their normal speed.
                    if (len >= 2)
                    {
                        m_speedProportion = len;
                    }
                    m_speedAdd = true;
                }
                // _DoMove recomputes m_speed from GetSpeed and m_speedProportion every frame.
                m_speed = mover.GetSpeed() / 100f * m_speedProportion;
            }
        }

        public override void ContinueActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                if (mover.GetWayPoints().Length() > 0)
                {
                    Vector3 target = mover.GetWayPoints().First();
                    // Already on the front waypoint, so the previous direction is kept rather than
                    // normalizing a zero vector.
                    if (target == mover.GetPosition())
                    {
                        return;
                    }
                    m_directoin = (target - mover.GetPosition()).normalized;
                    m_entity.SetDirection(m_directoin);
                }
            }
        }

        private void _DoMove(float dt)
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                // No waypoints left means the move is finished.
                if (mover.GetWayPoints().Length() == 0)
                {
                    SetActivityStatus(EActivityStatus.Over);
                    return;
                }
                if (dt == 0)
                {
                    return;
                }

                m_speed = mover.GetSpeed() / 100f * m_speedProportion;
                float moveLen = m_speed * dt;

                Vector3 target = mover.GetWayPoints().First();
                float wayLen = Vector3.Distance(target, mover.GetPosition());
                Vector3 moveDir = m_directoin * moveLen;
                float dirLen = Vector3.Magnitude(moveDir);
                // Example: moveLen 4, front waypoint 3 away, next segment 5 long. The loop shifts
                // once and dirLen becomes 1, which fits in 5, so the mover is placed 1 unit along
                // the new segment.
                if (dirLen >= wayLen || wayLen < 0.0001f)
                {
                    while (true)
                    {
                        Vector3 first = mover.GetWayPoints().Shift();
                        if (mover.GetWayPoints().Length() == 0)
                        {
                            // The final waypoint is reached, so the mover snaps exactly onto it
                            // instead of overshooting.
                            mover.SetPosition(target);
                            SetActivityStatus(EActivityStatus.Over);
                            break;
                        }
                        else
                        {
                            Vector3 next = mover.GetWayPoints().First();
                            Vector3 dirBuf = next - target;
                            m_directoin = Vector3.Normalize(dirBuf);
                            mover.SetDirection(m_directoin);
                            dirLen -= wayLen;

                            if (Vector3.Distance(target, next) >= dirLen)
                            {
                                Vector3 dir  = m_directoin * dirLen;
                                mover.SetPosition(target+dir);
                                break;
                            }
                            else
                            {
                                // When skipping a whole segment, its length is subtracted on the
                                // next pass of the loop.
                                wayLen = Vector3.Distance(target, next);
                                target = next;
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // The step stays short of the front waypoint.
                    mover.SetPosition(moveDir + mover.GetPosition());
                }
            }
        }

        public override bool ActivityOver()
        {
            CMover mover = m_entity as CMover;
            if (mover !=null)
            {
                 // Leaves no waypoints behind for the next activity on this mover.
                 mover.GetWayPoints().Clear();
            }
            return true;
        }

        public override CActivity.EActivityType GetActivityType()
        {
            return EActivityType.Move;
        }
    }
}
