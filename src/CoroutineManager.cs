using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour. GameLauncher adds it to the launcher
/// object. startCoroutine and delayedCall return an id (from 1) that stopCoroutine takes; a
/// stopped coroutine ends at its next step. The engine's StartCoroutine can be used on it too.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    public static CoroutineManager Singleton
    {
        get;
        private set;
    }

    private long m_lastId = 0;
    //正在运行的协程id
    private HashSet<long> m_running = new HashSet<long>();

    void Awake()
    {
        Singleton = this;
    }

    void OnDestroy()
    {
        if (Singleton == this)
        {
            Singleton = null;
        }
    }

    public long startCoroutine(IEnumerator routine)
    {
        if (routine == null)
        {
            return -1;
        }
        long id = ++m_lastId;
        m_running.Add(id);
        StartCoroutine(_Run(id, routine));
        return id;
    }

    public void stopCoroutine(long id)
    {
        m_running.Remove(id);
    }

    /// <summary>
    /// Calls callback once, seconds from now (scaled time).
    /// </summary>
    public long delayedCall(float seconds, Action callback)
    {
        return startCoroutine(_Delay(seconds, callback));
    }

    private IEnumerator _Run(long id, IEnumerator routine)
    {
        while (m_running.Contains(id))
        {
            bool hasNext;
            try
            {
                hasNext = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debuger.Err(e.Message, e.StackTrace);
                hasNext = false;
            }
            if (!hasNext)
            {
                break;
            }
            yield return routine.Current;
        }
        m_running.Remove(id);
    }

    private IEnumerator _Delay(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        if (callback != null)
        {
            callback();
        }
    }
}
