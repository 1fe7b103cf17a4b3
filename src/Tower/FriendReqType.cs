namespace Tower
{
    /// <summary>
    /// What Lua asks of EntityToLuaTools.ReqFriendService; bound by Tower_FriendReqTypeWrap, whose
    /// member order this keeps.
    /// </summary>
    public enum FriendReqType
    {
        RomveBlacklist,     //移出黑名单
        AddBlacklist,       //加入黑名单
        AddFriend,          //添加好友
        RemoveFriend,       //删除好友
        RemoveStranger,     //删除陌生人
        PrivateChat,        //私聊
    }
}
