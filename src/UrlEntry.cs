/// <summary>
/// Pairs a URL string with an integer field named random.
/// </summary>
public class UrlEntry
{
    public string url;
    public int random;
}
