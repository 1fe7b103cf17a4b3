/*
 * Picks targets from a candidate list by health, reading HP and CURRENT_HP through
 * CAttacker.GetPropertyWithType. SelectTarget parses the first parameter as a mode and dispatches
 * to a helper. The helpers select the lowest or highest current HP, the lowest or highest HP
 * ratio, or all entities above or below a fixed percentage. Every path fills and returns the
 * inherited m_resultList, which is cleared at the start of each call, so a caller keeping the
 * result must copy it before the next selection.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 血量目标选择器
    /// </summary>
    public class BloodTargetSelector : CTargetSelector
    {
        public BloodTargetSelector()
        {

        }

        /// <summary>
        /// 根据血量选择目标，如果为最高/最低，那么检索list中的所有目标
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="list"></param>
        /// <param name="parame">
        /// 参数1:
        /// 1.最小生命值百分比
        /// 2.最小生命值血量
        /// 3.最大生命值百分比
        /// 4.最大生命值血量
        /// 5.生命值大于0~100%
        /// 6.生命值小于0~100%</param>
        /// <param name="target"></param>
        /// <param name="fixPos"></param>
        /// <param name="fixDirection"></param>
        /// <returns></returns>
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();
            // list and parame must be non-null, since their Count is read even on this error path;
            // an empty list or parameter list yields an empty result.
            if (attacker == null || list.Count == 0 || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }
            else
            {
                int type = int.Parse(parame[0]);
                switch (type)
                {
                    case 1: //比例最小
                        return _SelectByRate(list, true);
                    case 2: //血量最小
                        return _SelectByValue(list, true);
                    case 3: //比例最大
                        return _SelectByRate(list, false);
                    case 4: //血量最大
                        return _SelectByValue(list, false);
                    case 5: //大于多少百分比
                        // Modes 5 and 6 need a second parameter holding the percentage; a null
                        // entry breaks out and returns the empty list.
                        if (parame[1] != null)
                        {
                            // Mode 5 passes isLower false, so it keeps entities whose ratio is
                            // strictly above the percentage.
                            return _SelectByFixRate(list, false, int.Parse(parame[1]));
                        }
                        break;
                    case 6: //小于多少百分比
                        if (parame[1] != null)
                        {
                            return _SelectByFixRate(list, true, int.Parse(parame[1]));
                        }
                        break;
                    default:
                        Debuger.Err("SelectTarget中参数ID为空", type);
                        break;
                }
            }
            return m_resultList;
        }

        /// <summary>
        /// Works in two passes. The first finds the extreme non-zero CURRENT_HP, and the second
        /// collects every entity whose CURRENT_HP equals it, so ties are all returned. Example with
        /// lowest and HPs 30, 0, 10, 10: the zero is skipped, value ends at 10, and both entities
        /// at 10 are selected.
        /// </summary>
        private List<CEntity> _SelectByValue(List<CEntity> list, bool isLowest)
        {
            float value = 0;
            if (isLowest)
            {
                value = int.MaxValue;
            }
            else
            {
                value = 0;
            }

            float hp = 0;
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                hp = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (hp == 0)
                {
                    continue;
                }
                if ((value > hp && isLowest == true) || (value < hp && isLowest == false))
                {
                    value = hp;
                }
            }

            //找出相同的结果
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                hp = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (value == hp)
                {
                    m_resultList.Add(list[i]);
                }
            }
            return m_resultList;
        }

        /// <summary>
        /// Collects every entity whose CURRENT_HP / HP ratio lies strictly below (isLower) or
        /// strictly above the given percentage, so a ratio exactly equal is excluded. Example:
        /// fixRate 50 gives percent 0.5, and an entity at 40 of 100 HP (ratio 0.4) is kept when
        /// isLower is true.
        /// </summary>
        private List<CEntity> _SelectByFixRate(List<CEntity> list, bool isLower, int fixRate)
        {
            // Percentages outside 0 to 100 return the empty list without inspecting any entity.
            if (fixRate < 0 || fixRate > 100)
            {
                return m_resultList;
            }

            float percent = fixRate / 100.0f;

            float hpMax = 0;
            float hpCurrent = 0;
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                hpMax = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.HP);
                hpCurrent = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                // Entities with no max HP, no current HP, or current HP above max are skipped; the
                // first check also keeps the division below from dividing by zero.
                if (hpMax == 0 || hpCurrent == 0 || hpCurrent > hpMax)
                {
                    continue;
                }
                float rate = hpCurrent / hpMax;
                if ((rate < percent && isLower == true) || (rate > percent && isLower == false))
                {
                    m_resultList.Add(list[i]);
                }
            }
            return m_resultList;
        }

        /// <summary>
        /// Uses the same two-pass pattern as _SelectByValue, but on the ratio CURRENT_HP / HP.
        /// Starting at 1 for lowest means that if every candidate is at full health, no ratio beats
        /// 1 and the second pass returns all of them.
        /// </summary>
        private List<CEntity> _SelectByRate(List<CEntity> list, bool isLowest)
        {
            float rate = 0;
            if (isLowest)
            {
                rate = 1;
            }
            else
            {
                rate = 0;
            }

            float hpMax = 0;
            float hpCurrent = 0;
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                hpMax = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.HP);
                hpCurrent = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (hpMax == 0 || hpCurrent == 0 || hpCurrent > hpMax)
                {
                    continue;
                }
                float tmpRate = hpCurrent / hpMax;
                if ((rate > tmpRate && isLowest == true) || (rate < tmpRate && isLowest == false))
                {
                    rate = tmpRate;
                }
            }

            //找出相同的结果
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                hpMax = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.HP);
                hpCurrent = (list[i] as CAttacker).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                float tmpRate = hpCurrent / hpMax;
                if (rate == tmpRate)
                {
                    m_resultList.Add(list[i]);
                }
            }
            return m_resultList;
        }
    }
}
