/*
 * Returns the attacker and/or the target, one entry for each code in parame, in order. Code 1 adds
 * the attacker and code 2 adds the target, so "1","1" adds the attacker twice. Unknown codes and a
 * missing target are logged and skipped without stopping the loop.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 选择器----本身与攻击目标 
    /// </summary>
    public class CSingleTargetSelector : CTargetSelector
    {
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();

            // An attacker and at least one code are required; otherwise the result is empty.
            if (attacker == null || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }
            for (int i = 0; i < parame.Count; ++i)
            {
                int _type = int.Parse(parame[i]);
                switch (_type)
                {
                    case 1:
                        if (attacker == null)
                        {
                            Debuger.Err("攻击者为空");
                            continue;
                        }
                        m_resultList.Add(attacker);
                        break;
                    case 2:
                        if (target == null)
                        {
                            Debuger.Err("攻击目标为空");
                            // continue skips only this code; the remaining codes are still
                            // processed.
                            continue;
                        }
                        m_resultList.Add(target);
                        break;
                    default:
                        Debuger.Err("参数错误，未找到相应类型");
                        break;
                }
            }

            return m_resultList;
        }
    }
}
