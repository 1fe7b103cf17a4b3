/// <summary>
/// JSON body of the voice SDK's "query_talk_channel_user_count" REST request; the field names are
/// the JSON keys.
/// </summary>
[System.Serializable]
public class YoumeRequestChannelUserCount
{
    public int AreaID;
    public string ChannelID = string.Empty;
}
