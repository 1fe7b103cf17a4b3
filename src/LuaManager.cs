/*
 * Supplies Lua source bytes to the LuaFileUtils loader by file name. Each name resolves to a
 * TextAsset loaded through ResManager, and its bytes are cached by asset name. Clear returns every
 * cached asset to ResManager and empties the cache, so later reads load again.
 */
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

public class LuaManager : LuaFileUtils
{
    private static LuaManager instance;

    public static LuaManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new LuaManager();
            }
            return instance;
        }

    }

    Dictionary<string, byte[]> byteMap = new Dictionary<string, byte[]>();

    public override byte[] ReadFile(string fileName)
    {
        if(!fileName.EndsWith(".lua"))
        {
            fileName += ".lua";
        }
        // For example, "UI/Main" becomes "UI/Main.lua", then "main.lua", so nameWithoutExt is
        // "main" and bundleName is "main.bytes".
        fileName = fileName.Substring(fileName.LastIndexOf("/") + 1).ToLower();
        string nameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
        string bundleName = nameWithoutExt + ".bytes";

        if (byteMap.ContainsKey(bundleName))
        {
            return byteMap[bundleName];
        }

        TextAsset ta = ResManager.Singleton.LoadObjSync(bundleName, nameWithoutExt) as TextAsset;
        if (ta != null)
        {
            byteMap.Add(bundleName, ta.bytes);
            return ta.bytes;
        }

        // A missing asset is not cached, so the next call tries the load again.
        return null;
    }

    public void Clear()
    {
        var itr = byteMap.GetEnumerator();
        while(itr.MoveNext())
        {
            ResManager.Singleton.ReturnObj(itr.Current.Key);
            ResManager.Singleton.GCObj(itr.Current.Key);
        }
        byteMap.Clear();
    }
}
