/*
 * Pooled holder for an outgoing message. SetParam stores the id, the length and the buffer, and
 * the internal getters read them back. Action only reports an error instead of sending. len is
 * kept separately from the buffer's length.
 */
using System;

class ReqSendToServerHandler : Handler
{
    int msgId;
    int len;
    byte[] content;

    public ReqSendToServerHandler()
    {
    }

    public void SetParam(int msgId, int len, byte[] content)
    {
        this.msgId = msgId;
        this.len = len;
        this.content = content;
    }

    public override void Action()
    {
        Report.ReportError("发送消息Handler不允许直接执行!!!!");
    }

    public override HandlerCache.HandlerType GetHandlerType()
    {
        return HandlerCache.HandlerType.REQ_SEND;
    }

    internal int GetMsgId()
    {
        return msgId;
    }

    internal byte[] GetBytes()
    {
        return content;
    }

    internal int GetLen()
    {
        return len;
    }
}
