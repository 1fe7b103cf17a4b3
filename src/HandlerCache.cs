/*
 * Keeps a pool of reusable network request handlers, one queue per HandlerType, behind a
 * singleton. The constructor fills each queue in advance. GetHandler takes a handler from the pool
 * or builds a new one when the pool is empty. RecycleHandler puts a handler back under the type
 * the caller names. Access to the queues goes through m_syncObj, except in Clear. Once Clear has
 * run, the dictionary is empty. From then on every GetHandler builds a new handler, and every
 * recycled handler is dropped.
 */
using System;
using Assets.Scripts.Net;
using System.Collections.Generic;

public class HandlerCache
{
    public enum HandlerType
    {
        REQ_CONNECT = 1000,
        REQ_SEND = 1001,
        REQ_CLOSE = 1002,
        REQ_RECEIVE = 1003,
        RES_SEND = 1004,
        END = 1005,
    }

    /// <summary>
    /// Compares HandlerType values directly and hashes them by their underlying int, so 1002 hashes
    /// to 1002.
    /// </summary>
    public class HandlerTypeCompare : IEqualityComparer<HandlerType>
    {
        public bool Equals(HandlerType x, HandlerType y)
        {
            return x == y;
        }

        public int GetHashCode(HandlerType obj)
        {
            return (int)obj;
        }
    }


    Dictionary<HandlerType, Queue<Handler>> m_cache;
    private HandlerCache(int size)
    {
        m_syncObj = new object();
        m_cache = new Dictionary<HandlerType, Queue<Handler>>(new HandlerTypeCompare());
        // Covers 1000 through 1004 and stops before END. With size 20 that is five queues of 20
        // handlers each, so 100 handlers in all.
        for (int i = (int)HandlerType.REQ_CONNECT; i < (int)HandlerType.END; ++i)
        {
            HandlerType type = (HandlerType)i;
            Queue<Handler> handlerQueue = new Queue<Handler>();
            for (int size_ = 0; size_ < size; size_++)
            {
                handlerQueue.Enqueue(_CreateHandler(type));
            }
            m_cache.Add(type, handlerQueue);
        }
    }
    public static HandlerCache m_instance;
    public static HandlerCache GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new HandlerCache(20);
        }
        return m_instance;
    }

    Handler _CreateHandler(HandlerType type)
    {
        switch (type)
        {
            case HandlerType.REQ_CONNECT: return new ReqConnectToServerHandler();
            case HandlerType.REQ_SEND: return new ReqSendToServerHandler();
            case HandlerType.REQ_CLOSE: return new ReqCloseSocketHandler();
            case HandlerType.REQ_RECEIVE: return new ReqReceiveDataHandler();
            case HandlerType.RES_SEND: return new ResWriteFinishHandler();
            default: return null;
        }
    }

    object m_syncObj;
    /// <summary>
    /// An empty queue makes Dequeue throw InvalidOperationException. That exception is swallowed,
    /// and the method falls through to create a new handler. For END or any type without a queue,
    /// _CreateHandler returns null.
    /// </summary>
    public Handler GetHandler(HandlerType type)
    {
        lock (m_syncObj)
        {
            Queue<Handler> handlerQueue = null;
            if (m_cache.TryGetValue(type, out handlerQueue) && handlerQueue != null)
            {
                try
                {
                    return handlerQueue.Dequeue();
                }
                catch (System.InvalidOperationException e)
                {

                }
            }
            return _CreateHandler(type);
        }
    }

    /// <summary>
    /// The queue is chosen by the type argument, not by the handler's own GetHandlerType. A
    /// mismatched type therefore places the handler in the wrong pool. Queues have no size limit. A
    /// handler is not reset when recycled, so it keeps its last SetParam values.
    /// </summary>
    public void RecycleHandler(HandlerType type, Handler handler)
    {
        lock (m_syncObj)
        {
            Queue<Handler> handlerQueue = null;
            if (m_cache.TryGetValue(type, out handlerQueue) && handlerQueue != null)
            {
                handlerQueue.Enqueue(handler);
            }
        }
    }

    public void Clear()
    {
        Dictionary<HandlerType, Queue<Handler>>.Enumerator it = m_cache.GetEnumerator();
        while (it.MoveNext())
        {
            it.Current.Value.Clear();
        }
        m_cache.Clear();
    }
}
