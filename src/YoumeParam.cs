using Tower;

/// <summary>
/// Payload of the YoumeOnEvent, YoumeOnMemberChange and YoumeOnRequestRestApi events: the
/// comma-separated string the voice SDK hands to its callback object.
/// </summary>
public class YoumeParam : IParam
{
    public string m_youmeMsgParam = string.Empty;
}
