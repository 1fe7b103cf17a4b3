/*
 * Carries gang-war AI inputs: a target point, flag state, clone id and flag owner.
 */
using UnityEngine;
namespace Tower
{
    public class CGangWarParam : CNewAIParam
    {
        //目标点
        public Vector3 targetPos;
        //帮旗状态
        public int state;
        public int cloneId;
        public int flagOwner;
    }
}
