namespace Tower
{
    /// <summary>
    /// Protocol ids of the chat messages: C2S are sent by the client, S2C come from the server.
    /// Each one is the MsgID.eMsgID of its Message class.
    /// </summary>
    public enum BaseEvent
    {
        C2S_CHAT = (int)Message.ReqChat.MsgID.eMsgID,                 //聊天
        C2S_TOSTRONG = (int)Message.CReqTostrongData.MsgID.eMsgID,    //我要变强
        S2C_CHAT = (int)Message.ResChat.MsgID.eMsgID,                 //聊天结果
        S2C_SETCHATNUM = (int)Message.ResSetChatNum.MsgID.eMsgID,     //世界聊天剩余次数
        S2C_SILENT = (int)Message.ResSilent.MsgID.eMsgID,             //禁言
    }
}
