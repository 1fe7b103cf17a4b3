/*
 * CTargetSelectorManager is a lazily created singleton that maps selector type codes to selector
 * instances. SelectTarget runs a chain written as "type+args;type+args". Each stage receives the
 * previous stage's result as its input list, and the chain stops at an empty type or at a later
 * stage that returns nothing.
 */
namespace Tower
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 目标选择器管理
    /// </summary>
    public class CTargetSelectorManager : IClassCache
    {
        /// <summary>
        /// 选择器类型
        /// </summary>
        public enum ESelectorType
        {
            /// <summary>
            /// 阵营
            /// </summary>
            FACTION = 1,
            /// <summary>
            /// 类型
            /// </summary>
            TYPE = 2,
            /// <summary>
            /// 血量
            /// </summary>
            BLOOD = 3,
            /// <summary>
            /// 距离
            /// </summary>
            DISTANCE = 4,
            /// <summary>
            /// 范围
            /// </summary>
            RANGE = 5,
            /// <summary>
            /// 单个.自己或者目标
            /// </summary>
            SINGLE = 6,
        }

        /// <summary>
        /// Created through the class cache on first use; FakeCtr then fills the selector map.
        /// </summary>
        private static CTargetSelectorManager m_instance;
        private Dictionary<int, CTargetSelector> m_selectorMap = new Dictionary<int, CTargetSelector>();

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Clearing first matters because Dictionary.Add throws on a duplicate key if the
            // cached object is constructed again.
            m_selectorMap.Clear();
            _RegisterSelector();
        }

        public List<CEntity> SelectTarget(CAttacker attacker, string parame, CEntity target)
        {
            List<CEntity> _curResult = new List<CEntity>();

            if (attacker == null)
            {
                Debuger.Err("SelectTarget中attacker参数为空");
                return _curResult;
            }
            if (parame == string.Empty)
            {
                Debuger.Err("SelectTarget中parame参数为空");
                return _curResult;
            }

            //阵营+距离;阵营+距离
            string[] parames = parame.Split(new char[] { ';' });
            if (parames == null)
            {
                Debuger.Err("SelectTarget中parame参数分解失败");
                return _curResult;
            }

            for (int i = 0; i < parames.Length; ++i)
            {
                string[] _selectors = parames[i].Split(new char[] { '+' });
                if (_selectors[0] == string.Empty)
                {
                    Debuger.Err("筛选器类型分析失败：", _selectors[0]);
                    break;
                }
                int _type = int.Parse(_selectors[0]);
                CTargetSelector _selector = m_selectorMap[_type] as CTargetSelector;
                if (_selector != null)
                {
                    List<string> _allParame = new List<string>(_selectors);
                    if (_allParame.Count > 0)
                    {
                        // The type code is dropped so the selector sees only its own arguments,
                        // starting at index 0.
                        _allParame.RemoveAt(0);
                    }
                    // The stage input is the previous result. fixPos is the world origin and
                    // fixDirection is +x, so a range stage with center code 3 is centered at the
                    // origin.
                    _curResult = _selector.SelectTarget(attacker, _curResult, _allParame, target, Vector3.zero, Vector3.right);
                }
                else
                {
                    Debuger.Err("类型筛选器未注册");
                    break;
                }
                // An empty result after the first stage ends the chain, while an empty first stage
                // still lets the next stage run.
                if (i != 0 && (_curResult == null || _curResult.Count == 0))
                {
                    Debuger.Err(string.Format("选择器配置错误,第{0}轮,筛选后列表为空,筛选参数:{1} ", i, parame));
                    break;
                }
            }

            if (_curResult == null)
            {
                return new List<CEntity>();
            }
            return _curResult;
        }

        public static CTargetSelectorManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CTargetSelectorManager>(null);
            }
            return m_instance;
        }

        private void _RegisterSelector()
        {
            m_selectorMap.Add((int)ESelectorType.FACTION, new CFactionTargetSelector());
            m_selectorMap.Add((int)ESelectorType.BLOOD, new BloodTargetSelector());
            m_selectorMap.Add((int)ESelectorType.DISTANCE, new DistanceTargetSelector());
            m_selectorMap.Add((int)ESelectorType.RANGE, new CRangeTargetSelector());
            m_selectorMap.Add((int)ESelectorType.SINGLE, new CSingleTargetSelector());
            // Type code 2 is registered with a CFactionTargetSelector instance.
            m_selectorMap.Add((int)ESelectorType.TYPE, new CFactionTargetSelector()); //添加类型选择器
        }
    }
}
