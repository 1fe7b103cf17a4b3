/*
 * Keeps entities from the incoming list that match each type code in parame. Only code 1 selects
 * anything, and it selects CPlayer instances. Each non-matching pair of code and entity is logged.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 选择器----类型
    /// </summary>
    public class CTypeTargetSelector : CTargetSelector
    {
        /// <summary>
        /// 选择目标
        /// </summary>
        /// <param name="attacker">攻击者</param>
        /// <param name="parame">筛选参数</param>
        /// <returns></returns>
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();

            // A non-empty input list is required, so this selector cannot be the first stage of a
            // chain.
            if (attacker == null || list.Count == 0 || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }
            for (int j = 0; j < parame.Count; ++j)
            {
                int _type = int.Parse(parame[j]);
                // The whole list is scanned once per code, so a repeated code "1" adds each player
                // again.
                for (int i = 0; i < list.Count; ++i)
                {
                    if (_type == 1 && list[i] is CPlayer)
                    {
                        m_resultList.Add(list[i]);
                    }
                    else
                    {
                        Debuger.Err("SelectTarget中参数ID或实体对象为空");
                    }
                }
            }
            return m_resultList;
        }
    }
}
