/*
 * Downloads addresses with WWW inside coroutines and reports each request exactly once through
 * onComplete, with null bytes on any failure. Download creates a hidden runner object on demand,
 * counts the request and starts load. load resolves the cache, the versioned address, progress and
 * the timeout, then lowers the count and calls back. loadingCount and releaseWhenIdle together
 * decide when the deferred destruction requested by ReleaseCoroutine happens. The cache dictionary
 * is shared by all requests for the life of the singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 下载器：用WWW取一个地址（http:// 或 file://），完成后回调 onComplete(url, bytes)，url是调用者给的原地址，
/// 失败（出错、超时、没有地址）时 bytes 为 null。version 不为空时加在 http 地址后面（?v=version），
/// 换版本就不会拿到中间缓存的旧文件；UseCache 和 useCache 都为 true 时，同一地址同一版本只下一次，之后从内存给出。
/// 协程跑在自己的 [WWWLoader] 对象上；ReleaseCoroutine 在手上的下载都完成后销毁它，之后再下载时重新创建。
/// </summary>
public class WWWLoader
{
    private static WWWLoader instance;

    public static WWWLoader Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new WWWLoader();
            }
            return instance;
        }
    }

    private class Runner : MonoBehaviour
    {
    }

    private Runner runner;
    /// <summary>
    /// This counts requests started but not yet completed. The runner is destroyed only when it
    /// reaches zero.
    /// </summary>
    private int loadingCount = 0;
    /// <summary>
    /// The flag is set by ReleaseCoroutine and cleared once the runner is actually destroyed.
    /// </summary>
    private bool releaseWhenIdle = false;
    /// <summary>
    /// Keys are url + "@" + version. A null or empty version gives "a.json@", and versions "3" and
    /// "4" of one file are cached separately.
    /// </summary>
    private Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();

    public bool UseCache { get; set; }

    public WWWLoader()
    {
        UseCache = true;
    }

    /// <param name="timeout">毫秒，&lt;= 0 不限时</param>
    public void Download(string url, Action<string, byte[]> onComplete, Action<string, float> onProgress = null, string version = null, bool useCache = true, int timeout = 0)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("[WWWLoader]");
            // This keeps the runner, and with it every running coroutine, alive across scene
            // loads.
            GameObject.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }
        // The count is raised before StartCoroutine because a cache hit never yields. That
        // coroutine runs to its end inside StartCoroutine, lowering the count and calling
        // onComplete before Download returns.
        ++loadingCount;
        runner.StartCoroutine(load(url, onComplete, onProgress, version, UseCache && useCache, timeout));
    }

    /// <summary>
    /// 启动阶段结束时调用：还在下载的继续下完，然后销毁协程对象。
    /// </summary>
    public void ReleaseCoroutine()
    {
        releaseWhenIdle = true;
        // The runner is destroyed now if nothing is loading. Otherwise the last load to finish
        // destroys it.
        releaseIfIdle();
    }

    private void releaseIfIdle()
    {
        if (releaseWhenIdle && loadingCount == 0 && runner != null)
        {
            // This runs as the last step of a finished coroutine or with nothing loading, so no
            // pending load depends on the runner.
            GameObject.Destroy(runner.gameObject);
            runner = null;
            releaseWhenIdle = false;
        }
    }

    private IEnumerator load(string url, Action<string, byte[]> onComplete, Action<string, float> onProgress, string version, bool useCache, int timeout)
    {
        byte[] data = null;
        string key = url + "@" + version;
        if (string.IsNullOrEmpty(url))
        {
            Debuger.Wrn("WWWLoader: 没有下载地址");
            // Yielding once makes onComplete arrive after Download has returned, with null data.
            yield return null;
        }
        else if (useCache && cache.ContainsKey(key))
        {
            data = cache[key];
        }
        else
        {
            string realUrl = url;
            if (!string.IsNullOrEmpty(version) && url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                realUrl += (url.Contains("?") ? "&v=" : "?v=") + WWW.EscapeURL(version);
            }
            WWW www = new WWW(realUrl);
            float start = Time.realtimeSinceStartup;
            bool timedOut = false;
            while (!www.isDone)
            {
                // Elapsed seconds are scaled to milliseconds. With timeout 10000 and a start at
                // 5.0 s, a check at 15.1 s gives 10100 and gives up.
                if (timeout > 0 && (Time.realtimeSinceStartup - start) * 1000f > timeout)
                {
                    timedOut = true;
                    break;
                }
                if (onProgress != null)
                {
                    onProgress(url, www.progress);
                }
                yield return null;
            }
            if (timedOut)
            {
                Debuger.Wrn("WWWLoader: 下载超时", url, timeout);
            }
            else if (!string.IsNullOrEmpty(www.error))
            {
                Debuger.Wrn("WWWLoader: 下载失败", url, www.error);
            }
            else
            {
                data = www.bytes;
                if (useCache)
                {
                    // Only successful bodies are cached, so a failed or timed-out address is
                    // fetched again next time.
                    cache[key] = data;
                }
            }
            // This runs on every network outcome, including a timeout where the request is still
            // in progress.
            www.Dispose();
        }

        // The count is lowered before onComplete. A callback that starts another download raises
        // it again, so releaseIfIdle below keeps the runner.
        --loadingCount;
        if (data != null && onProgress != null)
        {
            onProgress(url, 1f);
        }
        if (onComplete != null)
        {
            // The caller's original url is passed back, not the versioned one.
            onComplete(url, data);
        }
        releaseIfIdle();
    }
}
