using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Ai移动参数
    /// </summary>
    public class CAIMoveParam : CNewAIParam
    {
        /// <summary>
        /// Given values of CAIMove.EMoveType.
        /// </summary>
        public int moveType;
        public Vector3 targetPos;
        public bool showTranfor;
        public bool doOffset;       //是否随机偏移
        /// <summary>
        /// When true, the character keeps walking forward a little at the end.
        /// </summary>
        public bool stopMoveWhenEnd;//结束时是否往前走走
    }
}
