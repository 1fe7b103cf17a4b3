/*
 * A view effect that flies from a start point toward a target entity and follows the target each
 * frame. It finishes on its first update if the target was missing at creation, and queues its own
 * removal on arrival.
 */
using Data.Beans;
using DG.Tweening;
using UnityEngine;

namespace Tower
{
public class CBulletEffect: CViewEffect
{
    private Vector3 m_endPos;
    private Vector3 m_nowPos;
    private Vector3 m_startPos;
    private bool m_error;
    private int m_endEntityId;
    private float m_speed;
    private float m_time;

    public CBulletEffect ()
    {
    }

    // 构造函数
    override public void FakeCtr (IParam param)
    {
        base.FakeCtr (param);

        m_error = false;

        CBulletEffectParam data = (CBulletEffectParam)param;
        m_startPos = data.pos;
        m_endEntityId = data.endEntityId;
        // The configured speed is in hundredths of a unit per second, so 500 gives 5. With a
        // 10-unit start-to-target distance, the flight time below is 2 seconds.
        m_speed = data.speed / 100.0f;
        m_nowPos = m_startPos;

        CEntity entity = CEntityManager.GetInstance().GetEntity(m_endEntityId);

        if( entity != null ) {
            m_endPos = entity.GetPosition();
        } else {
            m_error = true;
        }

        // The total flight time is fixed here. Update never decrements it and only uses it to
        // rescale the speed.
        m_time = Vector3.Distance(m_startPos, m_endPos) / m_speed;
    }

    // 更新
    override public void Update (float dt)
    {
        if( m_time == 0 || m_error) {
            Finish();
            return;
        }

        CEntity entity = CEntityManager.GetInstance().GetEntity(m_endEntityId);

        if( entity != null ) {
            m_endPos = entity.GetPosition();
        }

        // Speed is recomputed so a moving target is still reached in the same total time,
        // kept as a fraction so slow bullets still move.
        m_speed = Vector3.Distance(m_startPos, m_endPos) / m_time;

        // Movement uses the direction set on the previous frame. The new heading toward the target
        // is set only after moving.
        Vector3 offset = m_dir.normalized * (m_speed * dt);

        m_nowPos += offset;


        // 计算下一帧位置和方向   
        Vector3 dir = Vector3.Normalize(m_endPos - m_nowPos);
        SetDirection(dir);

        // 修正估计误差
        
        if( Vector3.Distance(m_startPos, m_nowPos) > Vector3.Distance(m_startPos, m_endPos) )
        {
            m_nowPos = m_endPos;
        }

        // 到达目标位置
        if( Vector3.Distance(m_endPos, m_nowPos) < 0.01f ) {
            SetPosition(m_endPos);
            // Removal is only queued on the owning manager and is carried out in that manager's
            // next Update.
            m_ownerMgr.RemoveEffect(m_id);
        } else {
            SetPosition(m_nowPos);
        }

        base.Update(dt);
    }
}
}//namespace Tower
