/*
 * Runs callback timers driven by an external Update(deltaTime) call, keeping them in a map for
 * lookup by id and in a list for ordered ticking. While Update runs, the list is never resized:
 * timers added by callbacks wait in m_addList and removed ones are only flagged, and both are
 * settled after the loop. A timer's final call takes it out of the map before its callback runs,
 * so the callback may remove it again or add new timers. m_firing marks the timer inside its
 * callback so removing it then never recycles the param that callback is still using.
 */
using System;
using System.Collections.Generic;

namespace Tower
{
    /// <summary>
    /// Timers driven by GameManagerInCS.FixedUpdate through Update(deltaTime). A timer first fires
    /// once delay has passed, then every interval, count times in all (-1 keeps it running until it
    /// is removed); it fires at most once per Update. AddDelay is a timer that fires once. Each
    /// call gets the param given when the timer was added; after a call the param belongs to the
    /// callback, but a timer removed before its last call returns its param to CClassCacheManager
    /// unless the remove says otherwise. Ids start at 1, so 0 means "no timer".
    /// </summary>
    public class CTimerManager
    {
        private class CTimer
        {
            /// <summary>
            /// Key into m_timerMap; never 0.
            /// </summary>
            public ulong m_id;
            public object m_owner;                      //定时器所属对象
            public Action<IParam> m_callback;           //回调函数
            public IParam m_param;                      //回调参数
            public float m_leftTime;                    //距下次触发的剩余时间
            public float m_interval;                    //触发间隔
            public int m_count;                         //剩余触发次数，-1为无限
            /// <summary>
            /// Set by _Remove or by the final call; the list entry remains until Update sweeps it
            /// out.
            /// </summary>
            public bool m_removed;
        }

        //浮点误差，剩余时间小于它就算到时
        private const float TIME_EPSILON = 0.00001f;

        private static CTimerManager m_instance;

        /// <summary>
        /// Pre-incremented, so the first id is 1 and 0 stays free to mean "no timer".
        /// </summary>
        private ulong m_lastId = 0;
        /// <summary>
        /// Holds only live timers; m_timerList may still hold flagged ones until the end of Update.
        /// </summary>
        private Dictionary<ulong, CTimer> m_timerMap = new Dictionary<ulong, CTimer>();
        private List<CTimer> m_timerList = new List<CTimer>();
        //Update过程中新加的定时器，本次Update结束后再加入
        private List<CTimer> m_addList = new List<CTimer>();
        /// <summary>
        /// True only while Update's loop runs; AddTimer and _Remove then leave m_timerList alone.
        /// </summary>
        private bool m_updating = false;
        //正在回调的定时器，它的参数不能被回收
        private CTimer m_firing = null;

        public static CTimerManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CTimerManager();
            }
            return m_instance;
        }

        public ulong AddDelay(float delay, object owner, Action<IParam> callback, IParam param = null)
        {
            // Interval 0 with count 1: one call once delay has passed, then the timer removes
            // itself.
            return AddTimer(delay, 0f, 1, owner, callback, param);
        }

        public ulong AddTimer(float delay, float interval, int count, object owner, Action<IParam> callback, IParam param = null)
        {
            // A count of 0 is refused; any negative count never reaches 0 in Update and so runs
            // until removed.
            if (callback == null || count == 0)
            {
                Debuger.Err("CTimerManager.AddTimer 回调为空或次数为0");
                return 0;
            }
            CTimer timer = new CTimer();
            timer.m_id = ++m_lastId;
            timer.m_owner = owner;
            timer.m_callback = callback;
            timer.m_param = param;
            timer.m_leftTime = delay;
            timer.m_interval = interval;
            timer.m_count = count;
            m_timerMap.Add(timer.m_id, timer);
            // A timer added from a callback is first ticked on the next Update, not with the
            // current deltaTime.
            if (m_updating)
            {
                m_addList.Add(timer);
            }
            else
            {
                m_timerList.Add(timer);
            }
            return timer.m_id;
        }

        public void RemoveId(ulong id, bool recycleParam = true)
        {
            CTimer timer;
            // Id 0, unknown ids and finished timers are ignored.
            if (id != 0 && m_timerMap.TryGetValue(id, out timer))
            {
                _Remove(timer, recycleParam);
            }
        }

        //移除某个对象的全部定时器
        public void RemoveObj(object owner, bool recycleParam = true)
        {
            if (owner == null)
            {
                return;
            }
            // Matches are copied out first because _Remove edits m_timerMap; owners are compared
            // by reference, not by Equals.
            List<CTimer> removeList = new List<CTimer>();
            foreach (CTimer timer in m_timerMap.Values)
            {
                if (object.ReferenceEquals(timer.m_owner, owner))
                {
                    removeList.Add(timer);
                }
            }
            for (int i = 0; i < removeList.Count; i++)
            {
                _Remove(removeList[i], recycleParam);
            }
        }

        public void Update(float deltaTime)
        {
            m_updating = true;
            // The count is read once; the list cannot grow during the loop, since additions go to
            // m_addList.
            int count = m_timerList.Count;
            for (int i = 0; i < count; i++)
            {
                CTimer timer = m_timerList[i];
                // Skips timers removed earlier, including by a callback earlier in this same
                // Update.
                if (timer.m_removed)
                {
                    continue;
                }
                timer.m_leftTime -= deltaTime;
                // Example: delay 1 with steps of 0.2 leaves a tiny float remainder instead of
                // exact zero; anything at or below TIME_EPSILON counts as due.
                if (timer.m_leftTime > TIME_EPSILON)
                {
                    continue;
                }
                if (timer.m_count > 0)
                {
                    timer.m_count--;
                }
                // A negative count is never decremented, so it never reaches 0 here.
                if (timer.m_count == 0)
                {
                    //最后一次触发，先移除，回调里再移除自己也不会出错
                    m_timerMap.Remove(timer.m_id);
                    timer.m_removed = true;
                }
                else
                {
                    // The overshoot carries over: delay 1, interval 0.5, count 3 with steps of 0.2
                    // fires at 1.0, 1.6 and 2.0. If interval is shorter than deltaTime the
                    // remainder stays due and the timer catches up one call per Update.
                    timer.m_leftTime += timer.m_interval;
                }
                m_firing = timer;
                try
                {
                    timer.m_callback(timer.m_param);
                }
                catch (Exception e)
                {
                    // The exception is logged and the loop goes on; the timer has already
                    // advanced, so a repeating timer that throws is still called next time.
                    Debuger.Err(e.Message, e.StackTrace);
                }
                m_firing = null;
            }
            m_updating = false;
            // Added before the sweep, so a timer added and removed within the same Update is
            // dropped too.
            m_timerList.AddRange(m_addList);
            m_addList.Clear();
            m_timerList.RemoveAll(_IsRemoved);
        }

        private void _Remove(CTimer timer, bool recycleParam)
        {
            m_timerMap.Remove(timer.m_id);
            timer.m_removed = true;
            // The param of the timer currently in its callback is never recycled here.
            if (recycleParam && timer.m_param != null && timer != m_firing)
            {
                CClassCacheManager.Delete(timer.m_param);
            }
            // Cleared so that a later remove can never recycle the same param twice.
            timer.m_param = null;
            if (!m_updating)
            {
                m_timerList.Remove(timer);
            }
        }

        private static bool _IsRemoved(CTimer timer)
        {
            return timer.m_removed;
        }
    }
}
