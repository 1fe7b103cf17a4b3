/*
 * Stops a mover entity at a given position facing a given direction, passing both stored vectors
 * to StopMove.
 */
using UnityEngine;
namespace Tower
{
    public class CStopCmd : CActivityCmd
    {
        private Vector3 m_stopPos;
        private Vector3 m_forward;
        public void SetStopPos(Vector3 stopPos)
        {
            m_stopPos = stopPos;
        }
        public void SetForward(Vector3 forward)
        {
            m_forward = forward;
        }
        public override bool CanRunCmd(CActivity activity)
        {
            // Stopping is allowed whatever activity is current, unlike the other commands here.
            return true;
        }
        public override void RunCmd(CEntity entity)
        {
            CMover mover = entity as CMover;
            if (mover != null)
            {
                mover.StopMove(m_stopPos, m_forward);
            }
        }
    }
}
