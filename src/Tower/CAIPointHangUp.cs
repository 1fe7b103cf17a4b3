/*
 * Steers hang-up through the current clone map's monster spawn points, nearest first, and then
 * toward the map's transfer gate if it has one. _InitPath rebuilds the route on Initialize, on
 * resume and on map entry. Update moves the center to the next point when the entity idles within
 * a tile of the current one. Any CTransforGate entity seen on the map becomes the center and ends
 * the route.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    public class CAIPointHangUp : CAIHangUp
    {
        private Vector3 m_gatePos;
        private bool m_hasGate;
        private bool m_pathEnd;
        private List<Vector3> m_path = new List<Vector3>();
        public CAIPointHangUp():base()
        {
        }
        protected override void _RoleEnterMap(IParam p)
        {
            _InitPath();
        }
        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            _InitPath();
        }
        protected override void _Resume()
        {
            base._Resume();
            _InitPath();
        }
        private void _InitPath()
        {
            m_pathEnd = false;
            m_path.Clear();
            m_hasGate = false;
            m_gatePos = Vector3.zero;
            int mapId = CMap.GetInstance().GetMapID();
            t_mapBean mb = ConfigBean.getBean<t_mapBean, int>(mapId);
            // Only maps flagged as clones (t_isclone 1) are patrolled; any other map finishes the
            // AI.
            if (mb.t_isclone != 1)
            {
                m_finished = true;
                return;
            }
            List<t_spawerBean> spawerList = ConfigBean.getAllBean<t_spawerBean>();
            if (spawerList == null)
            {
                m_finished = true;
                Debuger.Err("没有一个生成器表");
                return;
            }
            t_spawerBean sb = null;
            for (int i = 0, max = spawerList.Count; i < max; i++)
            {
                sb = spawerList[i];
                // Each type-0 spawner on this map adds its 'x,y,z' spawn point. Points that do not
                // split into three parts are skipped.
                if (sb.t_map_id == mapId && sb.t_spawer_type == 0)
                {
                    string[] ps = sb.t_spaw_point.Split(',');
                    if (ps != null && ps.Length == 3)
                    {
                        Vector3 v = Vector3.zero;
                        v.Set(float.Parse(ps[0]), float.Parse(ps[1]), float.Parse(ps[2]));
                        CMapSetting.FixMapPos(ref v);
                        m_path.Add(v);
                    }
                }
            }
            if (m_path.Count == 0)
            {
                m_finished = true;
                Debuger.Err("当前地图没有任何生成器怪物");
                return;
            }
            //按距离排序
            m_path.Sort(_SortPoint);
            // The head point becomes the center before the gate is read, which is fine because the
            // gate is needed only once the list runs out.
            _ShiftCenterPos();
            if (mb.t_transfer_mode == 1)
            {
                m_hasGate = true;
                string[] gate = mb.t_map_point.Split('+');
                // t_map_point holds 'x+z', and y is set to 0 before the map correction.
                m_gatePos.Set(float.Parse(gate[0]), 0, float.Parse(gate[1]));
                CMapSetting.FixMapPos(ref m_gatePos);
            }
        }
        private int _SortPoint(Vector3 v1, Vector3 v2)
        {
            float dis1 = Vector3.Distance(m_entity.GetPosition(), v1);
            float dis2 = Vector3.Distance(m_entity.GetPosition(), v2);
            return dis1.CompareTo(dis2);
        }
        /// <summary>
        /// Each call takes the head of the list as the center. Once the list is empty, it targets
        /// the gate if there is one and sets m_pathEnd, which stops further shifting in Update.
        /// </summary>
        private void _ShiftCenterPos()
        {
            if (m_path.Count > 0)
            {
                SetCenter(m_path[0]);
                m_path.RemoveAt(0);
            }
            else if (m_hasGate)
            {
                SetCenter(m_gatePos);
                m_pathEnd = true;
            }else
            {
                m_pathEnd = true;
            }
        }
        private bool _VisitEntity(CEntity entity, IParam ip)
        {
            if (entity is CTransforGate)
            {
                // A gate found on the map overrides the route: the entity heads straight for it
                // and no more points are taken.
                SetCenter(entity.GetPosition());
                _MoveToCenter();
                m_pathEnd = true;
                return true;
            }
            return false;
        }
        public override void Update(float dt)
        {
            base.Update(dt);
            // The gate scan runs before the m_pathEnd check, so on every tick it keeps
            // re-centering on any gate it finds.
            CEntityManager.GetInstance().VisitEntity(_VisitEntity, null);
            if(m_pathEnd)
            {
                return;
            }
            CActivity currActivity = m_entity.GetActivityMgr().GetFirstActivity();
            if(currActivity == null || currActivity is CIdleActivity)
            {
                if(Vector3.Distance(m_entity.GetPosition(),m_centerPos)<CMapSetting.MapTileSize.x)
                {
                    _ShiftCenterPos();
                }
            }
        }
    }
}
