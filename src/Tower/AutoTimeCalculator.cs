/*
 * Logs the real time elapsed since the last Begin, prefixed by an optional key; the single static
 * start time is shared, so overlapping measurements overwrite each other.
 */
using UnityEngine;

namespace Tower
{
    public class AutoTimeCalculator
    {
        static float m_beginTime;
        public static void Begin()
        {
            m_beginTime = Time.realtimeSinceStartup;
        }
        public static void End(string key = null)
        {
            Debuger.Log((key != null ? key : string.Empty) + "消耗时间：\u3000" + (Time.realtimeSinceStartup - m_beginTime));
        }
    }

}
