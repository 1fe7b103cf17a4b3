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
        /// CAIMove: 1 finds a path to targetPos, 2 and 3 start an input move (stick or keys).
        /// </summary>
        public enum EMoveType
        {
            ToPosition = 1,     //寻路到目标点
            Click = 1,          //点击地面
            IdleType = 1,       //寻路到目标点, 结束后待机
            Input = 2,          //方向输入
            FreeKeyBoard = 3,   //摇杆/键盘
        }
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
