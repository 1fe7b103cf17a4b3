/*
 * Runs the mandatory resource update on top of FileListDownloader. It fetches the manifest only
 * when the remote version is newer than the local one, and it calls the stored callback only after
 * every listed file is written. No failure ends the flow on its own: each popup's retry action
 * restarts either the manifest check or the file download.
 */
using System;

/// <summary>
/// 强更资源：远程版本比本地的新时取清单，把清单里的文件下完才回调（进入游戏前必须有）。
/// 有文件要下时先弹下载提示（带要下的大小）：是=下载，否=退出。
/// 取不到清单或文件时弹无网络提示，写文件出错弹写文件提示：是=重试，否=退出。
/// </summary>
public class ForceFileList : FileListDownloader
{
    private static ForceFileList instance;

    public ForceFileList() { }
    public static ForceFileList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ForceFileList();
            }
            return instance;
        }
    }

    public void CheckUpdate(string localVersion, Action callback)
    {
        // The manifest is checked only when mVersion compares greater than localVersion. An equal
        // or older remote version calls back at once.
        if (VersionCompare.CompareVersion(mVersion, localVersion) > 0)
        {
            Debuger.Log("强更资源 包内版本", localVersion, "远程版本", mVersion, "，检查清单");
            CheckUpdate(callback);
        }
        else
        {
            Debuger.Log("强更资源没有更新", localVersion);
            if (callback != null)
            {
                callback();
            }
        }
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // Nothing is read until the base class reports the manifest as Loaded.
        if (!Loaded)
        {
            return;
        }
        if (readList(data))
        {
            if (toDownload.Count == 0)
            {
                // With nothing to download, this still goes through download, so the completion
                // callback runs by the same path.
                download();
            }
            else
            {
                // 是=下载，否=退出（没有传否的回调）
                StartUpLuaBridge.Singleton.ShowDownloadPopup("资源更新", "发现新的资源，是否下载？", totalSize, download);
            }
        }
        else
        {
            StartUpLuaBridge.Singleton.ShowNoNetPopup(() =>
            {
                // Retrying repeats the whole manifest check with the same callback.
                CheckUpdate(mCallback);
            });
        }
    }

    private void download()
    {
        downloadFiles(() =>
        {
            Debuger.Log("强更资源下载完毕", mVersion);
            if (mCallback != null)
            {
                mCallback();
            }
        }, (writeError) =>
        {
            if (writeError)
            {
                StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(download);
            }
            else
            {
                StartUpLuaBridge.Singleton.ShowNoNetPopup(download);
            }
        });
    }

    protected override void onFileLoaded(int loaded, int total)
    {
        // Converts bytes to kilobytes, so 2048 of 4096 bytes shows as 2 of 4.
        StartUpLuaBridge.Singleton.ShowProgress(loaded / 1024f, total / 1024f);
    }
}
