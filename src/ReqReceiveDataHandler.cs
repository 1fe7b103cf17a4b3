/*
 * Pooled handler that holds an IAsyncResult from SetParam. Action passes it to _ThreadReceiveData,
 * which stamps the heartbeat and finishes the receive.
 */
using System;

class ReqReceiveDataHandler : Handler
{
    IAsyncResult ar;
    public ReqReceiveDataHandler()
    {
    }

    public void SetParam(IAsyncResult ar)
    {
        this.ar = ar;
    }

    public override void Action()
    {
        NetworkManager.GetInstance()._ThreadReceiveData(ar);
    }
    public override HandlerCache.HandlerType GetHandlerType()
    {
        return HandlerCache.HandlerType.REQ_RECEIVE;
    }
}
