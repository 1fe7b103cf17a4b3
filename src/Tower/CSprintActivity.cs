/*
 * A timed sub-activity that slides a mover along a direction given relative to its facing, at a
 * fixed speed, for distance divided by speed seconds. FakeCtr works out the world direction and
 * the duration. DoActivity moves the mover by speed times the clipped frame time and leaves the
 * timer and the ending to CSubActivity.
 */
using UnityEngine;
using Data.Beans;

namespace Tower
{
    public class CSprintActivity : CSubActivity
    {
        private float m_speed;
        private Vector3 m_moveDir;
        private float m_disntance;
        private CMover m_mover;
        public CSprintActivity():base(){}
    
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_mover = m_entity as CMover;
            if (m_mover == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return;
            }
            StaticParam.CSprintActParam p = param as StaticParam.CSprintActParam;

            //冲刺方向向量调整
            Vector3 entityDir = m_entity.GetDirection();
            entityDir.Normalize();
            // This axis is the facing turned 90 degrees in the xz plane (facing +z gives +x).
            // p.dir.z scales the facing and p.dir.x scales this axis. Example: facing (0,0,1) and
            // dir (1,0,1) give a move direction of about (0.707,0,0.707).
            Vector3 rightDirt = new Vector3(entityDir.z, entityDir.y, -entityDir.x);
            rightDirt.Normalize();

            entityDir = entityDir * p.dir.z;
            rightDirt = rightDirt * p.dir.x;
            Vector3 logicPos = m_entity.GetPosition() + entityDir + rightDirt;
            m_moveDir = logicPos - m_entity.GetPosition();
            m_moveDir.Normalize();
            m_speed = p.speed;

            m_disntance = p.distance;

            m_time = m_disntance / m_speed;
        }

        public override bool DoActivity(float dt)
        {
            if (m_mover == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }
          
            float trueDt = dt;
            // The last frame is clipped to the time left, so the total travel matches the
            // configured distance. Example: time 0.5, passed 0.45, dt 0.1 moves only 0.05 seconds'
            // worth.
            if (m_passedTime + dt > m_time)
            {
                trueDt = m_time - m_passedTime;
            }
            Vector3 moveDis = m_speed * trueDt * m_moveDir;//冲刺与掉落的运动方向向量分析
            Vector3 pos = moveDis + m_mover.GetPosition();
            // Unlike the dash, a blocked tile only skips this frame's move; the timer keeps
            // running.
            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(pos), 1))
            {
                m_mover.SetPosition(pos);
            } 
            return base.DoActivity(dt);
        }
    }
}
