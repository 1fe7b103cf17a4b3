/*
 * Builds the effective startup settings by reading the bundled JSON from StreamingAssets and then
 * overlaying the saved copy from the persistent directory. Init must run before the properties are
 * used. SaveToLocal writes the current values back, and read turns a missing or unparsable file
 * into null so both sources are handled alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// 本地配置 localconfig.json。包内一份（StreamingAssets）：安装包版本、包内强更资源版本、版本配置地址；
/// SaveToLocal 在持久化目录写一份：写它的安装包版本、已下载的强更资源版本、最新的版本配置地址，Init 时盖在包内那份上。
/// 持久化那份是别的安装包版本写的（装了新包），下载的资源就是旧包的：NeedUnloadBuildInRes 为 true，
/// 强更资源版本回到包内的。
/// </summary>
public class LocalConfig
{
    private const string FILE_NAME = "localconfig.json";

    private static LocalConfig instance;

    public static LocalConfig Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalConfig();
            }
            return instance;
        }
    }

    public string AppVersion { get; private set; }
    // 包内强更资源的版本
    public string LocalForceResVersion { get; private set; }
    // 正在用的强更资源版本
    public string ForceResVersion { get; set; }
    public List<string> ConfigUrlList { get; private set; }
    public bool NeedUnloadBuildInRes { get; private set; }

    public void Init()
    {
        JSONNode buildIn = read(Path.Combine(Application.streamingAssetsPath, FILE_NAME));
        if (buildIn == null)
        {
            Debuger.Err("没有包内配置", FILE_NAME);
            // An empty object takes its place so the lookups below still run instead of failing on
            // null.
            buildIn = new JSONClass();
        }
        AppVersion = buildIn["appVersion"].Value;
        LocalForceResVersion = buildIn["forceResVersion"].Value;
        ForceResVersion = LocalForceResVersion;
        ConfigUrlList = VersionConfig.toList(buildIn["configUrlList"]);
        NeedUnloadBuildInRes = false;

        JSONNode saved = read(Path.Combine(Application.persistentDataPath, FILE_NAME));
        if (saved != null)
        {
            // A saved file written by another app version discards its resource version. For
            // example, a saved "1.0" against a bundled "1.1" sets NeedUnloadBuildInRes and keeps
            // the bundled ForceResVersion.
            if (saved["appVersion"].Value != AppVersion)
            {
                NeedUnloadBuildInRes = true;
            }
            else if (!string.IsNullOrEmpty(saved["forceResVersion"].Value))
            {
                ForceResVersion = saved["forceResVersion"].Value;
            }
            // Saved URLs are applied even after an app version change. SetUrlList ignores a null
            // or empty list and keeps the bundled URLs in that case.
            SetUrlList(VersionConfig.toList(saved["configUrlList"]));
        }
        Debuger.Log("本地配置 app:", AppVersion, "force res:", ForceResVersion, "config url:", string.Join(" ", ConfigUrlList.ToArray()));
    }

    public void SetUrlList(List<string> list)
    {
        if (list != null && list.Count > 0)
        {
            // The list is copied, so the caller's list cannot change the config afterwards.
            ConfigUrlList = new List<string>(list);
        }
    }

    public void SaveToLocal()
    {
        JSONClass json = new JSONClass();
        // Writing this package's AppVersion means the next Init with the same package keeps the
        // saved ForceResVersion.
        json["appVersion"] = AppVersion;
        json["forceResVersion"] = ForceResVersion;
        JSONArray urls = new JSONArray();
        for (int i = 0; i < ConfigUrlList.Count; i++)
        {
            urls.Add(null, ConfigUrlList[i]);
        }
        json["configUrlList"] = urls;
        // Exceptions from writing the file are not caught here and reach the caller.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, FILE_NAME), json.ToString());
    }

    private static JSONNode read(string path)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        try
        {
            return JSON.Parse(File.ReadAllText(path));
        }
        catch (Exception ex)
        {
            Debuger.Err("配置文件解析出错", path, ex.Message);
            return null;
        }
    }
}
