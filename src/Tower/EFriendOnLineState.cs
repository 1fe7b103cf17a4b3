namespace Tower
{
    /// <summary> FriendData.onlineState as the server sends it </summary>
    public enum EFriendOnLineState
    {
        OP_FRIEND_OFF = 0,  //离线
        OP_FRIEND_ON = 1,   //在线
    }
}
