using System;
using System.Collections.Generic;
using System.Threading;
using static Tower.AStar;

namespace Tower
{
    /// <summary>
    /// 异步远程寻路器
    /// </summary>
    public class AsyncAStarPathSeeker
    {
        // ReSharper disable once InconsistentNaming
        private Thread m_thread;
        // ReSharper disable once InconsistentNaming
        private bool m_running;
        // ReSharper disable once InconsistentNaming
        private object m_seekSyncObj = new object();
        // ReSharper disable once InconsistentNaming
        private Vec2 m_start;
        // ReSharper disable once InconsistentNaming
        private Vec2 m_end;
        // ReSharper disable once InconsistentNaming
        private bool m_reqSeekPath;
        // ReSharper disable once InconsistentNaming
        private List<Vec2> m_retCache = new List<Vec2>(50);
        // ReSharper disable once InconsistentNaming
        private Action<List<Vec2>, int> m_seekPathCallback;
        // ReSharper disable once InconsistentNaming
        private int m_row = 0;
        // ReSharper disable once InconsistentNaming
        private int m_col = 0;
        // ReSharper disable once InconsistentNaming
        private int m_num = 0;
        // ReSharper disable once InconsistentNaming
        private CMap m_mapCurrent;
        // ReSharper disable once InconsistentNaming
        private object m_obstacleSyncObj = new object();
        // ReSharper disable once InconsistentNaming
        private bool m_reqChangeObstacle;
        // ReSharper disable once InconsistentNaming
        private Action<bool> m_changeObstacleCallback;
        // ReSharper disable once InconsistentNaming
        private CPathSeeker m_pathSeeker;
        // ReSharper disable once InconsistentNaming
        private bool m_changeMaping;
        // ReSharper disable once InconsistentNaming
        private bool m_currentFinish = true;
        // ReSharper disable once InconsistentNaming
        private static AsyncAStarPathSeeker m_instance = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        private AsyncAStarPathSeeker()
        {
            // The thread is only created here. Start() launches it on its first call, so the
            // singleton can exist without a running worker.
            m_thread = new Thread(_ThreadMain);
            m_running = false;
            m_pathSeeker = new CPathSeeker();
            m_pathSeeker.FakeCtr(null);
        }
        
        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static AsyncAStarPathSeeker GetInstance()
        {
            if (null == m_instance)
            {
                m_instance = new AsyncAStarPathSeeker();
            }

            return m_instance;
        }
        
        /// <summary>
        /// 线程入口
        /// </summary>
        /// <param name="obj"></param>
        private void _ThreadMain(object obj)
        {
            // The worker polls the request flags every 10 ms. A new search waits until the map is
            // not being switched and Finish() has been called for the previous search.
            while (m_running)
            {
                try
                {
                    if (m_reqSeekPath && !m_changeMaping && m_currentFinish)
                    {
                        // Both flags are cleared before the work runs. A request that arrives
                        // during the search is then picked up on a later pass.
                        m_reqSeekPath = false;
                        m_currentFinish = false;
                        _SeekPath();
                    }

                    if(m_reqChangeObstacle)
                    {
                        m_reqChangeObstacle = false;
                        _ChangeObstacle();
                    }
                }
                catch(Exception e)
                {
                    // The error is reported and the loop carries on, so one failed request does
                    // not end the worker.
                    Debugger.Report.ReportError(e.ToString());
                }
                
                Thread.Sleep(10);
            }
        }
        
        /// <summary>
        /// 改变障碍物
        /// </summary>
        private void _ChangeObstacle()
        {
            int num, col, row;
            CMap mapCurrent;
            // The values are copied under the same lock ChangeObstacle writes with, so a
            // concurrent update cannot mix the values of two calls.
            lock (m_obstacleSyncObj)
            {
                num = m_num;
                col = m_col;
                row = m_row;
                mapCurrent = m_mapCurrent;
            }

            m_pathSeeker.SetComputer(mapCurrent);
            m_pathSeeker.SetNum(num, col, row);

            // This callback runs on the worker thread, not on Unity's main thread.
            m_changeObstacleCallback?.Invoke(true);
        }
        
        /// <summary>
        /// 开始寻路
        /// </summary>
        private void _SeekPath()
        {
            Vec2 start, end;
            lock (m_seekSyncObj)
            {
                start = m_start;
                end = m_end;
            }

            // If this returns false, no callback is made and the finish flag is set again here,
            // so another search can start.
            if (m_pathSeeker.BeginSeekPath(start.x, start.y, end.x, end.y))
            {
                int retCode = 0;
                CNode endNode = null;
                m_pathSeeker.ContinueSeekPath(14000, 100, out endNode, out retCode);
                
                int nodeCnt = 0;
                // The same m_retCache list is passed to every result callback. Anything kept
                // beyond the callback must be copied.
                m_pathSeeker.GetInflectionPoints(endNode, m_retCache, out nodeCnt);
                
                // This is checked again after the search, so a result that completes after Stop()
                // is dropped.
                if (null != m_seekPathCallback && !m_changeMaping)
                {
                    m_seekPathCallback(m_retCache, nodeCnt);
                }
                else
                {
                    m_currentFinish = true;
                }
            }
            else
            {
                m_currentFinish = true;
            }
        }

        /// <summary>
        /// 开始远程寻路器
        /// </summary>
        /// <param name="seekPathCallback"></param>
        /// <param name="changeObstacleCallback"></param>
        public void Start(Action<List<Vec2>, int> seekPathCallback, Action<bool> changeObstacleCallback)
        {
            // The thread is started only once. Later calls only clear the switching flag and
            // replace both callbacks.
            if (!m_running)
            {
                m_running = true;
                m_thread.Start();
            }
            
            m_changeMaping = false;
            m_seekPathCallback = seekPathCallback;
            m_changeObstacleCallback = changeObstacleCallback;
        }
        
        public void Stop()
        {
            // This does not end the thread. It rejects new SeekPath calls and suppresses result
            // callbacks until Start() is called again.
            m_changeMaping = true;
        }

        /// <summary>
        /// 远程寻路
        /// </summary>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        /// <param name="endX"></param>
        /// <param name="endY"></param>
        public void SeekPath(int startX, int startY, int endX, int endY)
        {
            if(m_changeMaping)
            {
                Debugger.Report.ReportError("切换地图中，请求寻路!!!");
                return;
            }
            
            if(startX == endX && startY == endY)
            {
                Debuger.Log("寻路的起点和终点是一致的!!", startX, startY, endX, endY);
                return;
            }
            
            lock (m_seekSyncObj)
            {
                m_start.x = startX;
                m_start.y = startY;
                m_end.x = endX;
                m_end.y = endY;
            }
            
            // Only the latest coordinates are kept. Two calls before the worker runs produce one
            // search, for the second pair.
            m_reqSeekPath = true;
        }

        /// <summary>
        /// 改变障碍物
        /// </summary>
        /// <param name="mapObj"></param>
        /// <param name="num"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        public void ChangeObstacle(CMap mapObj, int num, int col, int row)
        {
            // The map must be non-null and all three counts must be at least 1. Otherwise the
            // request is ignored.
            if(null == mapObj || num <= 0 || col <= 0 || row <= 0)
            {
                Debuger.Log("障碍信息的参数不合法: ", mapObj, num, col, row);
                return;
            }
            
            lock (m_obstacleSyncObj)
            {
                m_num = num;
                m_col = col;
                m_row = row;
                m_mapCurrent = mapObj;
            }
            
            m_reqChangeObstacle = true;
        }

        public void Finish()
        {
            // The consumer calls this after handling a result. Until then the worker starts no
            // further search.
            m_currentFinish = true;
        }
    }
}
