// Stand-in for the game server's TCP half: a listener on 127.0.0.1 that speaks the client's frame format
// (AsyncSocket / SendPackageProcessor: int32 length = 5 + body length, int32 msgId, byte type, body; all
// little-endian) and answers the requests the client sends with the project's own Message classes.
// Answers are a dispatch table by message id (Answers): later pieces add their entries with
// server.Answers[id] = (session, id, body) => ...; an id with no entry is logged and left unanswered.
// The client closes a socket that received nothing for 3 minutes, so every session gets a frame with
// msgId 0 (keep-alive, dropped by the client) every HeartbeatInterval.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Data;
using Data.Beans;
using ProtoBuf;

namespace GameServer
{
    public delegate void Answer(GameSession session, int msgId, byte[] body);

    public class GameTcpServer
    {
        /// <summary>Log-in request sent by main.lua (hundreds digit 2: a Lua-range id).</summary>
        public const int REQ_LOGIN = 1001201;
        /// <summary>Log-in result for main.lua (Lua-range, read with GetMessage(..., false)).</summary>
        public const int RES_LOGIN = 1001202;

        public const byte TYPE_PROTOBUF = 0;
        public const byte TYPE_BINARY = 1;

        /// <summary>Request id → answer. Filled with the log-in answer; add more entries before or after Start.</summary>
        public readonly Dictionary<int, Answer> Answers = new Dictionary<int, Answer>();

        /// <summary>Raised on a session's reader thread for every frame a client sends (msgId 0 included), before its answer runs.</summary>
        public event Action<GameSession, int, byte[]> Received;

        public int HeartbeatInterval = 30000;

        public int Port { get; private set; }
        /// <summary>The content folder the tables were read from (answers read more tables from its bundles).</summary>
        public string ContentFolder { get; private set; }
        /// <summary>The first row of content's t_map table: the map a new role starts in.</summary>
        public t_mapBean StartMap { get; private set; }
        /// <summary>The t_player rows by key ("transfer level+level").</summary>
        public readonly Dictionary<string, t_playerBean> PlayerRows = new Dictionary<string, t_playerBean>();
        /// <summary>The entities on screen per map (ServerWorld.cs).</summary>
        public readonly ServerWorld World;

        TcpListener m_listener;
        Thread m_acceptThread;
        Timer m_heartbeat;
        readonly List<GameSession> m_sessions = new List<GameSession>();
        int m_nextEntityId = 10001;
        volatile bool m_running;

        public GameTcpServer(string contentFolder)
        {
            ContentFolder = contentFolder;
            string bundles = Path.Combine(contentFolder, "bundles");
            foreach (t_mapBean row in ReadTable<t_mapBean>(bundles, "t_mapBean", (b, d) => b.LoadData(d)))
            {
                StartMap = row;
                break;
            }
            foreach (t_playerBean row in ReadTable<t_playerBean>(bundles, "t_playerBean", (b, d) => b.LoadData(d)))
            {
                PlayerRows[row.t_level] = row;
            }
            Answers[REQ_LOGIN] = AnswerLogin;
            MoveAnswers.Register(this);
            World = new ServerWorld(this, contentFolder);
            WorldAnswers.Register(this);
            ChatAnswers.Register(this);
            FriendsAnswers.Register(this);
            CombatAnswers.Register(this);
            AiAnswers.Register(this);
        }

        /// <summary>Listens on 127.0.0.1:port (0 takes a free port) and returns the port.</summary>
        public int Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_running = true;
            m_acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "game-accept" };
            m_acceptThread.Start();
            m_heartbeat = new Timer(_ => SendHeartbeat(), null, HeartbeatInterval, HeartbeatInterval);
            Log("game server listening on 127.0.0.1:" + Port);
            return Port;
        }

        /// <summary>Stops listening and closes every session (the clients see the server close).</summary>
        public void Stop()
        {
            if (!m_running)
            {
                return;
            }
            m_running = false;
            m_heartbeat.Dispose();
            m_listener.Stop();
            foreach (GameSession s in Sessions)
            {
                s.Close();
            }
            Log("game server stopped");
        }

        public List<GameSession> Sessions
        {
            get { lock (m_sessions) { return new List<GameSession>(m_sessions); } }
        }

        public int NewEntityId()
        {
            return Interlocked.Increment(ref m_nextEntityId);
        }

        public static void Log(string text)
        {
            Console.WriteLine("[GameServer] " + text);
        }

        public static byte[] Serialize<T>(T msg)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        /// <summary>A type-1 (binary) body: what write puts on a little-endian BinaryWriter.</summary>
        public static byte[] Binary(Action<BinaryWriter> write)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                write(w);
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>A string as the client's BinaryStreamReader reads it: int16 byte length, UTF-8 bytes.</summary>
        public static void WriteString(BinaryWriter w, string s)
        {
            byte[] b = System.Text.Encoding.UTF8.GetBytes(s ?? "");
            w.Write((short)b.Length);
            w.Write(b);
        }

        public static T Deserialize<T>(byte[] body)
        {
            using (MemoryStream ms = new MemoryStream(body))
            {
                return Serializer.Deserialize<T>(ms);
            }
        }

        /// <summary>Reads a table the way the client's containers do: rows back to back until the bytes run out.</summary>
        public static IEnumerable<T> ReadTable<T>(string bundles, string name, Action<T, DataInputStream> load) where T : new()
        {
            string path = Path.Combine(bundles, name + ".bytes", name + ".bytes");
            if (!File.Exists(path))
            {
                Log("no table " + path);
                yield break;
            }
            DataInputStream dis = new DataInputStream(File.ReadAllBytes(path));
            while (dis.Available() != 0)
            {
                T row = new T();
                load(row, dis);
                yield return row;
            }
        }

        void AcceptLoop()
        {
            while (m_running)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                client.NoDelay = true;
                GameSession session = new GameSession(this, client);
                lock (m_sessions)
                {
                    m_sessions.Add(session);
                }
                Log("client connected from " + client.Client.RemoteEndPoint);
                new Thread(session.ReadLoop) { IsBackground = true, Name = "game-session" }.Start();
            }
        }

        internal void OnFrame(GameSession session, int msgId, byte[] body)
        {
            Action<GameSession, int, byte[]> received = Received;
            if (received != null)
            {
                received(session, msgId, body);
            }
            if (msgId == 0)
            {
                return;
            }
            Answer answer;
            lock (Answers)
            {
                Answers.TryGetValue(msgId, out answer);
            }
            if (answer == null)
            {
                Log("no answer for message " + msgId + " (" + body.Length + " bytes)");
                return;
            }
            try
            {
                answer(session, msgId, body);
            }
            catch (Exception e)
            {
                Log("answer to " + msgId + " failed: " + e);
            }
        }

        internal void OnClosed(GameSession session)
        {
            lock (m_sessions)
            {
                m_sessions.Remove(session);
            }
            World.LeaveMap(session);
            Log("client disconnected");
        }

        void SendHeartbeat()
        {
            foreach (GameSession s in Sessions)
            {
                s.Send(0, TYPE_PROTOBUF, new byte[0]);
            }
        }

        /// <summary>
        /// Log-in: the account's role (new, or as it was left) in the first map of t_map at its start point. Answers main.lua with
        /// RES_LOGIN, then the client's C# side with ResPlayerInfo and ResPlayerEnterMap.
        /// </summary>
        void AnswerLogin(GameSession session, int msgId, byte[] body)
        {
            LoginRequest req = Deserialize<LoginRequest>(body);
            string account = string.IsNullOrEmpty(req.account) ? "guest" : req.account;
            int hash = 0;
            foreach (char c in account)
            {
                hash = (hash * 31 + c) & 0xFFFF;
            }
            PlayerRecord role;
            lock (m_records)
            {
                // A role logging in again keeps its level, exp and titles.
                string roleId = (100000 + hash).ToString();
                if (!m_records.TryGetValue(roleId, out role)) m_records[roleId] = role = new PlayerRecord { roleId = roleId, nickname = account };
            }
            role.entityId = NewEntityId();
            role.mapId = StartMap != null ? StartMap.t_mapId : 1;
            role.position = ParseVector(StartMap != null ? StartMap.t_start_point : null);
            role.direction = ParseVector(StartMap != null ? StartMap.t_start_direction : "0,0,1");
            session.Player = role;
            Log("login " + account + " (server " + req.serverId + "): role " + role.roleId + " in map " + role.mapId);

            session.Send(RES_LOGIN, new LoginResult { result = 0, roleId = role.roleId });
            session.Send((int)Message.ResPlayerInfo.MsgID.eMsgID, PlayerInfo(role));
            session.Send((int)Message.ResPlayerEnterMap.MsgID.eMsgID, EnterMap(role));
        }

        /// <summary>ResPlayerEnterMap for the role where its record stands (line 1).</summary>
        public static Message.ResPlayerEnterMap EnterMap(PlayerRecord role)
        {
            Message.ResPlayerEnterMap enter = new Message.ResPlayerEnterMap();
            enter.mapId = role.mapId;
            enter.entityId = role.entityId;
            enter.position = role.position;
            enter.lineId = 1;
            enter.direction = role.direction;
            return enter;
        }

        /// <summary>Every role that logged in, by role id.</summary>
        readonly Dictionary<string, PlayerRecord> m_records = new Dictionary<string, PlayerRecord>();

        Message.ResPlayerInfo PlayerInfo(PlayerRecord role)
        {
            t_playerBean row;
            PlayerRows.TryGetValue(role.transferLevel + "+" + role.level, out row);
            int maxHp = row != null ? row.t_maxhp : 1200;

            Message.ResPlayerInfo info = new Message.ResPlayerInfo();
            info.roleId = role.roleId;
            info.prefession = role.profession;
            info.nickname = role.nickname;
            info.level = role.level;
            info.transferLevel = role.transferLevel;
            info.fightPower = RoleAnswers.FightPower(row);
            info.gold = 1000;
            info.diamond = 0;
            info.bindDiamond = 100;
            info.speed = 400;
            info.serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The saved role as CRole.InitInstance reads it.
            List<string> titles = role.titles.ConvertAll(t => "{\"key\":" + t + ",\"value\":{\"id\":" + t + ",\"pastTime\":\"-1\"}}");
            info.data = "{\"exp\":" + role.exp + ",\"goodEvil\":0,\"cultivation\":0,\"expToCultivationTimes\":0,\"pkMode\":0,\"goodEvilState\":0,"
                + "\"title\":{\"current\":" + role.title + ",\"titles\":[" + string.Join(",", titles) + "]},"
                + "\"attacker\":{\"skillMgr\":{\"skillManager\":[{\"key\":\"1001\"},{\"key\":\"1002\"}],\"skillExp\":0},"
                + "\"defender\":{\"camp\":1,\"currentHp\":" + maxHp + ",\"Entity\":{\"activityManager\":[]}}},"
                + "\"createTime\":\"" + info.serverTime + "\"}";
            AddLevelProperties(info.properties, row);
            AddProperty(info.properties, 16, maxHp);   // CURRENT_HP: full
            return info;
        }

        /// <summary>A level's HP and attack / defence (t_player row, defaults without one) as the client sets them.</summary>
        public static void AddLevelProperties(List<Message.Property> to, t_playerBean row)
        {
            AddProperty(to, 15, row != null ? row.t_maxhp : 1200);
            AddProperty(to, 109, row != null ? row.t_attack_down : 48);
            AddProperty(to, 110, row != null ? row.t_attack_up : 70);
            AddProperty(to, 9, row != null ? row.t_def_down : 24);
            AddProperty(to, 10, row != null ? row.t_def_up : 35);
        }

        // A CDefender.EPropertyType value with EPropertyFlag.BASE (1).
        static void AddProperty(List<Message.Property> to, int type, float value)
        {
            to.Add(new Message.Property { type = type, valueType = 1, value = value });
        }

        /// <summary>"x,y,z" → Message.KVector3 (zero for missing parts).</summary>
        public static Message.KVector3 ParseVector(string text)
        {
            Message.KVector3 v = new Message.KVector3();
            string[] parts = (text ?? "").Split(',');
            float f;
            if (parts.Length > 0 && float.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) v.x = f;
            if (parts.Length > 1 && float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) v.y = f;
            if (parts.Length > 2 && float.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) v.z = f;
            return v;
        }
    }

    /// <summary>The role a session logged in with; answers read and change it.</summary>
    public class PlayerRecord
    {
        public string roleId;
        public string nickname;
        public int level = 1;
        public int transferLevel;
        public int profession = 1;
        /// <summary>Exp gained within the level; the titles gained and the one worn (0: none).</summary>
        public int exp;
        public List<int> titles = new List<int>();
        public int title;
        public int entityId;
        public int mapId;
        public Message.KVector3 position;
        public Message.KVector3 direction;
    }

    /// <summary>Body of REQ_LOGIN as main.lua encodes it (protobuf: 1 account, 2 serverId).</summary>
    [ProtoContract]
    public class LoginRequest
    {
        [ProtoMember(1)] public string account;
        [ProtoMember(2)] public int serverId;
    }

    /// <summary>Body of RES_LOGIN (protobuf: 1 result, 0 = ok; 2 roleId).</summary>
    [ProtoContract]
    public class LoginResult
    {
        [ProtoMember(1)] public int result;
        [ProtoMember(2)] public string roleId;
    }

    /// <summary>One connected client: a reader thread that cuts frames, and Send for answers.</summary>
    public class GameSession
    {
        const int HEAD_SIZE = 9;
        const int MAX_FRAME_LENGTH = 16 * 1024 * 1024;

        readonly GameTcpServer m_server;
        readonly TcpClient m_client;
        readonly NetworkStream m_stream;
        readonly object m_sendLock = new object();
        int m_closed;

        public PlayerRecord Player;

        internal GameSession(GameTcpServer server, TcpClient client)
        {
            m_server = server;
            m_client = client;
            m_stream = client.GetStream();
        }

        public GameTcpServer Server
        {
            get { return m_server; }
        }

        /// <summary>Sends a protobuf message (type 0).</summary>
        public void Send<T>(int msgId, T msg)
        {
            Send(msgId, GameTcpServer.TYPE_PROTOBUF, GameTcpServer.Serialize(msg));
        }

        /// <summary>Sends one frame; type 1 bodies are read by the client through BinaryStreamReader.</summary>
        public void Send(int msgId, byte type, byte[] body)
        {
            byte[] frame = new byte[HEAD_SIZE + body.Length];
            WriteInt32(frame, 0, frame.Length - 4);
            WriteInt32(frame, 4, msgId);
            frame[8] = type;
            Buffer.BlockCopy(body, 0, frame, HEAD_SIZE, body.Length);
            try
            {
                lock (m_sendLock)
                {
                    m_stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref m_closed, 1) != 0)
            {
                return;
            }
            try
            {
                m_client.Client.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            m_client.Close();
            m_server.OnClosed(this);
        }

        internal void ReadLoop()
        {
            byte[] head = new byte[HEAD_SIZE];
            try
            {
                while (true)
                {
                    if (!ReadFully(head, HEAD_SIZE))
                    {
                        break;
                    }
                    int length = ReadInt32(head, 0);
                    if (length < HEAD_SIZE - 4 || length > MAX_FRAME_LENGTH)
                    {
                        GameTcpServer.Log("bad frame length " + length);
                        break;
                    }
                    int msgId = ReadInt32(head, 4);
                    byte[] body = new byte[length - (HEAD_SIZE - 4)];
                    if (!ReadFully(body, body.Length))
                    {
                        break;
                    }
                    m_server.OnFrame(this, msgId, body);
                }
            }
            catch (Exception)
            {
            }
            Close();
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = m_stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        static void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        static int ReadInt32(byte[] buffer, int offset)
        {
            return buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24);
        }
    }
}
