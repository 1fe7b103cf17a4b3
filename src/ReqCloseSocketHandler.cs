/*
 * Pooled handler whose Action closes the manager's current socket, passing true to CloseSocket.
 */
using System;

class ReqCloseSocketHandler : Handler
{
    public ReqCloseSocketHandler()
    {
    }
    public override void Action()
    {
        NetworkManager.GetInstance()._ThreadCloseSocket();
    }
    public override HandlerCache.HandlerType GetHandlerType()
    {
        return HandlerCache.HandlerType.REQ_CLOSE;
    }
}
