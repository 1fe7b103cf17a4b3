namespace Tower
{
    /// <summary> FriendData.onlineState; 0 is offline (FriendItem, ApplyListItem) </summary>
    public enum EOnlineState
    {
        EOnline = 1,
    }
}
