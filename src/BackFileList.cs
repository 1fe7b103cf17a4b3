/*
 * Downloads the background file list once startup has finished, and then downloads the files it
 * names while the game runs. The inherited retry over mirror urls decides when a download has
 * finished; only then is the list parsed and the stored callback run. BeginBackDownLoad only logs
 * the outcome, either success or a warning.
 */
using System;

/// <summary>
/// 后台资源：启动结束时取清单（CheckUpdate(BeginBackDownLoad)），进游戏后在后台下载清单里的文件。
/// 这时启动的Lua已经关了，失败只记日志，下次启动再下。
/// </summary>
public class BackFileList : FileListDownloader
{
    private static BackFileList instance;

    public BackFileList() { }
    /// <summary>
    /// Created on first access; there is only the one instance that callers share.
    /// </summary>
    public static BackFileList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new BackFileList();
            }
            return instance;
        }
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // Not Loaded means the base class has already started the next url, so this result must
        // not be parsed.
        if (!Loaded)
        {
            return;
        }
        // The callback runs only when readList accepts the data, which includes the case where
        // every url failed and data is null.
        if (readList(data) && mCallback != null)
        {
            mCallback();
        }
    }

    public void BeginBackDownLoad()
    {
        downloadFiles(() =>
        {
            Debuger.Log("后台资源下载完毕", mVersion);
        }, (writeError) =>
        {
            Debuger.Wrn("后台资源没有下载完，下次启动再下", mVersion);
        });
    }
}
