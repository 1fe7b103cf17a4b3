/*
 * Pooled handler that carries connect arguments. SetParam stores the address, the port and three
 * callbacks. Action later forwards them to NetworkManager._ThreadHandleConnectTo. Handlers are
 * reused from HandlerCache, so SetParam must be called before each submission, or the previous
 * connection's values are used.
 */
using System;

class ReqConnectToServerHandler : Handler
{
    string address;
    int port;
    Action<int, string> connectCallback;
    Action<int, string> disconnectCallback;
    Action<int, byte, byte[], string, int> receiveCallback;

    public ReqConnectToServerHandler()
    {
    }

    public void SetParam(string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback)
    {
        this.address = address;
        this.port = port;
        this.connectCallback = connectCallback;
        this.disconnectCallback = disconnectCallback;
        this.receiveCallback = receiveCallback;
    }

    public override void Action()
    {
        NetworkManager.GetInstance()._ThreadHandleConnectTo(address, port, connectCallback, disconnectCallback, receiveCallback);
    }

    public override HandlerCache.HandlerType GetHandlerType()
    {
        return HandlerCache.HandlerType.REQ_CONNECT;
    }
}
