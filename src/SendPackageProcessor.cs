using System;
using Assets.Scripts.Net;

/// <summary>
/// The send thread. Each ReqSendToServerHandler becomes one frame, written with a blocking send:
///   int32 length (little-endian) = 5 + body length, the bytes after this field
///   int32 msgId  (little-endian)
///   byte  type   = 0 (a protobuf body; the client sends no other kind)
///   body  (length - 5 bytes)
/// AsyncSocket reads frames from the server in the same layout.
/// </summary>
public class SendPackageProcessor : BaseHandlerProcessor
{
    const byte TYPE_PROTOBUF = 0;

    /// <summary>
    /// Used only on the send thread; grows to the largest frame sent.
    /// </summary>
    byte[] m_frame = new byte[4096];

    public SendPackageProcessor()
        : base("send-processor")
    {
    }

    protected override void OnHandle(Handler handler)
    {
        ReqSendToServerHandler sendHandler = handler as ReqSendToServerHandler;
        if (sendHandler == null)
        {
            handler.Action();
            return;
        }

        int len = sendHandler.GetLen();
        byte[] content = sendHandler.GetBytes();
        if (content == null || len < 0)
        {
            len = 0;
        }
        int size = AsyncSocket.HEAD_SIZE + len;
        if (m_frame.Length < size)
        {
            m_frame = new byte[size];
        }
        AsyncSocket.WriteInt32(m_frame, 0, size - 4);
        AsyncSocket.WriteInt32(m_frame, 4, sendHandler.GetMsgId());
        m_frame[8] = TYPE_PROTOBUF;
        if (len > 0)
        {
            Buffer.BlockCopy(content, 0, m_frame, AsyncSocket.HEAD_SIZE, len);
        }
        NetworkManager.GetInstance().Send(m_frame, size);
    }
}
