/*
 * Downloads one file from a list of mirror urls and moves to the next untried url after each
 * failure. Reset sets the version and clears the state, SetUrlList gives the urls, and CheckUpdate
 * starts a round that a subclass's Download carries out with getDownloadUrl. Each result comes
 * back through onLoadCmp, which either retries or sets Loaded.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 从一组镜像地址下载一个文件（版本配置、清单、公告、服务器列表、安装包）。Reset 给出版本，SetUrlList 给出地址；
/// 地址是格式串，getDownloadUrl 用 {0} 填版本。一个地址下载失败就换下一个没试过的（triedUrlIdxList 记着试过的），
/// 成功或者全部试过之后 Loaded 为 true，子类在 onLoadCmp 里先调 base.onLoadCmp 再看 Loaded，此时 data 为 null 表示全部失败。
/// </summary>
public abstract class BaseDownloader
{
    protected string mVersion;
    protected Action mCallback;
    protected List<string> urlList = new List<string>();
    /// <summary>
    /// Indexes into urlList already tried in this round; its size compared with urlList.Count
    /// decides whether another retry is left.
    /// </summary>
    protected List<int> triedUrlIdxList = new List<int>();

    public bool Loaded { get; protected set; }

    public void Reset(string version)
    {
        mVersion = version;
        Loaded = false;
        triedUrlIdxList.Clear();
    }

    public void SetUrlList(List<string> list)
    {
        // Copies the list, so later changes to the caller's list do not affect the urls tried;
        // null gives an empty list.
        urlList = list != null ? new List<string>(list) : new List<string>();
    }

    public virtual void CheckUpdate(Action callback, bool useCache = true)
    {
        triedUrlIdxList.Clear();
        mCallback = callback;
        Loaded = false;
        Download();
    }

    public abstract void Download();

    protected virtual void onLoadCmp(string path, byte[] data)
    {
        // With three urls: a first failure leaves 1 < 3 tried and starts another Download, and
        // after the third failure 3 < 3 is false, so Loaded becomes true with data null. With no
        // urls at all, one failure ends the round at once.
        if (data == null && triedUrlIdxList.Count < urlList.Count)
        {
            Debuger.Wrn(GetType().Name, "下载失败，换下一个地址", path);
            Loaded = false;
            Download();
            return;
        }
        Loaded = true;
        if (data == null)
        {
            Debuger.Err(GetType().Name, "所有地址都下载失败", urlList.Count);
        }
        else
        {
            Debuger.Log(GetType().Name, "下载完成", path, data.Length);
        }
    }

    // 清单、公告都很小，不显示进度
    protected void onLoadUpdate(string path, float progress)
    {
    }

    /// <summary>
    /// 下一个没试过的地址，记进 triedUrlIdxList；都试过了返回 null
    /// </summary>
    protected string getOrgUrl()
    {
        for (int i = 0; i < urlList.Count; i++)
        {
            if (!triedUrlIdxList.Contains(i))
            {
                triedUrlIdxList.Add(i);
                return urlList[i];
            }
        }
        return null;
    }

    protected virtual string getDownloadUrl()
    {
        string url = getOrgUrl();
        // The url is a format string, so "…/{0}/list" with version v becomes "…/v/list"; null
        // means every url has been tried.
        return url == null ? null : string.Format(url, mVersion);
    }
}
