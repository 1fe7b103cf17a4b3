/*
 * Spreads queued callbacks over several updates. Commands are added to CSeparateManager, which,
 * while started, runs them in order under a per-call time budget and removes the finished ones. A
 * command that reports itself unfinished stops the run so it can resume later.
 * CRemoveSameScreenSeparateCmd does this by working through a count read from the binary stream, a
 * few items per call. Commands come from the CClassCacheManager pool, so FakeCtr clears their
 * state on reuse. GameManagerInCS pumps Update from its message loop and reads no messages until
 * IsRunning turns false.
 */
using UnityEngine;
using LuaInterface;
using DG.Tweening;
using System;
using UnityEngine.Rendering;
using System.Collections.Generic;
using Tower;

namespace Tower
{
    class CRemoveSameScreenSeparateCmd : CSeparateCommand
    {
        private int mLen = -1;
        static int MAX_COUNT_PRE_FRAME = 2;

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            mLen = -1;
        }

        public override void Execute()
        {
            // The item count is read from BinaryStreamReader on the first Execute only, and at
            // most two items run per call. Example: a count of 5 runs 2, 2, then 1 over three
            // calls and finishes at 0.
            if (mLen == -1)
            {
                mLen = BinaryStreamReader.Singleton.ReadInt32();
            }
            int max = Math.Min(mLen, MAX_COUNT_PRE_FRAME);
            for (int n = 0; n < max; n++)
            {
                base.Execute();
                mLen--;
            }
        }

        public override bool IsFinish()
        {
            return mLen == 0;
        }
    }

    public class CSeparateCommand : IClassCache
    {
        private Action m_func = null;
        private object m_obj = null;
        /// <summary>
        /// Realtime at which the command was queued; Update does not read it.
        /// </summary>
        private float beginTime = 0.0f;

        public override void FakeCtr(IParam param)
        {
            m_func = null;
            m_obj = null;
        }

        public void SetParams(Action func, object obj)
        {
            m_func = func;
            m_obj = obj;
        }

        public virtual void Execute()
        {
            m_func();
        }

        public virtual bool IsValidCommand()
        {
            return true;
        }

        public virtual bool IsFinish()
        {
            return true;
        }

        public void SetAddTime(float p)
        {
            beginTime = p;
        }

        public float GetAddTime()
        {
            return beginTime;
        }

        public virtual void Reset()
        {
            beginTime = 0;
        }

        /// <summary>
        /// Commands returning false here are removed from the list once finished; caching ones
        /// stay, and Startup(true) calls Reset on them.
        /// </summary>
        public virtual bool NeedCache()
        {
            return false;
        }
    }

    public class CSeparateManager
    {
        private static CSeparateManager m_instance = null;
        public CSeparateManager()
        {
        }

        private bool m_startup = false;
        private int m_currentIndex = 0;
        private List<CSeparateCommand> m_cmdList = new List<CSeparateCommand>();

        private int MAX_COMMAND_PRE_FRAME = 1;
        private float MAX_TIME_DELAY_PRE_FRAME = 0.01f;

        private List<int> m_removeList = new List<int>();

        public static CSeparateManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CSeparateManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Starts processing. With the flag set, every command still in the list, including cached
        /// finished ones, gets Reset first.
        /// </summary>
        public void Startup(bool proessAddSameEntity = false)
        {
            m_startup = true;
            if (proessAddSameEntity)
            {
                for (int n = 0; n < m_cmdList.Count; n++)
                {
                    m_cmdList[n].Reset();
                }
            }

        }

        public bool IsRunning()
        {
            return m_startup;
        }

        /// <summary>
        /// Wraps a plain callback in a pooled command; param is not passed on.
        /// </summary>
        public void AddCommand(Action callback, object callobj, IParam param, bool addToStartup = true)
        {
            CSeparateCommand cmd = CClassCacheManager.New<CSeparateCommand>();
            cmd.SetParams(callback, callobj);
            AddCommand(cmd, addToStartup);
        }

        public void AddCommand(CSeparateCommand cmd, bool addToStartup = true)
        {
            if (null != m_cmdList)
            {
                cmd.SetAddTime(Time.realtimeSinceStartup);

                m_cmdList.Add(cmd);
                // Each add overwrites the running flag, so adding with addToStartup false stops
                // processing until Startup runs.
                m_startup = addToStartup;
            }
            else
            {
                Debuger.Log("CSeparateManager m_cmdList == null");
            }
        }

        /// <summary>
        /// True when the list is empty or every command reports finished.
        /// </summary>
        public bool IsEmpty()
        {
            for (int n = 0; n < m_cmdList.Count; n++)
            {
                if (!m_cmdList[n].IsFinish())
                {
                    return false;
                }
            }
            return true;
        }

        public void Update(float deltaTime)
        {
            if (!m_startup)
            {
                return;
            }

            // Logs an error and does nothing when the saved index is past the end of the list.
            if (m_currentIndex >= m_cmdList.Count)
            {
                Debuger.Err("索引位置超过队列长度!");
                return;
            }
            float startTime = Time.realtimeSinceStartup;
            float offTime = 0;
            int n = m_currentIndex;
            while (n < m_cmdList.Count)
            {
                CSeparateCommand cmd = m_cmdList[n];
                // Null or invalid commands are skipped but stay in the list.
                if (cmd != null && cmd.IsValidCommand())
                {
                    cmd.Execute();
                    // An unfinished command halts the run. m_currentIndex is not moved here, so
                    // the next call starts again from the saved index.
                    if (cmd.IsFinish())
                    {
                        n++;
                        // Finished indices are queued for removal after the loop, so positions
                        // stay stable while n walks the list.
                        if (!cmd.NeedCache())
                        {
                            m_removeList.Add(n - 1);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    n++;
                }

                // Reaching the end stops the manager and resets the index to the start.
                if (n == m_cmdList.Count)
                {
                    m_startup = false;
                    m_currentIndex = 0;
                    break;
                }
                offTime = Time.realtimeSinceStartup - startTime;
                if (offTime >= MAX_TIME_DELAY_PRE_FRAME)
                {
                    // Set before the removals below, which move it back by one for each finished
                    // command removed before n.
                    m_currentIndex = n;
                    break;
                }
            }
            if (m_removeList.Count > 0)
            {
                // Indices are removed from the highest first so earlier ones remain valid.
                // Example: stopping at n = 3 after commands 0 to 2 finished sets the index to 3,
                // and the three removals bring it to 0, which is now the former command 3.
                for (int i = m_removeList.Count - 1; i >= 0; --i)
                {
                    if (m_removeList[i] < m_currentIndex)
                    {
                        m_currentIndex--;
                    }
                    m_cmdList.RemoveAt(m_removeList[i]);
                    m_removeList.RemoveAt(i);
                }
            }
        }
    }
}
