/*
 * Selects up to a given number of targets nearest to or farthest from the attacker. SelectTarget
 * reads the mode and the count from the string parameters. _SelectOptimization then wraps each
 * candidate and its distance in a pooled magnitudeData, sorts the wrappers, and copies the first
 * entries into the inherited m_resultList, which it returns.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 距离目标选择器
    /// </summary>
    public class DistanceTargetSelector : CTargetSelector
    {
        /// <summary>
        /// Pairs an entity with its distance for sorting. Instances come from CClassCacheManager,
        /// and FakeDtr resets both fields so a reused instance starts empty.
        /// </summary>
        private class magnitudeData : IClassCache
        {
            public float magnitude;
            public CEntity entity;

            public magnitudeData(float _magnitude, CEntity _entity)
            {
                this.magnitude = _magnitude;
                this.entity = _entity;
            }

            public magnitudeData()
            {
                this.magnitude = 0;
                this.entity = null;
            }

            public override void FakeDtr()
            {
                base.FakeDtr();

                this.magnitude = 0;
                this.entity = null;
            }

            /// <summary>
            /// Puts smaller distances first. Equal distances compare as 0.
            /// </summary>
            public static int sortByMin(magnitudeData a, magnitudeData b)
            {
                return a.magnitude.CompareTo(b.magnitude);
            }

            /// <summary>
            /// Puts larger distances first. Equal distances compare as 0.
            /// </summary>
            public static int sortByMax(magnitudeData a, magnitudeData b)
            {
                return b.magnitude.CompareTo(a.magnitude);
            }
        }

        public DistanceTargetSelector()
        {

        }

        /// <summary>
        /// 根据距离选择
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="list"></param>
        /// <param name="parame">参数11.选最近 2.选最远
        /// 参数2选择个数</param>
        /// <param name="target"></param>
        /// <param name="fixPos"></param>
        /// <param name="fixDirection"></param>
        /// <returns></returns>
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            // The list is cleared first because the same list is returned on every path.
            m_resultList.Clear();
            if (attacker == null || list.Count == 0 || parame.Count == 0)
            {
                return m_resultList;
            }
            else
            {
                int type = int.Parse(parame[0]);
                switch (type)
                {
                    case 1:
                        // Modes 1 and 2 both read parame[1] as the count, so a second parameter is
                        // required.
                        return _SelectOptimization(attacker, list, true, int.Parse(parame[1]));
                    case 2:
                        return _SelectOptimization(attacker, list, false, int.Parse(parame[1]));
                    default:
                        Debuger.Err("SelectTarget 参数异常", parame[0]);
                        return m_resultList;
                }
            }
        }

        private List<CEntity> _SelectOptimization(CAttacker attacker, List<CEntity> list, bool opt, int limit)
        {
            List<magnitudeData> resultMagnitudes = new List<magnitudeData>();
            magnitudeData data;
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                data = CClassCacheManager.New<magnitudeData>();
                data.entity = list[i];
                // Computes the straight-line world distance between positions. For an attacker at
                // the origin and candidates at (3,0,0), (0,1,0) and (0,0,2), the magnitudes are 3,
                // 1 and 2.
                data.magnitude = (list[i].GetPosition() - attacker.GetPosition()).magnitude;
                resultMagnitudes.Add(data);
            }

            // List.Sort is not stable, so candidates at equal distance may come out in any order.
            if (opt)
            {
                resultMagnitudes.Sort(magnitudeData.sortByMin);
            }
            else
            {
                resultMagnitudes.Sort(magnitudeData.sortByMax);
            }

            // Stops at limit or at the candidate count, whichever is smaller. With distances 3, 1,
            // 2, nearest mode and limit 2, the result is the entities at 1 and 2; a limit of 0 or
            // less returns nothing.
            for (int i = 0; i < limit && i < resultMagnitudes.Count; ++i)
            {
                m_resultList.Add(resultMagnitudes[i].entity);
                CClassCacheManager.Delete(resultMagnitudes[i]);
            }
            return m_resultList;
        }
    }
}
