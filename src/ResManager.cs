/*
 * Loads asset bundles by name, keeps their loaded objects in GameAsset entries keyed by the name
 * normalized through GameAsset.FormatName, and counts references so unused bundles can be unloaded
 * later. Requests create or join an ABLoadingTask held in loadingMap. When ABManager hands back a
 * bundle, onABLoaded reads all its assets, stores them, and notifies every pending task. Prefabs
 * are handed out as instances tracked in instResMap and instPrefabMap and recycled through
 * poolMap. The GC methods remove entries whose count is zero, except names in constResSet, and
 * destroy idle pooled instances of those entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源管理：AB按名字加载（ABLoadingTask → ABManager），读出的资源放在 GameAsset 里并计引用。
/// 名字不分大小写、不含空格（与 GameAsset 里的资源名一致），"New Joystick" 即AB "newjoystick"。
/// Request/RequestDep 只负责加载，不加引用；GetLoadedObj/LoadObjSync 每次加一次引用，由 ReturnObj 归还。
/// prefab 取出的是实例，RecycleObj 把实例放回池中。引用为0的AB在 GC/GCObj/GCByName/GCByTime 时卸载。
/// </summary>
public class ResManager
{
    private static ResManager instance;

    public static ResManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ResManager();
            }
            return instance;
        }
    }

    // 引用为0后多久可被 GCByTime 卸载（毫秒）
    private const long GC_DELAY_TIME = 60 * 1000L;

    /// <summary>
    /// This holds only GameAssets whose success flag was set, keyed by normalized name; a bundle
    /// that failed to load never appears here.
    /// </summary>
    private Dictionary<string, GameAsset> assetMap = new Dictionary<string, GameAsset>();
    /// <summary>
    /// At most one loading task is kept per normalized name; finished tasks are removed in
    /// onABLoaded or replaced on the next request.
    /// </summary>
    private Dictionary<string, ABLoadingTask> loadingMap = new Dictionary<string, ABLoadingTask>();
    /// <summary>
    /// Names in this set are skipped by GCObj, GCByName, GCByTime and GC; they are stored
    /// normalized so that lookups match assetMap keys.
    /// </summary>
    private HashSet<string> constResSet = new HashSet<string>();

    // prefab 实例：实例 → 所属AB、实例 → prefab；回收池：prefab → 闲置实例
    private Dictionary<GameObject, string> instResMap = new Dictionary<GameObject, string>();
    private Dictionary<GameObject, GameObject> instPrefabMap = new Dictionary<GameObject, GameObject>();
    private Dictionary<GameObject, List<GameObject>> poolMap = new Dictionary<GameObject, List<GameObject>>();
    private GameObject poolRoot;

    /// <summary>
    /// 加载AB（含它记录的依赖），完成后回调请求时的名字；AB不存在时也回调，此时 GetLoadedObj 返回 null
    /// </summary>
    public void Request(string resName, Action<string> callBack, bool async = true)
    {
        RequestDep(resName, callBack, async, false);
    }

    /// <summary>
    /// addRef 为 true 时加载完成时加一次引用（需调用方 ReturnObj）
    /// </summary>
    public void RequestDep(string resName, Action<string> callBack, bool async, bool addRef)
    {
        // An empty name still fires the callback, so callers that wait on it are not left hanging.
        if (string.IsNullOrEmpty(resName))
        {
            Debuger.Err("ResManager.Request 资源名字无效");
            if (callBack != null)
            {
                callBack(resName);
            }
            return;
        }

        string key = GameAsset.FormatName(resName);
        // The callback always receives the caller's original resName, not the normalized key, so
        // callers can match it against what they asked for.
        Action<string> outCB = delegate (string res)
        {
            GameAsset loaded;
            if (addRef && assetMap.TryGetValue(key, out loaded))
            {
                loaded.AddRef();
            }
            if (callBack != null)
            {
                callBack(resName);
            }
        };

        GameAsset ga;
        if (assetMap.TryGetValue(key, out ga) && ga.allDepLoaded)
        {
            // For an entry already fully loaded, the callback runs immediately, before RequestDep
            // returns.
            outCB(key);
            return;
        }

        ABLoadingTask task;
        if (loadingMap.TryGetValue(key, out task))
        {
            if (!task.IsAllLoaded())
            {
                // A second request for the same name joins the running task instead of starting
                // another load.
                task.AddFinishCallBack(outCB);
                // 同步请求时，还在异步等待的AB改为当场读取
                if (!async && task.gameAsset == null)
                {
                    ABManager.Singleton.LoadAB(key, onABLoaded, false);
                }
                return;
            }
            // A task that reports everything loaded but is still in the map is stale; it is
            // removed so a fresh task is created below.
            loadingMap.Remove(key);
        }

        task = new ABLoadingTask(key, onABLoaded, outCB);
        loadingMap.Add(key, task);
        task.Begin(async);
    }

    // ABManager 读出AB：读出全部资源后释放AB本身，再通知所有加载任务
    private void onABLoaded(string resName, AssetBundle ab)
    {
        // A bundle that arrives for a name already in assetMap is a duplicate. It is released and
        // the existing entry is kept.
        if (assetMap.ContainsKey(resName))
        {
            if (ab != null)
            {
                ab.Unload(false);
            }
            return;
        }

        Object[] objs = null;
        if (ab != null)
        {
            objs = ab.LoadAllAssets();
            // Unload(false) frees the bundle file but keeps the objects just read by
            // LoadAllAssets, which now live only in the GameAsset.
            ab.Unload(false);
        }

        // A GameAsset is built even when ab is null, so tasks are still notified and their
        // callbacks still run when the bundle does not exist.
        GameAsset ga = new GameAsset(resName, objs);
        if (ga.success)
        {
            assetMap.Add(resName, ga);
        }

        // The loop iterates over a copy because task callbacks may call RequestDep and change
        // loadingMap while it runs.
        List<ABLoadingTask> tasks = new List<ABLoadingTask>(loadingMap.Values);
        for (int i = 0; i < tasks.Count; i++)
        {
            ABLoadingTask task = tasks[i];
            if (task.NotifyResLoaded(ga))
            {
                ABLoadingTask cur;
                // The task is removed only if the map still points to this exact task, so a newer
                // task under the same name is left alone.
                if (loadingMap.TryGetValue(task.resName, out cur) && cur == task)
                {
                    loadingMap.Remove(task.resName);
                }
            }
        }
    }

    public bool IsLoaded(string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return false;
        }
        GameAsset ga;
        return assetMap.TryGetValue(GameAsset.FormatName(resName), out ga) && ga.allDepLoaded;
    }

    /// <summary>
    /// 取已加载AB中的资源并加一次引用（AB已加载即计数，即使资源不存在）。realName 为空时取主资源
    /// （与AB同名的资源）。prefab 返回实例（优先从回收池取）。
    /// </summary>
    public object GetLoadedObj(string resName, string realName = null, Type rType = null)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return null;
        }

        string key = GameAsset.FormatName(resName);
        GameAsset ga;
        if (!assetMap.TryGetValue(key, out ga))
        {
            Debuger.Err("资源未加载：" + resName, realName);
            return null;
        }

        // The reference is added before the lookup, so it counts even when realName is not found
        // and null is returned. The caller must still call ReturnObj.
        ga.AddRef();
        object obj = string.IsNullOrEmpty(realName) ? ga.mainAsset : ga.GetAsset(realName, rType);
        GameObject prefab = obj as GameObject;
        if (prefab != null)
        {
            return spawn(key, prefab);
        }
        return obj;
    }

    /// <summary>
    /// 同步加载后取资源（加一次引用）
    /// </summary>
    public object LoadObjSync(string resName, string realName = null, Type rType = null)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return null;
        }

        // This uses the synchronous path and adds no reference here; the single reference comes
        // from GetLoadedObj, which logs and returns null if the bundle is still not in assetMap.
        RequestDep(resName, null, false, false);
        return GetLoadedObj(resName, realName, rType);
    }

    /// <summary>
    /// 归还一次引用；AB在之后的 GC 时卸载
    /// </summary>
    public void ReturnObj(string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }

        GameAsset ga;
        if (!assetMap.TryGetValue(GameAsset.FormatName(resName), out ga))
        {
            return;
        }
        // Extra returns are ignored with a warning, so refNum never drops below zero through this
        // method.
        if (ga.refNum <= 0)
        {
            Debuger.Wrn("资源引用已为0：" + resName);
            return;
        }
        ga.RemoveRef();
    }

    /// <summary>
    /// 回收 GetLoadedObj 取出的 prefab 实例（隐藏后放回池中）；不是这里取出的 GameObject 直接销毁
    /// </summary>
    public void RecycleObj(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go == null)
        {
            return;
        }

        GameObject prefab;
        // The instPrefabMap lookup decides whether the object came from spawn; anything else is
        // destroyed rather than pooled.
        if (!instPrefabMap.TryGetValue(go, out prefab))
        {
            Object.Destroy(go);
            return;
        }

        go.SetActive(false);
        go.transform.SetParent(getPoolRoot().transform, false);
        List<GameObject> pool;
        if (!poolMap.TryGetValue(prefab, out pool))
        {
            pool = new List<GameObject>();
            poolMap.Add(prefab, pool);
        }
        // The Contains check keeps an instance that is recycled twice from appearing twice in the
        // pool, which would otherwise let spawn hand it out twice.
        if (!pool.Contains(go))
        {
            pool.Add(go);
        }
    }

    public void AddConstRes(string resName)
    {
        constResSet.Add(GameAsset.FormatName(resName));
    }

    public void RemoveConstRes(string resName)
    {
        constResSet.Remove(GameAsset.FormatName(resName));
    }

    /// <summary>
    /// 没有引用时卸载这个AB（以及只被它引用的依赖）
    /// </summary>
    public void GCObj(string resName)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }
        string key = GameAsset.FormatName(resName);
        if (constResSet.Contains(key))
        {
            return;
        }
        unloadAsset(key, true, true);
    }

    /// <summary>
    /// 卸载名字以 resName 开头的AB（常驻资源除外）
    /// </summary>
    public void GCByName(string resName, bool checkRef, bool unloadDep)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }
        string prefix = GameAsset.FormatName(resName);
        List<string> keys = new List<string>(assetMap.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            // The prefix matches on normalized keys; for example, the prefix "ui" also unloads
            // "uimain" and "uibag".
            if (keys[i].StartsWith(prefix) && !constResSet.Contains(keys[i]))
            {
                unloadAsset(keys[i], checkRef, unloadDep);
            }
        }
    }

    /// <summary>
    /// 卸载引用为0且超过 GC_DELAY_TIME 没被引用过的AB
    /// </summary>
    public void GCByTime()
    {
        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. An entry with refNum
        // 0 whose lastRefTime was 61000 ms ago exceeds 60000 and is unloaded.
        long now = DateTime.Now.Ticks / 10000L;
        List<string> keys = new List<string>(assetMap.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            GameAsset ga;
            if (constResSet.Contains(keys[i]) || !assetMap.TryGetValue(keys[i], out ga))
            {
                continue;
            }
            if (ga.refNum <= 0 && now - ga.lastRefTime > GC_DELAY_TIME)
            {
                unloadAsset(keys[i], true, true);
            }
        }
    }

    /// <summary>
    /// 卸载所有没有引用的AB（常驻资源除外），直到没有可卸载的为止（主资源卸载后会归还依赖的引用）
    /// </summary>
    public void GC()
    {
        // Passes repeat until one unloads nothing, because unloading an entry can bring other
        // entries down to zero references.
        bool unloaded = true;
        while (unloaded)
        {
            unloaded = false;
            List<string> keys = new List<string>(assetMap.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (!constResSet.Contains(keys[i]) && unloadAsset(keys[i], true, false))
                {
                    unloaded = true;
                }
            }
        }
    }

    public void DebugAllAssetRefNow()
    {
        StringBuilder sb = new StringBuilder();
        foreach (var item in assetMap)
        {
            sb.Append(item.Key).Append(" ref:").Append(item.Value.refNum)
                .Append(" max:").Append(item.Value.refNumMax)
                .Append(constResSet.Contains(item.Key) ? " const" : string.Empty).Append('\n');
        }
        Debuger.Log("已加载AB：" + assetMap.Count + "\n" + sb.ToString());
    }

    /// <summary>
    /// This returns true only when the entry was actually removed; GC relies on that value to
    /// decide whether to run another pass.
    /// </summary>
    private bool unloadAsset(string key, bool checkRef, bool unloadDep)
    {
        GameAsset ga;
        if (!assetMap.TryGetValue(key, out ga))
        {
            return false;
        }
        if (checkRef && ga.refNum > 0)
        {
            return false;
        }

        // Instances are cleared first, while instResMap still links them to this key.
        clearInstances(key);
        assetMap.Remove(key);
        ga.Unload(checkRef, unloadDep);

        ABLoadingTask task;
        // A finished task that still holds this GameAsset is dropped, so a later request starts a
        // new load instead of reusing the unloaded asset.
        if (loadingMap.TryGetValue(key, out task) && task.gameAsset == ga)
        {
            loadingMap.Remove(key);
        }
        return true;
    }

    private GameObject spawn(string key, GameObject prefab)
    {
        List<GameObject> pool;
        if (poolMap.TryGetValue(prefab, out pool))
        {
            // Pool entries are popped from the end. Entries that were destroyed elsewhere compare
            // equal to null under Unity's == and are discarded.
            while (pool.Count > 0)
            {
                GameObject pooled = pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
                if (pooled != null)
                {
                    // A pooled instance leaves the pool root for the scene root and is
                    // reactivated. It is already registered in both maps.
                    pooled.transform.SetParent(null, false);
                    pooled.SetActive(true);
                    return pooled;
                }
            }
        }

        GameObject go = Object.Instantiate(prefab) as GameObject;
        // Instantiate appends "(Clone)" to the name, so the prefab name is restored.
        go.name = prefab.name;
        instResMap.Add(go, key);
        instPrefabMap.Add(go, prefab);
        return go;
    }

    // 卸载AB前：销毁池中的闲置实例，忘掉仍在外面使用的实例
    private void clearInstances(string key)
    {
        List<GameObject> insts = new List<GameObject>();
        foreach (var item in instResMap)
        {
            if (item.Value == key)
            {
                insts.Add(item.Key);
            }
        }

        // Only idle instances still in the pool are destroyed; instances in use stay alive but are
        // no longer tracked.
        for (int i = 0; i < insts.Count; i++)
        {
            GameObject go = insts[i];
            List<GameObject> pool;
            if (poolMap.TryGetValue(instPrefabMap[go], out pool) && pool.Contains(go) && go != null)
            {
                Object.Destroy(go);
            }
        }

        // The maps are cleaned in a second pass because the first pass still needs instPrefabMap
        // and poolMap for every instance of the same prefab.
        for (int i = 0; i < insts.Count; i++)
        {
            poolMap.Remove(instPrefabMap[insts[i]]);
            instResMap.Remove(insts[i]);
            instPrefabMap.Remove(insts[i]);
        }
    }

    private GameObject getPoolRoot()
    {
        // The null check also recreates the root if it was destroyed. DontDestroyOnLoad keeps
        // pooled instances alive across scene loads.
        if (poolRoot == null)
        {
            poolRoot = new GameObject("[ResPool]");
            Object.DontDestroyOnLoad(poolRoot);
        }
        return poolRoot;
    }
}
