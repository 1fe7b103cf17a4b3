/*
 * Singleton facade over the socket layer. Public calls such as ConnectTo, CloseSocket and SendTo
 * take a pooled handler from HandlerCache, fill it in, and submit it to one of two processors.
 * Connect and close requests go to m_processor. Sends go to m_sendProcessor. The internal _Thread
 * methods are what those handlers call back into, and they act on the single shared m_socket.
 * StartNetworkManager must run first so that m_logPath is set before a socket is created and the
 * processors are started.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using Assets.Scripts.Net;

public class NetworkManager
{
    private enum RequestType
    {
        ASK_CONNECT = 0,            //请求连接
        ASK_SEND = 1,               //请求发送
        ASK_CLOSE_SOCKET = 2,       //请求关闭连接
        RES_CONNECT = 3,            //响应连接
        RES_DISCONNECT = 4,         //响应断开连接
        RES_RECEIVE = 5,            //响应接收
        RES_SENDTO = 6,             //响应实际发送
        RES_RECEIVE_DATA = 7,       //响应收到数据
    }
    private static NetworkManager m_instance;
    public NetworkManager()
    {
        m_processor = new NetworkProcessor();
        m_sendProcessor = new SendPackageProcessor();
    }
    public static NetworkManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new NetworkManager();
        }
        return m_instance;
    }
    /// <summary>
    /// On Android this returns the temporary cache path. On every other platform it returns the
    /// persistent data path. The result becomes the log path passed to each new AsyncSocket.
    /// </summary>
    public static string getAppliactionPath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.temporaryCachePath;
        }
        return Application.persistentDataPath;
    }
    public void StartNetworkManager()
    {
        m_logPath = NetworkManager.getAppliactionPath();

        m_processor.start();
        m_sendProcessor.start();
    }

    /// <summary>
    /// If m_processor is not running, the handler is neither submitted nor recycled, and the
    /// request is silently dropped.
    /// </summary>
    public void NotifyThread(Handler handler)
    {
        if (m_processor.running())
        {
            m_processor.submit(handler);
        }
    }

    public void ConnectTo(string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback)
    {
        ReqConnectToServerHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_CONNECT) as ReqConnectToServerHandler;
        handler.SetParam(address, port, connectCallback, disconnectCallback, receiveCallback);
        NotifyThread(handler);
    }

    public void SendToGame(int msgId, byte[] content)
    {
        // Sends the whole array. content must not be null.
        SendTo(msgId, content.Length, content);
    }

    /// <summary>
    /// Unlike connect and close requests, this submits without checking whether the send processor
    /// is running. len may be smaller than content.Length.
    /// </summary>
    public void SendTo(int msgId, int len, byte[] content)
    {
        ReqSendToServerHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_SEND) as ReqSendToServerHandler;
        handler.SetParam(msgId, len, content);
        m_sendProcessor.submit(handler);
    }

    public void CloseSocket()
    {
        ReqCloseSocketHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_CLOSE) as ReqCloseSocketHandler;
        NotifyThread(handler);
    }

    /// <summary>
    /// Stops both processors first and then closes the socket directly on the calling thread. Only
    /// after that does it empty the handler pool, so later requests get freshly built handlers.
    /// </summary>
    public void StopNetworkManager()
    {
        m_processor.stop(false);
        m_sendProcessor.stop(false);
        _ThreadCloseSocket();
        HandlerCache.GetInstance().Clear();
    }

    public bool IsConnect()
    {
        // Returns false until a connect has run, since m_socket is created only in
        // _ThreadHandleConnectTo.
        return m_socket != null && m_socket.IsConnect();
    }

    void ReportError(string str)
    {
        Report.ReportError(str);
    }

    #region netprocessor
    NetworkProcessor m_processor;
    SendPackageProcessor m_sendProcessor;
    AsyncSocket m_socket;
    /// <summary>
    /// An existing socket is closed with false before a new AsyncSocket replaces it. Only one
    /// socket is ever live, and callbacks from the old connection no longer reach m_socket.
    /// </summary>
    internal void _ThreadHandleConnectTo(string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback)
    {
        if (m_socket != null)
        {
            m_socket.CloseSocket(false);
            m_socket = null;
        }
        if (m_socket == null)
        {
            m_socket = new AsyncSocket(address, port, m_logPath);
        }
        m_socket.ConnectTo(connectCallback, disconnectCallback, receiveCallback);
    }

    internal void _ThreadCloseSocket()
    {
        if (m_socket != null)
        {
            m_socket.CloseSocket(true);
        }
    }

    static string m_logPath;
    internal void _ThreadReceiveData(IAsyncResult ar)
    {
        // Each completed receive records the current time as the heartbeat. NetworkProcessor
        // measures its three-minute timeout from this moment.
        SetHeartBeat(TimeUtils.currentMilliseconds());
        m_socket.OnReceiveFinish(ar);
    }

    internal static string getLogPath()
    {
        return m_logPath;
    }

    public void RecycleBuffer(byte[] buf)
    {
        if (m_socket != null)
        {
            m_socket.RecycleBuffer(buf);
        }
    }
    /// <summary>
    /// Writes nothing when no socket has been created yet.
    /// </summary>
    internal void Send(byte[] buffer, int size)
    {
        if (m_socket != null)
        {
            m_socket.Send(buffer, size);
        }
    }

    internal void SetHeartBeat(long times)
    {
        m_processor.SetHeartBeat(times);
    }
    #endregion

}
