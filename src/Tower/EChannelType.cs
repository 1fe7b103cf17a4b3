namespace Tower
{
    /// <summary>
    /// Chat channel. The value is the channel number carried by KChatData.channel and by the
    /// CChatPublic.CHAT_TYPE_* constants, and the offset from language row 114006 that
    /// ChatWnd/MainCityChatWnd.GetChannel show as the channel name (0..6). t_global 10379
    /// ("channel+ms;...") keys the send cooldowns by these numbers.
    /// </summary>
    public enum EChannelType
    {
        All = 0,                //综合 (sent on World)
        World = 1,              //世界
        System = 2,             //系统
        Team = 3,               //队伍
        Trumpet = 4,            //喇叭 (CHAT_TYPE_MAX)
        PrivateChat = 5,        //私聊
        Party = 6,              //帮派 (CHAT_TYPE_GUILD)
        Scene = 7,              //场景
        Mail = 8,               //邮件
        ExpressionAction = 9,   //表情动作 (shares the scene room; CHAT_TYPE_SCENE_BUBBLE)
        Anchor = 10,            //主播 (ChatService.ReqEnterRoom joins room type 10)
        Max = 11,
    }
}
