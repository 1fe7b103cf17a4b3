using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// A worker thread that runs submitted handlers one by one, in submit order. When its queue is empty
/// it calls OnBeforeThreadIdle and then sleeps until the next submit, or at most IDLE_WAIT_TIME ms, so
/// subclasses get a regular tick (NetworkProcessor checks the heartbeat there). A handler is returned
/// to HandlerCache after it has run.
/// </summary>
public class BaseHandlerProcessor
{
    /// <summary>
    /// Longest sleep of an idle thread, in milliseconds.
    /// </summary>
    readonly int IDLE_WAIT_TIME = 1000;
    /// <summary>
    /// How long stop waits for the thread to end, in milliseconds.
    /// </summary>
    readonly int STOP_WAIT_TIME = 5000;

    string m_name;
    Thread m_thread;
    bool m_running = false;
    Queue<Handler> m_queue = new Queue<Handler>();
    object m_syncObj = new object();

    public BaseHandlerProcessor(string name)
    {
        m_name = name;
    }

    /// <summary>
    /// Starts the thread. Does nothing when it is already running.
    /// </summary>
    public void start()
    {
        lock (m_syncObj)
        {
            if (m_running)
            {
                return;
            }
            m_running = true;
            m_thread = new Thread(_ThreadRun);
            m_thread.Name = m_name;
            m_thread.IsBackground = true;
            m_thread.Start();
        }
    }

    /// <summary>
    /// Ends the thread and waits for it. With runPending the handlers already submitted still run
    /// first; without it they are dropped (and returned to the pool).
    /// </summary>
    public void stop(bool runPending)
    {
        Thread thread = null;
        lock (m_syncObj)
        {
            if (!m_running)
            {
                return;
            }
            m_running = false;
            if (!runPending)
            {
                while (m_queue.Count > 0)
                {
                    _Recycle(m_queue.Dequeue());
                }
            }
            thread = m_thread;
            m_thread = null;
            Monitor.PulseAll(m_syncObj);
        }
        // A handler that stops its own processor cannot wait for itself.
        if (thread != null && thread != Thread.CurrentThread)
        {
            thread.Join(STOP_WAIT_TIME);
        }
    }

    public bool running()
    {
        lock (m_syncObj)
        {
            return m_running;
        }
    }

    /// <summary>
    /// Queues a handler for the thread. A processor that is not running drops it.
    /// </summary>
    public void submit(Handler handler)
    {
        if (handler == null)
        {
            return;
        }
        lock (m_syncObj)
        {
            if (m_running)
            {
                m_queue.Enqueue(handler);
                Monitor.Pulse(m_syncObj);
                return;
            }
        }
        _Recycle(handler);
    }

    /// <summary>
    /// Called on the thread each time its queue has run empty, before it sleeps.
    /// </summary>
    protected virtual void OnBeforeThreadIdle()
    {
    }

    /// <summary>
    /// Runs one handler on the thread. The default runs its Action.
    /// </summary>
    protected virtual void OnHandle(Handler handler)
    {
        handler.Action();
    }

    void _ThreadRun()
    {
        while (true)
        {
            Handler handler = null;
            lock (m_syncObj)
            {
                if (m_queue.Count > 0)
                {
                    handler = m_queue.Dequeue();
                }
                else if (!m_running)
                {
                    break;
                }
            }

            if (handler != null)
            {
                try
                {
                    OnHandle(handler);
                }
                catch (Exception e)
                {
                    Report.ReportError(m_name + " 处理Handler异常: " + e);
                }
                _Recycle(handler);
                continue;
            }

            try
            {
                OnBeforeThreadIdle();
            }
            catch (Exception e)
            {
                Report.ReportError(m_name + " 空闲检查异常: " + e);
            }

            lock (m_syncObj)
            {
                if (m_queue.Count == 0 && m_running)
                {
                    Monitor.Wait(m_syncObj, IDLE_WAIT_TIME);
                }
            }
        }
    }

    void _Recycle(Handler handler)
    {
        HandlerCache.GetInstance().RecycleHandler(handler.GetHandlerType(), handler);
    }
}
