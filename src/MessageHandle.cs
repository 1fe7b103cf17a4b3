/*
 * Turns network callbacks and locally added messages into pooled RMessage objects and pushes them
 * onto a queue. The C# side and the Lua side each poll that queue through GetMessage. The hundreds
 * digit of the message id decides which side a message belongs to. Connect and disconnect notices
 * use ids 1000 and 1001 and always go to Lua. A message stays at the head of the queue until the
 * side it belongs to polls. If the queue grows past 2000 entries, the queue is destroyed and a
 * Logout event is sent once.
 */
using System;
using Assets.Scripts.Net;
using System.Collections.Generic;
using Tower;

public class MessageHandle
{
    private CrossThreadQueue m_Queue;

    public MessageHandle()
    {
        m_Queue = new CrossThreadQueue();
    }
    private static MessageHandle instance = null;
    private static byte[] m_tmpContent = new byte[] { };
    private string m_gameSocketKey;
    private static int TO_CSHARP = 1;
    private static int TO_LUA = 2;

    private static int BINARY_MSG = 1;

    private enum MsgId
    {
        MSG_CONNECT = 1000,
        MSG_DISCONNECT = 1001,

        NET_MSG_ID_MAX = 1002
    }

    public static MessageHandle GetInstance()
    {
        if (instance == null)
        {
            instance = new MessageHandle();
        }
        return instance;
    }


    //消息缓存
    Queue<RMessage> mMsgCache = new Queue<RMessage>();

    /// <summary>
    /// Reuses a pooled message when one is available and otherwise allocates a new one. The lock
    /// guards mMsgCache against callers running at the same time as recycleMsg.
    /// </summary>
    private RMessage _GetMsg()
    {
        RMessage msg = null;
        lock (mMsgCache)
        {
            if (mMsgCache.Count > 0)
            {
                msg = mMsgCache.Dequeue();
            }
        }
        if (msg == null)
        {
            msg = new RMessage();
        }
        return msg;
    }

    public void BeginConnect(string ip, int port)
    {
        // Clears m_notify so that a queue overflow on the new connection can send Logout again.
        m_notify = false;
        NetworkManager.GetInstance().ConnectTo(ip, port, ConnectCallback, DisconnectCallback, ReceiveCallback);
    }

    /// <summary>
    /// Len is not set here, so a reused message may carry an old Len. The Lua path reads only
    /// RetCode for ids 1000 and 1001.
    /// </summary>
    void ConnectCallback(int code, string socketKey)
    {
        RMessage rMsg = _GetMsg();
        rMsg.MsgId = (int)MsgId.MSG_CONNECT;
        rMsg.RetCode = code;
        rMsg.Content = socketKey;
        rMsg.Type = (byte)0;

        m_Queue.push(rMsg);
    }

    void recycleMsg(RMessage rMsg)
    {
        if (rMsg != null)
        {
            lock (mMsgCache)
            {
                mMsgCache.Enqueue(rMsg);
            }
        }
    }

    bool m_notify = false;
    void DisconnectCallback(int code, string socketKey)
    {
        RMessage rMsg = _GetMsg();
        rMsg.MsgId = (int)MsgId.MSG_DISCONNECT;
        rMsg.RetCode = code;
        rMsg.Content = socketKey;
        rMsg.Type = (byte)0;

        m_Queue.push(rMsg);
    }

    void ReceiveCallback(int msgId, byte type, byte[] bytes, string socketKey, int len)
    {
        RMessage rMsg = _GetMsg();
        rMsg.MsgId = msgId;
        rMsg.Type = type;
        rMsg.Content = bytes;
        rMsg.RetCode = 0;
        rMsg.Len = len;

        m_Queue.push(rMsg);
    }

    /// <summary>
    /// Type is set to 2, but routing in GetMessage depends only on msgId. The id's hundreds digit
    /// must therefore point at the intended side.
    /// </summary>
    internal void AddMsg(int msgId, object obj, int len)
    {
        RMessage rMsg = _GetMsg();
        rMsg.MsgId = msgId;
        rMsg.Type = 2; //lua
        rMsg.Content = obj;
        rMsg.RetCode = 0;
        rMsg.Len = len;

        m_Queue.push(rMsg);
    }

    /// <summary>
    /// For example, 12105 / 100 = 121 and 121 % 10 = 1, so the message goes to C#. For 1000, 1000 /
    /// 100 = 10 and 10 % 10 = 0, so it does not.
    /// </summary>
    private bool _ToCSharp(int msgId)
    {
        return (msgId / 100) % 10 == TO_CSHARP;
    }

    private bool _ToLua(int msgId)
    {
        // The range check sends ids 1000 and 1001 to Lua even though their hundreds digit is 0. An
        // id such as 3250 gives 32 % 10 = 2, so it also goes to Lua.
        return (msgId / 100) % 10 == TO_LUA || ((int)MsgId.MSG_CONNECT <= msgId && msgId < (int)MsgId.NET_MSG_ID_MAX);
    }

    public void Clear()
    {
        m_Queue.destroy();
    }

    public int GetQueueLength()
    {
        return m_Queue.length();
    }

    /// <summary>
    /// Only looks at the head of the queue. If the head belongs to the other side, the outputs keep
    /// their defaults, the message stays queued, and later messages wait behind it. When a message
    /// is handed out, it is shifted off the queue and returned to the pool.
    /// </summary>
    public void GetMessage(out int id, out int code, out object content, out int len, bool toSharp)
    {
        id = 0;
        code = 0;
        content = m_tmpContent;
        len = 0;
        RMessage rMsg = m_Queue.peek();
        if (rMsg == null)
        {
            return;
        }
        // Once more than 2000 messages are queued, every call returns empty. The queue is
        // destroyed and Logout is sent only on the first such call, until BeginConnect clears
        // m_notify.
        if (m_Queue.length() > 2000)
        {
            if (!m_notify)
            {
                Debuger.Log("网络消息太多，退出:" + m_Queue.length());
                m_notify = true;
                m_Queue.destroy();
                StaticParam.sLogoutParam.languageId = 102020;
                Global.g_eventDispatcher.DispatchEvent(EEventID.Logout, StaticParam.sLogoutParam);
            }
            return;
        }

        if (toSharp)
        {
            if (_ToCSharp(rMsg.MsgId))
            {
                id = rMsg.MsgId;
                // For binary messages the bytes are loaded into BinaryStreamReader.Singleton, and
                // content stays the empty array. The caller must read from that reader before the
                // next binary message overwrites it.
                if (rMsg.Type == BINARY_MSG)
                {
                    BinaryStreamReader.Singleton.SetBytes(rMsg.Content as byte[], 0, rMsg.Len);
                }
                else if (rMsg.Content != null)
                {
                    content = rMsg.Content;
                    len = rMsg.Len;
                }
                m_Queue.shift();
                recycleMsg(rMsg);
            }
        }
        else
        {
            if (_ToLua(rMsg.MsgId))
            {
                id = rMsg.MsgId;
                if ((int)MsgId.MSG_CONNECT <= rMsg.MsgId && rMsg.MsgId < (int)MsgId.NET_MSG_ID_MAX)
                {
                    code = rMsg.RetCode;
                }
                else if (rMsg.Content != null)
                {
                    // The `as` cast gives null when Content is not a byte array, for example when
                    // AddMsg was given some other object.
                    content = rMsg.Content as byte[];
                    len = rMsg.Len;
                }
                m_Queue.shift();
                recycleMsg(rMsg);
            }
        }
    }
}
