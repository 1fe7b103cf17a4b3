/*
 * Pooled handler that stores an IAsyncResult through SetParam. Its Action only reports an error,
 * and nothing in this class reads the stored result.
 */
using System;

public class ResWriteFinishHandler : Handler
{
    IAsyncResult ar;
    public ResWriteFinishHandler()
    {
    }

    public void SetParam(IAsyncResult ar)
    {
        this.ar = ar;
    }

    public override void Action()
    {
        Report.ReportError("同步阻塞发送，该Handler已经废弃!!");
    }

    public override HandlerCache.HandlerType GetHandlerType()
    {
        return HandlerCache.HandlerType.RES_SEND;
    }
}
