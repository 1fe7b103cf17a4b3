namespace Tower
{
    /// <summary>
    /// Chat, team and collection message ids: the MsgID.eMsgID of the message each one sends or
    /// reads. MSG_RES_COLLECTION is read as raw binary and has no message class; it takes the slot
    /// before ResStopCollection.
    /// </summary>
    public enum MessageDefine
    {
        MSG_REQ_SEND_DATA = (int)Message.ReqSendData.MsgID.eMsgID,                   //发送聊天数据
        MSG_REQ_PULLIN_BLACKLIST = (int)Message.ReqPullinBlacklist.MsgID.eMsgID,     //拉黑
        MSG_REQ_PUSHOUT_BLACKLIST = (int)Message.ReqPushoutBlacklist.MsgID.eMsgID,   //解除拉黑
        MSG_REQ_USE_TRUMPET = (int)Message.ReqUseTrumpet.MsgID.eMsgID,               //使用喇叭
        MSG_REQ_INVITE_TEAM = (int)Message.ReqInviteTeam.MsgID.eMsgID,               //邀请组队
        MSG_REQ_INJECT_TEAM = (int)Message.ReqInjectTeam.MsgID.eMsgID,               //申请入队
        MSG_REQ_STARTCOLLECTION = (int)Message.ReqStartCollection.MsgID.eMsgID,      //开始采集
        MSG_RES_COLLECTION = 1161101,                                                //采集
        MSG_RES_STOP_COLLECTION = (int)Message.ResStopCollection.MsgID.eMsgID,       //停止采集
    }

    /// <summary>
    /// Ids that worker threads post through MessageHandle.AddMsg; GameManagerInCS dispatches them
    /// as the EEventID of the same value.
    /// </summary>
    public static class MsgDefineEnum
    {
        public const int MapSeekPathFinish = (int)EEventID.ASYNC_ASTAR_RESULT;
        public const int MapChangeObstacleFinish = (int)EEventID.ASYNC_CHANGE_OBSTRACLE;
    }
}
