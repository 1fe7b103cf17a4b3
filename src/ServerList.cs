/*
 * Downloads the server list as plain text through WWWLoader. When the base handler marks the load
 * complete, it stores the UTF-8 text, runs the stored callback and raises OnServerListDownloaded.
 * GetServerListContent returns null until a download with data has finished.
 */
using System.Text;
using LuaInterface;
using Tower;
using UnityEngine;


/// <summary>
/// Declares no members.
/// </summary>
public class ServerListEntry
{

}

public class ServerList : BaseDownloader
{
    private static ServerList instance;
    private string content;


    public ServerList() { }
    public static ServerList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerList();
            }
            return instance;
        }
    }

    public override void Download()
    {
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate,
            System.DateTime.Now.Ticks.ToString(),
            false, int.MaxValue);
    }



    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // A load the base class did not mark complete leaves content unchanged and raises no
        // event.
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

        Global.g_eventDispatcher.DispatchEvent(EEventID.OnServerListDownloaded);

    }

    public string GetServerListContent()
    {
        return content;
    }

}
