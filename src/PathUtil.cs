/*
 * Builds file paths for asset bundles under two roots: the writable persistent folder and the
 * packaged StreamingAssets folder, each with the same subfolder. GetABLoadPath checks the
 * persistent root before the packaged one, so a downloaded file shadows a packaged file of the
 * same name. InitPath or ClearForce creates the persistent folder that downloads are written to.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// AB路径。下载的（强更）AB放在持久化目录 persistentDataPath/bundles，包内的AB在
/// streamingAssetsPath/bundles。读取一个AB时先找持久化目录，再找包内目录。
/// </summary>
public static class PathUtil
{
    public const string AB_FOLDER = "bundles";

    /// <summary>
    /// 建好持久化的AB目录（下载的文件写在这里）
    /// </summary>
    public static void InitPath()
    {
        // CreateDirectory does nothing when the folder already exists, so this is harmless to call
        // on every start.
        Directory.CreateDirectory(GetABOutPath(null));
    }

    /// <summary>
    /// 清掉下载的（强更）AB，之后读取回到包内的AB
    /// </summary>
    public static void ClearForce()
    {
        string root = GetABOutPath(null);
        if (Directory.Exists(root))
        {
            // The recursive delete removes every downloaded bundle and subfolder. The folder is
            // then recreated so that later writes still have a target.
            Directory.Delete(root, true);
        }
        Directory.CreateDirectory(root);
    }

    /// <summary>
    /// 持久化目录中的AB路径；resName为null时返回目录本身
    /// </summary>
    public static string GetABOutPath(string resName)
    {
        string root = GetServerPath(Application.persistentDataPath, AB_FOLDER);
        return resName == null ? root : GetServerPath(root, resName);
    }

    /// <summary>
    /// 包内（StreamingAssets）的AB路径；resName为null时返回目录本身
    /// </summary>
    public static string GetABBuildInPath(string resName)
    {
        string root = GetServerPath(Application.streamingAssetsPath, AB_FOLDER);
        return resName == null ? root : GetServerPath(root, resName);
    }

    /// <summary>
    /// 包内AB给WWW读取的地址
    /// </summary>
    public static string GetWWWABBuildInPath(string resName)
    {
        return "file://" + GetABBuildInPath(resName);
    }

    /// <summary>
    /// 读取AB用的路径：持久化目录里有就用它，否则用包内的（AB名不分大小写）
    /// </summary>
    public static string GetABLoadPath(string resName)
    {
        string path = findAB(GetABOutPath(null), resName);
        if (path == null)
        {
            path = findAB(GetABBuildInPath(null), resName);
        }
        // When neither root has a match, the packaged path built from the name as given is still
        // returned, so callers never receive null here.
        return path != null ? path : GetABBuildInPath(resName);
    }

    private static string findAB(string root, string resName)
    {
        string path = GetServerPath(root, resName);
        if (File.Exists(path) || Directory.Exists(path))
        {
            return path;
        }
        if (!Directory.Exists(root))
        {
            return null;
        }
        foreach (string entry in Directory.GetFileSystemEntries(root))
        {
            // This is the case-insensitive fallback: "ui" finds an entry named "UI" after the
            // exact path was not found.
            if (string.Equals(Path.GetFileName(entry), resName, StringComparison.OrdinalIgnoreCase))
            {
                return entry;
            }
        }
        return null;
    }

    public static string GetServerPath(string root, string fileName)
    {
        // Trailing slashes or backslashes on root are dropped so exactly one '/' joins the parts;
        // for example, "a/bundles/" and "x" give "a/bundles/x".
        return root.TrimEnd('/', '\\') + "/" + fileName;
    }
}
