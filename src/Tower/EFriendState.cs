namespace Tower
{
    /// <summary>
    /// Row kind of a FriendItem (its m_type): rows of this kind show no online state and cannot
    /// be selected for chat.
    /// </summary>
    public enum EFriendState
    {
        Request = 2,
    }
}
