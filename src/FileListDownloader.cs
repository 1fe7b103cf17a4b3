using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;

/// <summary>
/// 资源清单（强更 ForceFileList、后台 BackFileList 共用）：清单是 {"AB内路径": {"md5": "...", "size": 字节数}}，
/// 从 SetUrlList 的地址取；持久化目录里没有、或者md5不同的文件从 SetDownloadUrl 的地址（格式串，{0}=版本）+ 文件名下载，
/// 一个地址失败换下一个，md5对上才写进持久化目录（PathUtil.GetABOutPath）。
/// </summary>
public abstract class FileListDownloader : BaseDownloader
{
    protected List<string> downloadUrlList = new List<string>();
    // 清单里持久化目录还没有（或md5不同）的文件
    protected List<string> toDownload = new List<string>();
    private Dictionary<string, string> md5Map = new Dictionary<string, string>();
    // toDownload 的总字节数
    protected int totalSize = 0;
    private int loadedSize = 0;

    private int fileIdx;
    /// <summary>
    /// Index into downloadUrlList for the current file. It is reset to 0 for each new file and on
    /// every downloadFiles call.
    /// </summary>
    private int fileUrlIdx;
    private Action filesDone;
    private Action<bool> filesFailed;

    public void SetDownloadUrl(List<string> list)
    {
        // The list is copied, so later changes to the caller's list do not affect downloads. A
        // null list gives an empty one, and then every file fails at once.
        downloadUrlList = list != null ? new List<string>(list) : new List<string>();
    }

    public override void Download()
    {
        // The manifest request passes the current tick count where file requests pass mVersion.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate,
            System.DateTime.Now.Ticks.ToString(),
            false, 10000);
    }

    /// <summary>
    /// 清单下载完（或全部地址失败，此时返回 false）后算出 toDownload
    /// </summary>
    protected bool readList(byte[] data)
    {
        toDownload.Clear();
        md5Map.Clear();
        totalSize = 0;
        loadedSize = 0;
        if (data == null)
        {
            return false;
        }
        JSONClass json = null;
        try
        {
            // A valid JSON value that is not an object becomes null through the 'as' cast and is
            // rejected the same way as a parse failure.
            json = JSON.Parse(System.Text.Encoding.UTF8.GetString(data)) as JSONClass;
        }
        catch (Exception ex)
        {
            Debuger.Err(GetType().Name, "清单解析出错", ex.Message);
        }
        if (json == null)
        {
            return false;
        }
        foreach (KeyValuePair<string, JSONNode> item in json)
        {
            string md5 = item.Value["md5"].Value;
            string localPath = PathUtil.GetABOutPath(item.Key);
            // The check is exact string equality with the lowercase hex from getMd5. The manifest
            // must use the same form for a local file to count as current.
            if (File.Exists(localPath) && getMd5(File.ReadAllBytes(localPath)) == md5)
            {
                Debuger.Log(GetType().Name, "已是最新", item.Key);
                continue;
            }
            toDownload.Add(item.Key);
            md5Map[item.Key] = md5;
            // totalSize sums the sizes from the manifest, not the actual bytes. For example,
            // entries of 1000 and 2500 bytes where only the second is stale give 2500.
            totalSize += item.Value["size"].AsInt;
        }
        Debuger.Log(GetType().Name, "清单", mVersion, "要下载", toDownload.Count, "个文件", totalSize, "字节");
        return true;
    }

    /// <summary>
    /// 一个一个下载 toDownload，全部写好后 done；某个文件所有地址都失败时 failed(false)，写文件出错时 failed(true)。
    /// 失败后再调用会从失败的文件接着下。
    /// </summary>
    protected void downloadFiles(Action done, Action<bool> failed)
    {
        filesDone = done;
        filesFailed = failed;
        fileUrlIdx = 0;
        downloadNext();
    }

    private void downloadNext()
    {
        // An empty list counts as success, so done also runs when nothing needed downloading.
        if (toDownload.Count == 0)
        {
            if (filesDone != null)
            {
                filesDone();
            }
            return;
        }
        if (fileUrlIdx >= downloadUrlList.Count)
        {
            Debuger.Err(GetType().Name, "所有地址都下载失败", toDownload[0]);
            if (filesFailed != null)
            {
                filesFailed(false);
            }
            return;
        }
        // For example, the template "cdn/{0}/" with mVersion "1.2" and the name "ui/a.ab" gives
        // "cdn/1.2/ui/a.ab".
        string url = string.Format(downloadUrlList[fileUrlIdx], mVersion) + toDownload[0];
        WWWLoader.Singleton.Download(url, onFileCmp, null, mVersion, false, 0);
    }

    private void onFileCmp(string path, byte[] data)
    {
        string name = toDownload[0];
        // A missing body and a checksum mismatch are treated alike: the same file is tried again
        // at the next URL.
        if (data == null || getMd5(data) != md5Map[name])
        {
            Debuger.Wrn(GetType().Name, "下载失败或md5不对，换下一个地址", path);
            ++fileUrlIdx;
            downloadNext();
            return;
        }
        try
        {
            string writePath = PathUtil.GetABOutPath(name);
            Directory.CreateDirectory(Path.GetDirectoryName(writePath));
            File.WriteAllBytes(writePath, data);
        }
        catch (Exception ex)
        {
            Debuger.Err("写文件出错", GetType().Name, path, ex.Message);
            if (filesFailed != null)
            {
                filesFailed(true);
            }
            return;
        }
        Debuger.Log(GetType().Name, "下载", path, "->", PathUtil.GetABOutPath(name));
        // The head entry is removed only after a successful write, which is what lets a later
        // downloadFiles call resume at the failed file.
        toDownload.RemoveAt(0);
        loadedSize += data.Length;
        onFileLoaded(loadedSize, totalSize);
        fileUrlIdx = 0;
        downloadNext();
    }

    /// <summary>
    /// Empty by default; the subclass override receives running bytes written and the manifest
    /// total.
    /// </summary>
    protected virtual void onFileLoaded(int loaded, int total)
    {
    }

    private static string getMd5(byte[] data)
    {
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            // Produces 32 lowercase hex digits, with the dashes that BitConverter inserts removed.
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
        }
    }
}
