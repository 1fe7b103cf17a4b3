/*
 * Makes hang-up patrol a loop of waypoints taken from the current map's t_ai config. Initialize
 * parses the points and sets the first one as the center. Update advances to the next point
 * whenever the entity is idle within one tile of the current center, wrapping from the last point
 * back to the first. Entering a map finishes the AI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CAIPathHangUp : CAIHangUp
    {
        List<Vector3> m_path = new List<Vector3>();
        int idx;
        public CAIPathHangUp():base()
        {
        }
        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);//first
            idx = -1;
            m_path.Clear();
            Data.Beans.t_mapBean tmapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
            // t_ai is split on '+'. The first two segments are skipped, and each later segment
            // must be an 'x,y,z' triple; for example 'a+b+1,0,2+3,0,4' yields two points. Any
            // malformed triple ends the AI, and with no segments after the first two the AI
            // finishes in _GotoNextPoint.
            string[] para = tmapBean.t_ai.Split('+');
            if(para!= null && para.Length >= 2)
            {
                for(int i = 2; i < para.Length;i++)
                {
                    string val = para[i];
                    string[] pos = val.Split(',');
                    if(pos == null || pos.Length != 3)
                    {
                        Debuger.Err("挂机路点配置错误");
                        m_finished = true;
                        return;
                    }
                    Vector3 ccc = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
                    CMapSetting.FixMapPos(ref ccc);
                    m_path.Add(ccc);
                }
            }
            _GotoNextPoint();
        }
        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
        }
        void _RoleEnterMap(IParam p)
        {
            m_finished = true;
        }
        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        private void _GotoNextPoint()
        {
            if(m_path.Count == 0)
            {
                m_finished = true;
                return;
            }
            // idx starts at -1, so the first call picks point 0. Past the last point it wraps to
            // 0, so with three points the centers go 0, 1, 2, 0.
            idx++;
            Vector3 ccc = Vector3.zero;
            if(m_path.Count > idx)
            {
                ccc = m_path[idx];
            }
            else
            {
                idx = 0;
                ccc = m_path[idx];
            }
            SetCenter(ccc);
        }
        public override void Update(float dt)
        {
            base.Update(dt);
            CActivity currActivity = m_entity.GetActivityMgr().GetFirstActivity();
            if (currActivity == null || currActivity is CIdleActivity)
            {
                // Arrival means being within one tile width of the center while idle or with no
                // activity.
                if (Vector3.Distance(m_entity.GetPosition(), m_centerPos) < CMapSetting.MapTileSize.x)
                {
                    _GotoNextPoint();
                }
            }
        }
    }
}
