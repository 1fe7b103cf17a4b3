/// <summary>
/// JSON body of the voice SDK's "query_anchor_info" REST request; the field name is the JSON key.
/// </summary>
[System.Serializable]
public class YoumeRequestAnchorInfo
{
    public string UserID = string.Empty;
}
