namespace Tower
{
    /// <summary>
    /// The list a FriendChatData entry is in (FriendChatData.m_type); FriendsWnd and FriendItem
    /// read the same numbers: 0 friends, 1 strangers, 2 blacklist.
    /// </summary>
    public enum FriendType
    {
        FRIEND = 0,
        STRANGER = 1,
        BLACKLIST = 2,
    }
}
