/*
 * Fetches a notice text through WWWLoader and decodes it as UTF-8 once the base class marks it
 * loaded. It then runs the stored callback and raises OnNoticeDownloaded, so listeners can read
 * the text through GetNoticeContent.
 */
using System.Text;
using Tower;

public class Notice : BaseDownloader
{
    private static Notice instance;

    public Notice() { }
    public static Notice Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new Notice();
            }
            return instance;
        }
    }

    public override void Download()
    {
        // A fresh tick string is passed on each call, so no two requests share that argument.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate,
            System.DateTime.Now.Ticks.ToString(),
            false, int.MaxValue);
    }

    public string content { get; private set; }
    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // If the base handler did not mark the download loaded, content keeps its previous value
        // and no event fires.
        if (!Loaded)
        {
            return;
        }
        if (data != null)
        {
            content = System.Text.Encoding.UTF8.GetString(data);

        }
        if (mCallback != null)
        {
            mCallback();
        }

        Global.g_eventDispatcher.DispatchEvent(EEventID.OnNoticeDownloaded);

    }

    public string GetNoticeContent()
    {
        return content;
    }

}
