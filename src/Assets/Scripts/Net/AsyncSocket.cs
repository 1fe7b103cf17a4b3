using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Assets.Scripts.Net
{
    /// <summary>
    /// TCP connection to the game server. Connect and receive are asynchronous; each finished
    /// receive is handed to the net processor thread as a ReqReceiveDataHandler, which stamps the
    /// heartbeat and calls OnReceiveFinish. Send is a blocking write from the send thread.
    ///
    /// Frame, the same in both directions (all integers little-endian):
    ///   int32 length = 5 + body length (the bytes after this field)
    ///   int32 msgId
    ///   byte  type   (0 = protobuf body, 1 = binary body read through BinaryStreamReader)
    ///   body
    /// A received frame with msgId 0 only keeps the connection alive and is not passed on.
    ///
    /// Codes given to the callbacks: connect 0 = connected, otherwise the SocketError value;
    /// disconnect 0 = closed by this client (CloseSocket, heartbeat timeout), CLOSED_BY_SERVER,
    /// BAD_FRAME, or the SocketError value of a failed send or receive.
    /// </summary>
    public class AsyncSocket
    {
        public const int HEAD_SIZE = 9;
        public const int MAX_FRAME_LENGTH = 16 * 1024 * 1024;
        public const int CLOSED_BY_SERVER = -1;
        public const int BAD_FRAME = -2;

        const int RECEIVE_BUFFER_SIZE = 64 * 1024;
        const int MIN_BODY_BUFFER = 256;
        const int MAX_POOLED_BUFFERS = 64;
        static readonly byte[] EMPTY = new byte[0];

        string m_address;
        int m_port;
        string m_logPath;
        string m_socketKey;

        Socket m_socket;
        bool m_closed = false;
        object m_syncObj = new object();

        Action<int, string> m_connectCallback;
        Action<int, string> m_disconnectCallback;
        Action<int, byte, byte[], string, int> m_receiveCallback;

        /// <summary>
        /// Bytes received and not yet cut into frames; only the net processor thread touches them.
        /// </summary>
        byte[] m_receiveBuffer = new byte[RECEIVE_BUFFER_SIZE];
        int m_receiveLen = 0;

        /// <summary>
        /// Body buffers handed out with received messages and given back through RecycleBuffer.
        /// </summary>
        List<byte[]> m_bufferPool = new List<byte[]>();

        public AsyncSocket(string address, int port, string logPath)
        {
            m_address = address;
            m_port = port;
            m_logPath = logPath;
            m_socketKey = address + ":" + port;
        }

        public void ConnectTo(Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback)
        {
            m_connectCallback = connectCallback;
            m_disconnectCallback = disconnectCallback;
            m_receiveCallback = receiveCallback;

            Socket socket;
            lock (m_syncObj)
            {
                if (m_closed || m_socket != null)
                {
                    return;
                }
                socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                socket.NoDelay = true;
                m_socket = socket;
            }
            try
            {
                socket.BeginConnect(m_address, m_port, _OnConnect, socket);
            }
            catch (Exception e)
            {
                _ConnectFailed(socket, e);
            }
        }

        public bool IsConnect()
        {
            lock (m_syncObj)
            {
                return !m_closed && m_socket != null && m_socket.Connected;
            }
        }

        /// <summary>
        /// Writes size bytes of buffer (one or more whole frames) before returning.
        /// </summary>
        public void Send(byte[] buffer, int size)
        {
            Socket socket = _OpenSocket();
            if (socket == null || !socket.Connected)
            {
                Report.ReportError("发送失败，连接未建立: " + m_socketKey);
                return;
            }
            try
            {
                int sent = 0;
                while (sent < size)
                {
                    sent += socket.Send(buffer, sent, size - sent, SocketFlags.None);
                }
            }
            catch (SocketException e)
            {
                _Close(true, (int)e.SocketErrorCode);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Closes the connection once. With notify the disconnect callback gets code 0.
        /// </summary>
        public void CloseSocket(bool notify)
        {
            _Close(notify, 0);
        }

        /// <summary>
        /// Runs on the net processor thread for each finished receive: cuts the bytes into frames,
        /// passes each one to the receive callback and starts the next receive.
        /// </summary>
        public void OnReceiveFinish(IAsyncResult ar)
        {
            Socket socket = ar.AsyncState as Socket;
            // A receive of a socket this object no longer uses (or never used) is dropped.
            if (socket == null || socket != _OpenSocket())
            {
                return;
            }

            int count;
            SocketError error;
            try
            {
                count = socket.EndReceive(ar, out error);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            if (count <= 0)
            {
                _Close(true, error == SocketError.Success ? CLOSED_BY_SERVER : (int)error);
                return;
            }

            m_receiveLen += count;
            if (!_CutFrames())
            {
                _Close(true, BAD_FRAME);
                return;
            }
            _BeginReceive(socket);
        }

        /// <summary>
        /// Gives back a body buffer that a received message carried. Empty or foreign small arrays
        /// are ignored.
        /// </summary>
        public void RecycleBuffer(byte[] buf)
        {
            if (buf == null || buf.Length < MIN_BODY_BUFFER)
            {
                return;
            }
            lock (m_bufferPool)
            {
                if (m_bufferPool.Count < MAX_POOLED_BUFFERS && !m_bufferPool.Contains(buf))
                {
                    m_bufferPool.Add(buf);
                }
            }
        }

        public static void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        public static int ReadInt32(byte[] buffer, int offset)
        {
            return buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24);
        }

        void _OnConnect(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                socket.EndConnect(ar);
            }
            catch (ObjectDisposedException)
            {
                // Closed while connecting.
                return;
            }
            catch (Exception e)
            {
                _ConnectFailed(socket, e);
                return;
            }

            if (socket != _OpenSocket())
            {
                return;
            }
            if (m_connectCallback != null)
            {
                m_connectCallback(0, m_socketKey);
            }
            _BeginReceive(socket);
        }

        void _ConnectFailed(Socket socket, Exception e)
        {
            bool current;
            lock (m_syncObj)
            {
                current = !m_closed && socket == m_socket;
                if (current)
                {
                    m_closed = true;
                }
            }
            socket.Close();
            if (!current)
            {
                return;
            }
            SocketException se = e as SocketException;
            int code = se != null ? (int)se.SocketErrorCode : (int)SocketError.SocketError;
            Report.ReportError("连接服务器失败 " + m_socketKey + ": " + e.Message);
            if (m_connectCallback != null)
            {
                m_connectCallback(code, m_socketKey);
            }
        }

        void _BeginReceive(Socket socket)
        {
            try
            {
                socket.BeginReceive(m_receiveBuffer, m_receiveLen, m_receiveBuffer.Length - m_receiveLen, SocketFlags.None, _OnReceive, socket);
            }
            catch (SocketException e)
            {
                _Close(true, (int)e.SocketErrorCode);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Runs on an I/O thread: the result goes to the net processor thread.
        /// </summary>
        void _OnReceive(IAsyncResult ar)
        {
            ReqReceiveDataHandler handler = HandlerCache.GetInstance().GetHandler(HandlerCache.HandlerType.REQ_RECEIVE) as ReqReceiveDataHandler;
            handler.SetParam(ar);
            NetworkManager.GetInstance().NotifyThread(handler);
        }

        /// <summary>
        /// Passes on every whole frame in the receive buffer and keeps the rest at its start.
        /// False when a length field is out of range.
        /// </summary>
        bool _CutFrames()
        {
            int offset = 0;
            while (m_receiveLen - offset >= 4)
            {
                int length = ReadInt32(m_receiveBuffer, offset);
                if (length < HEAD_SIZE - 4 || length > MAX_FRAME_LENGTH)
                {
                    Report.ReportError("收到错误的消息长度: " + length);
                    return false;
                }
                if (m_receiveLen - offset - 4 < length)
                {
                    break;
                }
                int msgId = ReadInt32(m_receiveBuffer, offset + 4);
                byte type = m_receiveBuffer[offset + 8];
                int bodyLen = length - (HEAD_SIZE - 4);
                byte[] body = _GetBuffer(bodyLen);
                Buffer.BlockCopy(m_receiveBuffer, offset + HEAD_SIZE, body, 0, bodyLen);
                offset += 4 + length;

                if (msgId != 0 && m_receiveCallback != null)
                {
                    m_receiveCallback(msgId, type, body, m_socketKey, bodyLen);
                }
                else
                {
                    RecycleBuffer(body);
                }
            }

            if (offset > 0)
            {
                Buffer.BlockCopy(m_receiveBuffer, offset, m_receiveBuffer, 0, m_receiveLen - offset);
                m_receiveLen -= offset;
            }
            // A frame larger than the buffer needs a larger buffer before the next receive.
            if (m_receiveLen >= 4)
            {
                int needed = 4 + ReadInt32(m_receiveBuffer, 0);
                if (needed > m_receiveBuffer.Length)
                {
                    byte[] larger = new byte[needed];
                    Buffer.BlockCopy(m_receiveBuffer, 0, larger, 0, m_receiveLen);
                    m_receiveBuffer = larger;
                }
            }
            return true;
        }

        byte[] _GetBuffer(int len)
        {
            if (len == 0)
            {
                return EMPTY;
            }
            lock (m_bufferPool)
            {
                for (int i = 0; i < m_bufferPool.Count; i++)
                {
                    byte[] buf = m_bufferPool[i];
                    if (buf.Length >= len)
                    {
                        m_bufferPool[i] = m_bufferPool[m_bufferPool.Count - 1];
                        m_bufferPool.RemoveAt(m_bufferPool.Count - 1);
                        return buf;
                    }
                }
            }
            int size = MIN_BODY_BUFFER;
            while (size < len)
            {
                size *= 2;
            }
            return new byte[size];
        }

        Socket _OpenSocket()
        {
            lock (m_syncObj)
            {
                return m_closed ? null : m_socket;
            }
        }

        void _Close(bool notify, int code)
        {
            Socket socket;
            lock (m_syncObj)
            {
                if (m_closed)
                {
                    return;
                }
                m_closed = true;
                socket = m_socket;
            }
            if (socket != null)
            {
                try
                {
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (Exception)
                {
                }
                socket.Close();
            }
            if (notify && m_disconnectCallback != null)
            {
                m_disconnectCallback(code, m_socketKey);
            }
        }
    }
}
