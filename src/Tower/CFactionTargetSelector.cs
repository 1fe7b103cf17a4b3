/*
 * Builds a target list by buff and debuff eligibility. Each parameter is a mode: 1 selects
 * entities where BuffAble(attacker) holds, and 2 selects those where DebuffAble(attacker) holds.
 * Matches are appended in parameter order and then in list order, without duplicates.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    class CFactionTargetSelector : CTargetSelector
    {
        public CFactionTargetSelector()
        {

        }

        /// <summary>
        /// 根据阵营多选，每个阵营只能选择一个目标
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="list"></param>
        /// <param name="parame"> 参数1友方根据阵营选择 1.优先buff 2.优先debuff                              
        ///         参数2敌方根据阵营选择 1.优先buff 2.优先debuff </param>
        /// <param name="target"></param>
        /// <param name="fixPos"></param>
        /// <param name="fixDirection"></param>
        /// <returns></returns>
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();
            if (list.Count == 0 || parame.Count == 0 || attacker == null)
            {
                return m_resultList;
            }

            // With parameters "2","1", debuffable entities come first, then any buffable ones not
            // already added; modes other than 1 and 2 add nothing.
            for (int i = 0, imax = parame.Count; i < imax; ++i)
            {
                int type = int.Parse(parame[i]);
                for (int j = 0, jmax = list.Count; j < jmax; ++j)
                {
                    // Entries must be CDefender for the as-cast to give a usable object.
                    if (type == 1 && (list[j] as CDefender).BuffAble(attacker) && !_IsContains(list[j]))
                    {
                        m_resultList.Add(list[j]);
                    }

                    if (type == 2 && (list[j] as CDefender).DebuffAble(attacker) && !_IsContains(list[j]))
                    {
                        m_resultList.Add(list[j]);
                    }
                }
            }

            return m_resultList;
        }

        /// <summary>
        /// Scans the results so far by reference, which keeps an entity that is both buffable and
        /// debuffable from appearing twice.
        /// </summary>
        private bool _IsContains(CEntity defender)
        {
            for (int i = 0, max = m_resultList.Count; i < max; ++i)
            {
                if (defender == m_resultList[i])
                {
                    return true;
                }
            }
            return false;
        }
    }
}
