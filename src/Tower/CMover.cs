/*
 * Base for entities that walk or fly along paths: it holds one waypoint list for walking and one
 * for flying, both taken from the class cache when the object is set up. InitInstance reads speed,
 * fly time, template id and a path from the binary stream and, depending on whether the entity is
 * idle or flying, queues a move or fly command. StartMove, StartMove Single and StartFly join new
 * nodes onto the current position before running activities. StopMove reconciles a server stop
 * position with local movement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CMover : CDefender
    {
        /////////////////////////////////////
        public CWayPoints m_wayPoints;
        public CWayPoints m_flyWayPoints;
        public float m_speed = 300f;

        //////////////////////////////////////
        public CMover()
            : base()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Both lists come from the class cache because the mover itself is pooled; they are
            // created fresh on each reuse.
            m_wayPoints = CClassCacheManager.New<CWayPoints>();
            m_flyWayPoints = CClassCacheManager.New<CWayPoints>();
        }
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_wayPoints.Clear();
            CClassCacheManager.Delete(m_wayPoints);
        }
        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
        }
        public override bool InitInstance(object data)
        {
            base.InitInstance(data);

            // Fixed stream order: speed (sent as an int and widened to float), fly time, template
            // id, an Int16 point count, then three floats per point.
            float speed = BinaryStreamReader.Singleton.ReadInt32();
            int flyTime = BinaryStreamReader.Singleton.ReadInt32();
            int templeteID = BinaryStreamReader.Singleton.ReadInt32();
            int pathCount = BinaryStreamReader.Singleton.ReadInt16();

            Vector3 point = Vector3.zero;
            List<Vector3> nodes = null;

            // With a count of 0 the list stays null, and the commands below are only built when
            // the count is above 0, so null never reaches SetPath.
            if (pathCount > 0)
            {
                nodes = new List<Vector3>();
            }
            for (int i = 0; i < pathCount; ++i)
            {
                float pointx = BinaryStreamReader.Singleton.ReadFloat();
                float pointy = BinaryStreamReader.Singleton.ReadFloat();
                float pointz = BinaryStreamReader.Singleton.ReadFloat();
                // Vector3 is a struct, so reusing `point` is fine: Add stores a copy each time.
                point.Set(pointx, pointy, pointz);
                nodes.Add(point);

            }

            SetSpeed(speed);

            // The current state picks the command: Idle walks and Fly flies. In any other state
            // the path is read, keeping the stream aligned, but not used.
            if (GetState() == EEntityState.Idle && pathCount > 0)
            {
                CMoveCmd moveCmd = CClassCacheManager.New<CMoveCmd>();
                moveCmd.SetPath(nodes);
                GetActivityCmdMgr().Add(moveCmd);
            }
            else if (GetState() == EEntityState.Fly && pathCount > 0)
            {
                CFlyCmd flyCmd = CClassCacheManager.New<CFlyCmd>();
                flyCmd.SetPath(nodes);
                flyCmd.SetFlyTime(flyTime);
                flyCmd.SetTempleteID(templeteID);
                GetActivityCmdMgr().Add(flyCmd);
            }

            return true;
        }

        public virtual void StartMoveSingle(List<Vector3> nodes, CActivity activity)
        {
            // Join receives the current position along with the new nodes, so the path starts from
            // where the entity actually stands.
            m_wayPoints.Join(nodes, GetPosition());
            GetActivityMgr().ExcuteSingleActivity(activity);
        }
        public virtual void StartMove(List<Vector3> nodes, params CActivity[] datas)
        {
            m_wayPoints.Join(nodes, GetPosition());
            GetActivityMgr().ExcuteActivity(datas);
        }

        public virtual void StopMove(Vector3 pos, Vector3 forward)
        {
            // Reconciliation only matters while a move activity is at the head of the queue;
            // otherwise the entity is simply placed at the stop point.
            CActivity activity = GetActivityMgr().GetFirstActivity() as CActivity;
            if (activity != null && activity is CMoveActivity)
            {
                // Stop compares the stop point with the local position. If it reports a match, the
                // current move continues until it reaches that point.
                bool bSame = m_wayPoints.Stop(pos, GetPosition());
                if (bSame)
                {
                    activity.ContinueActivity();
                }
                else if (Vector3.Distance(GetPosition(), pos) > CMapSetting.MapTileSize.x)
                {
                    SetPosition((pos));
                    SetDirection(forward, true);
                    m_wayPoints.Clear();
                    return;
                }

                // Shared static param, filled just before the activity is created from it. When
                // the gap is small, the entity still turns to the server's facing afterwards.
                StaticParam.SetDirectionActivityParam.entity = this;
                StaticParam.SetDirectionActivityParam.m_direction = forward;

                GetActivityMgr().InsertActivity(new CActivity[] { CClassCacheManager.New<CSetDirectionActivity>(StaticParam.SetDirectionActivityParam) });
            }
            else
            {
                SetPosition((pos));
                SetDirection(forward, true);
                m_wayPoints.Clear();
            }
        }

        public virtual void StartFly(List<Vector3> nodes, CActivity activity)
        {
            m_flyWayPoints.Join(nodes, GetPosition());
            // Same flow as StartMove, but on the fly list, so a flight path never mixes with the
            // walking path.
            GetActivityMgr().ExcuteActivity(new CActivity[] { activity });
        }

        public float GetSpeed()
        {
            return m_speed;
        }
        public void SetSpeed(float speed)
        {
            m_speed = speed;
        }
        public CWayPoints GetWayPoints()
        {
            return m_wayPoints;
        }
        public CWayPoints GetFlyWayPoints()
        {
            return m_flyWayPoints;
        }
        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Mover;
        }
    }
}
