namespace Tower
{
    /// <summary> 实体标记枚举 </summary>
    public enum EMark
    {
        //生命体标识
        Active = 1,//生命体标识
        /// <summary>
        /// Marks 2 to 9 sit between Active and ActiveEnd. No member is 0, so default(EMark) names
        /// no mark.
        /// </summary>
        Attack = 2,//正在攻击
        Move = 3,//正在移动
        Collect = 4,//正在掉落物
        Fly = 5,
        Stop = 6,//实体的状态站立 ,等待
        Dead = 7,//死亡
        Idle = 8,//默认
        Dash = 9,
        ActiveEnd = 10,//生命体标识结束

        /// <summary>
        /// Marks 101 to 106 sit between Driven and DrivenEnd.
        /// </summary>
        Driven = 100,//已驱动
        BeAttack = 101,//被攻击
        Negative = 102,//负面状态
        Coma = 103,//濒死
        ChangeAction = 104, //改变动作,控制实体播放哪个动作(PlayAnimLayer控制)
        Selectable = 105,//可选取的
        Transfor = 106,// in 传送中(不可打断)
        DrivenEnd = 107,//已驱动结束
    }
}
