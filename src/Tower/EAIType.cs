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
        // t_role_ai rows that CAIManager reads for the input events; they number on after AIList.
        InputSerialBegin,           //剧情开始
        InputMoveEvent,             //移动
        InputAttackEvent,           //攻击
        InputChangeDefender,        //反击模式切换
        InputGatherEvent,           //采集
        InputGangWarCutFlag,        //行会战砍旗
        InputHangUpEvent,           //挂机
        InputMissionEvent,          //任务
        InputCrossMapMoveEvent,     //跨图移动
        InputMiniMapTransfor,       //小地图传送
        InputBeginGuide,            //开始引导
    }
}
