/*
 * Reads AssetBundles by name and hands each one to a callback, once, through the single ABManager
 * component. LoadAB either reads at once or queues the callback under the bundle name and starts a
 * coroutine that reads it one frame later. The queue in asyncLoadingMap is shared by both paths:
 * further async requests for a queued name only add their callback, and a synchronous request for
 * that name takes the queued callbacks over and runs them immediately. On a missing bundle, the
 * error is logged and the callback still gets a null AssetBundle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 底层AB读取：按名字从 PathUtil 给出的路径（先持久化目录，再包内目录）读出AB交给回调，
/// 同步读取当场回调，异步读取在下一帧回调；AB不存在时回调的AB为null。
/// 读出的AB由回调方负责 Unload。
/// </summary>
public class ABManager : MonoBehaviour
{
    private static ABManager instance;

    /// <summary>
    /// Created on first access as a new GameObject kept across scene loads, so every caller shares
    /// one map of pending reads.
    /// </summary>
    public static ABManager Singleton
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[ABManager]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<ABManager>();
            }
            return instance;
        }
    }

    // 等待异步读取的AB；同名的同步读取会接管它，协程到时发现已不在表中就不再读取
    private Dictionary<string, Action<string, AssetBundle>> asyncLoadingMap = new Dictionary<string, Action<string, AssetBundle>>();

    /// <summary>
    /// With async true this never reads the file in the current call; with async false the callback
    /// runs before LoadAB returns.
    /// </summary>
    public void LoadAB(string resName, Action<string, AssetBundle> callBack, bool async)
    {
        if (async)
        {
            if (asyncLoadingMap.ContainsKey(resName))
            {
                // No second coroutine starts, so one file read serves every async caller of the
                // same name.
                asyncLoadingMap[resName] += callBack;
            }
            else
            {
                asyncLoadingMap.Add(resName, callBack);
                StartCoroutine(loadABAsync(resName));
            }
            return;
        }

        // 正在异步等待的同名读取由这次同步读取一起完成
        Action<string, AssetBundle> pending;
        if (asyncLoadingMap.TryGetValue(resName, out pending))
        {
            asyncLoadingMap.Remove(resName);
            // Removing callBack from pending first and then appending it keeps it from being
            // queued twice and makes it run last: pending A+B with callBack B gives A+B, and
            // pending A with callBack B gives A+B.
            callBack = pending - callBack + callBack;
        }
        loadAB(resName, callBack);
    }

    private IEnumerator loadABAsync(string resName)
    {
        // Waits one frame, which gives a synchronous LoadAB of the same name the chance to remove
        // the entry and serve these callbacks itself.
        yield return null;

        Action<string, AssetBundle> callBack;
        // A missing entry means a synchronous read already ran the callbacks, so nothing is read
        // again.
        if (asyncLoadingMap.TryGetValue(resName, out callBack))
        {
            asyncLoadingMap.Remove(resName);
            loadAB(resName, callBack);
        }
    }

    private void loadAB(string resName, Action<string, AssetBundle> callBack)
    {
        string path = PathUtil.GetABLoadPath(resName);
        AssetBundle ab = AssetBundle.LoadFromFile(path);
        if (ab == null)
        {
            Debuger.Err("AB不存在：" + resName, path);
        }

        if (callBack != null)
        {
            // The callback also runs when ab is null, so every caller must handle a missing
            // bundle.
            callBack(resName, ab);
        }
    }
}
