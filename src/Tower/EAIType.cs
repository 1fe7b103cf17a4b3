namespace Tower
{
    /// <summary> AIType </summary>
    public enum EAIType
    {
        /// <summary>
        /// At -1, this makes AutoDefender 0, the default value; later members number on by
        /// position.
        /// </summary>
        AutoHPBack = -1,	//自动回血
        AutoDefender,	    //自动反击
        Move,			//移动
        AttackMove,		//攻击移动
        ChangeDefender,	//反击模式切换
        Mission,		//任务
        HangUp,			//挂机系统
        Gather,			//采集
        CrossMapMove,   // 跨图移动
        FollowEscort,   // 追随镖车
        GangWar,        //行会战AI
        FindTarget,     //寻找敌人目标
        CollectionNear, //靠近采集物
        PlaySerial,       //执行剧情
        AIList,         //AI列表
    }
}
