/*
 * Runs a mission toward the boss that a Lua function picks for the task type, and reads the boss's
 * map, entity and spawn point from spawn config. When the pick has no spawn config, the task is
 * cleared and the AI finishes. Before a hang-up inner AI starts, the pick is queried again; if it
 * has changed, the task is reloaded and that start is skipped.
 */
using UnityEngine;
namespace Tower
{
    public class CAIBossMiss : CAIMission
    {
        private int m_taskSpawnId;
        public CAIBossMiss()
        {

        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            m_finished = false;
            _GetTask();
        }

        void _GetTask()
        {
            System.Double spawnId = LuaBrigde.GetInstance().CallLua<System.Double>("GetBestMissBoss", m_taskType);
            m_taskSpawnId = (int)spawnId;
            Data.Beans.t_spawerBean spawerBean = ConfigBean.getBean<Data.Beans.t_spawerBean, int>(m_taskSpawnId);
            if (spawerBean != null)
            {
                //获取地图
                m_taskMapId = spawerBean.t_map_id;
                m_targetId = spawerBean.t_entity_id;

                // The point is expected as "x,y,z", so "12.5,0,30" gives (12.5, 0, 30). Any other
                // part count leaves m_taskPos unchanged before fixing, and float.Parse throws on a
                // non-numeric part.
                string[] pos = spawerBean.t_spaw_point.Split(',');
                if (pos != null && pos.Length == 3)
                {
                    m_taskPos.Set(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
                }
                CMapSetting.FixMapPos(ref m_taskPos);
            }
            else
            {
                //没有找到对应的刷怪数据
                m_targetId = 0;
                m_taskMapId = 0;
                m_taskPos = Vector3.zero;
                m_finished = true;
            }
        }

        protected override void _StartInnerAI<T>(EAIType type, CNewAIParam p = null)
        {
            //挂机检查 是不是当前最专注的boss
            if (type == EAIType.HangUp)
            {
                System.Double spawnId = LuaBrigde.GetInstance().CallLua<System.Double>("GetBestMissBoss", m_taskType);
                if ((int)spawnId != m_taskSpawnId)
                {
                    _GetTask();
                    return;
                }
            }
            base._StartInnerAI<T>(type, p);
        }

    }
}
