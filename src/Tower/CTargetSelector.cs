/*
 * Base class for target selectors. Each subclass refills its own m_resultList and returns that
 * same list, so a result stays valid only until the same selector is called again.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class CTargetSelector : IClassCache
    {
        protected List<CEntity> m_resultList = new List<CEntity>();
        /// <summary>
        /// 选择目标
        /// </summary>
        /// <param name="attacker">攻击者</param>
        /// <param name="parame">筛选参数</param>
        /// <returns></returns>
        public abstract List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection);
    }
}
