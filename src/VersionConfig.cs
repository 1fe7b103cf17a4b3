/*
 * Fetches the remote version file, parses it as a JSON object and copies its fields into
 * properties with private setters, then calls the stored callback. Download starts the request
 * through WWWLoader, and onLoadCmp receives the bytes. On a missing, unreadable or non-object
 * reply, onLoadCmp shows the no-network popup, whose retry runs CheckUpdate again with the same
 * callback. Parsed values stay on the singleton until the next successful parse, and the static
 * isInAuditing is recomputed each time.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 远程版本配置（CDN上的 version.json），地址来自本地配置的 ConfigUrlList。给出各个下载器的版本和地址：
/// 安装包、强更资源、后台资源、公告、服务器列表，还有新的配置地址、是否强制更新安装包、登录历史服务器（loginMsg）、
/// 正在审核的安装包版本（本地安装包就是这个版本时 isInAuditing 为 true）。
/// 所有地址都取不到时弹无网络提示：是=重试，否=退出。
/// </summary>
public class VersionConfig : BaseDownloader
{
    /// <summary>
    /// The instance is created on the first read of Singleton and reused afterwards.
    /// </summary>
    private static VersionConfig instance;

    public static bool isInAuditing = false;

    public static VersionConfig Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new VersionConfig();
            }
            return instance;
        }
    }

    public List<string> ConfigUrlList { get; private set; }
    public string AppVersion { get; private set; }
    public List<string> AppUrlList { get; private set; }
    public bool IsForceUpdateAppVersion { get; private set; }
    public string ForceResVersion { get; private set; }
    public List<string> ForceResUrlList { get; private set; }
    public List<string> ForceDownloadUrlList { get; private set; }
    public string BackResVersion { get; private set; }
    public List<string> BackResUrlList { get; private set; }
    public List<string> BackDownloadUrlList { get; private set; }
    public string NoticeVersion { get; private set; }
    public List<string> NoticeUrlList { get; private set; }
    public string ServerListVersion { get; private set; }
    public List<string> ServerListUrlList { get; private set; }
    public string LoginMsgJsonValue { get; private set; }

    public override void Download()
    {
        // The current tick count is passed as version, so every http request carries a fresh ?v=
        // value and skips intermediate caches. With useCache false, the memory cache is never
        // used, and the 10000 ms limit stops the request from waiting forever.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate,
            System.DateTime.Now.Ticks.ToString(),
            false, 10000);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // Nothing is parsed while Loaded is still false after the base handling.
        if (!Loaded)
        {
            return;
        }
        JSONClass json = null;
        if (data != null)
        {
            try
            {
                // The as cast gives null when the text parses to an array or a plain value. That
                // reply then takes the same no-network path as a parse failure.
                json = JSON.Parse(System.Text.Encoding.UTF8.GetString(data)) as JSONClass;
            }
            catch (Exception ex)
            {
                Debuger.Err("版本配置解析出错", path, ex.Message);
            }
        }
        if (json == null)
        {
            Debuger.Log("取不到版本配置，请检查网络连接");
            StartUpLuaBridge.Singleton.ShowNoNetPopup(() =>
            {
                CheckUpdate(mCallback);
            });
            return;
        }

        ConfigUrlList = toList(json["configUrlList"]);
        AppVersion = json["appVersion"].Value;
        AppUrlList = toList(json["appUrlList"]);
        IsForceUpdateAppVersion = json["forceUpdateApp"].AsBool;
        ForceResVersion = json["forceResVersion"].Value;
        ForceResUrlList = toList(json["forceResUrlList"]);
        ForceDownloadUrlList = toList(json["forceDownloadUrlList"]);
        BackResVersion = json["backResVersion"].Value;
        BackResUrlList = toList(json["backResUrlList"]);
        BackDownloadUrlList = toList(json["backDownloadUrlList"]);
        NoticeVersion = json["noticeVersion"].Value;
        NoticeUrlList = toList(json["noticeUrlList"]);
        ServerListVersion = json["serverListVersion"].Value;
        ServerListUrlList = toList(json["serverListUrlList"]);
        // ToString keeps loginMsg as JSON text rather than one value, so a nested object survives
        // for later parsing.
        LoginMsgJsonValue = json["loginMsg"].ToString();
        // This is an exact string comparison: "1.2.0" against "1.2" gives false.
        isInAuditing = json["auditingAppVersion"].Value == LocalConfig.Singleton.AppVersion;

        Debuger.Log("版本配置", path, "app:", AppVersion, "force res:", ForceResVersion, "back res:", BackResVersion, "auditing:", isInAuditing);
        if (mCallback != null)
        {
            mCallback();
        }
    }

    internal static List<string> toList(JSONNode node)
    {
        List<string> list = new List<string>();
        // An empty array gives an empty list. Each entry is taken by its Value string, in array
        // order.
        for (int i = 0; i < node.Count; i++)
        {
            list.Add(node[i].Value);
        }
        return list;
    }
}
