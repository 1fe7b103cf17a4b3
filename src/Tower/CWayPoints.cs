/*
 * Holds a pooled path as an ordered list of points. It offers queue and stack access, and every
 * accessor returns the (-1,-1,-1) sentinel when the list is empty. Join merges a new route into
 * the current one and Stop cuts the path short at a given point. Both walk the existing segments
 * from the current point, consuming them with Shift, until a segment is found that contains the
 * target point. The walk tests this by checking that the segment length equals the summed
 * distances to the point, in x/z only. The kept prefix is then rebuilt into m_wayPoints.
 */
using UnityEngine;
using Tower;
using System.Collections.Generic;

namespace Tower
{
    public class CWayPoints : IClassCache
    {
        private Vector3 m_tmpPoint;
        private Vector3 m_beginPoint;
        private Vector3 m_endPoint;
        private Vector3 m_wayPointsFirstPoint;
        private List<Vector3> m_wayPoints = new List<Vector3>();
        private List<Vector3> m_restWayPoints = new List<Vector3>();
        /// <summary>
        /// Sentinel returned on empty; the loops in Join and Stop treat any x below 0 as the end of
        /// the path, so a real waypoint with negative x also ends the walk.
        /// </summary>
        Vector3 m_exceptionValue = -1 * Vector3.one;


        public override void FakeDtr()
        {
            // Both lists are emptied before the object goes back to the class cache, so a reused
            // instance starts with no path.
            base.FakeDtr();
            m_wayPoints.Clear();
            m_restWayPoints.Clear();
        }

        public Vector3 First()
        {
            if (m_wayPoints.Count > 0)
            {
                return m_wayPoints[0];
            }
            return m_exceptionValue;
        }

        public Vector3 Last()
        {
            int Len = m_wayPoints.Count;
            if (Len > 0)
            {
                return m_wayPoints[Len - 1];
            }
            return m_exceptionValue;
        }

        public Vector3 Pop()
        {
            int Len = m_wayPoints.Count;
            if (Len > 0)
            {
                m_tmpPoint.Set(m_wayPoints[Len - 1].x, m_wayPoints[Len - 1].y, m_wayPoints[Len - 1].z); 
                m_wayPoints.RemoveAt(Len - 1);
                return m_tmpPoint;
            }
            return m_exceptionValue;
        }

        public Vector3 Shift()
        {
            if (m_wayPoints.Count > 0)
            {
                m_tmpPoint.Set(m_wayPoints[0].x, m_wayPoints[0].y, m_wayPoints[0].z);
                m_wayPoints.RemoveAt(0);
                return m_tmpPoint;
            }
            return m_exceptionValue;
        }

        public int Length()
        {
            return m_wayPoints.Count;
        }

        public void Clear()
        {
            m_wayPoints.Clear();
        }

        public List<Vector3> GetWayPos()
        {
            return m_wayPoints;
        }

        //合成新的路线
        public void Join(List<Vector3> wayPoints, Vector3 curPoint)
        {
            if (wayPoints == null || wayPoints.Count == 0)
            {
                Debuger.Err("传入的新路径为空");
                return;
            }
            //原有路线中没路点
            if (m_wayPoints.Count == 0)
            {
                // Works on the caller's list: its first point is removed and the current point is
                // used as the start instead.
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int i = 0; i < wayPoints.Count; i++)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
                return;
            }
            //传入路线的第一点就是当前的路点
            if (wayPoints[0] == curPoint)
            {
                Clear();
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int i = 0; i < wayPoints.Count; i++)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
                return;
            }
            //原有路线的第一点是当前路点
            if (m_wayPoints[0] == curPoint)
            {
                // A leading current point is dropped so that the walk below starts its first
                // segment at curPoint itself.
                m_wayPoints.RemoveAt(0);
            }
            //此时传入的路线至少有一点，原有路线至少有两点以上（当前点不算）
            m_wayPointsFirstPoint.Set(wayPoints[0].x, wayPoints[0].y, wayPoints[0].z);//传入路线的第一个路点
            //计算两条路线的公共路线
            m_restWayPoints.Clear();
            bool find = false;
            m_beginPoint.Set(curPoint.x, curPoint.y, curPoint.z);
            while (true)
            {
                // Each begin point is kept, then the next point is consumed; the loop stops when
                // the new route's first point P lies on the segment. Example: begin (0,0,0), end
                // (4,0,0), P (1,0,0) gives 4 against 1 + 3, so it is found.
                m_restWayPoints.Add(m_beginPoint);
                m_endPoint = Shift();
                if (m_endPoint.x < 0)
                {
                    break;
                }
                float checkValue = Mathf.Sqrt(Mathf.Pow(m_beginPoint.x - m_endPoint.x, 2) + Mathf.Pow(m_beginPoint.z - m_endPoint.z, 2));
                float value1 = Mathf.Sqrt(Mathf.Pow(m_beginPoint.x - m_wayPointsFirstPoint.x, 2) + Mathf.Pow(m_beginPoint.z - m_wayPointsFirstPoint.z, 2));
                float value2 = Mathf.Sqrt(Mathf.Pow(m_endPoint.x - m_wayPointsFirstPoint.x, 2) + Mathf.Pow(m_endPoint.z - m_wayPointsFirstPoint.z, 2));
                if (Mathf.Abs(checkValue - (value2 + value1)) < 0.00001f)
                {
                    find = true;
                    break;
                }
                m_beginPoint.Set(m_endPoint.x, m_endPoint.y, m_endPoint.z);
            }

            // Discards the points after the matching segment's end; only m_restWayPoints and the
            // new route are used to rebuild the path.
            Clear();
            //如果没找到公共路线
            if (find == false)
            {
                m_restWayPoints.Clear();
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int j = 0; j < wayPoints.Count; j++)
                {
                    m_wayPoints.Add(wayPoints[j]);
                }
                return;
            }
            // The result is the current point, the kept intermediate points up to the segment's
            // start, and then the full new route beginning at P.
            for (int j = 0; j < m_restWayPoints.Count; j++)
            {
                m_wayPoints.Add(m_restWayPoints[j]);
            }
            for (int j = 0; j < wayPoints.Count; j++)
            {
                m_wayPoints.Add(wayPoints[j]);
            }
            return;
        }

        public bool Stop(Vector3 stopPoint, Vector3 curPoint)
        {
            // Uses the same segment walk as Join, with stopPoint as the target point.
            m_wayPointsFirstPoint = stopPoint;
            m_restWayPoints.Clear();
            bool find = false;
            m_beginPoint = curPoint;
            while (true)
            {
                m_restWayPoints.Add(m_beginPoint);
                m_endPoint = Shift();
                if (m_endPoint.x < 0)
                {
                    break;
                }
                float checkValue = Mathf.Sqrt(Mathf.Pow(m_beginPoint.x - m_endPoint.x, 2) + Mathf.Pow(m_beginPoint.z - m_endPoint.z, 2));
                float value1 = Mathf.Sqrt(Mathf.Pow(m_beginPoint.x - m_wayPointsFirstPoint.x, 2) + Mathf.Pow(m_beginPoint.z - m_wayPointsFirstPoint.z, 2));
                float value2 = Mathf.Sqrt(Mathf.Pow(m_endPoint.x - m_wayPointsFirstPoint.x, 2) + Mathf.Pow(m_endPoint.z - m_wayPointsFirstPoint.z, 2));
                if (Mathf.Abs(checkValue - (value2 + value1)) < 0.00001f)
                {
                    find = true;
                    break;
                }
                m_beginPoint = m_endPoint;
            }
            // The path is emptied here, so when no segment contains stopPoint the method returns
            // false and leaves no path.
            Clear();
            //如果没找到公共路线
            if (find == false)
            {
                m_restWayPoints.Clear();
                return find;
            }
            // The current point is removed and stopPoint appended. Example: the walk from (0,0,0)
            // reaches segment (4,0,0) to (4,0,4), which contains (4,0,2), so the path becomes
            // (4,0,0), (4,0,2).
            m_restWayPoints.RemoveAt(0);
            for (int j = 0; j < m_restWayPoints.Count; j++)
            {
                m_wayPoints.Add(m_restWayPoints[j]);
            }
            m_wayPoints.Add(stopPoint);
            return find;
        }

    }
}
