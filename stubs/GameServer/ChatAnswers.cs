// Stand-in answers for chat: the ids ChatService sends (MessageDefine, BaseEvent) answered
// with the project's own Message classes.
//   ReqSendData          → ResReceiveData to the sender and the players the channel reaches (private: the
//                           receiver; scene and expression: the sender's map; other channels: everyone);
//                           a silenced sender gets ResSilent instead and nothing is passed on.
//   ReqUseTrumpet        → ResUseTrumpet (granted: the stand-in keeps no backpack to take it from).
//   ReqChat (C2S_CHAT)   → ResChat (success while the role has world sends left), then ResSetChatNum.
//   ReqSilent            → ResSilent with the role's mute deadline ("0" when not silenced).
//   ReqPullin/PushoutBlacklist → ResPullinBlacklist (the role id) / ResPushoutBlacklist.
// Silence(roleId, untilMs) silences a role (as a GM would) and tells its sessions with ResSilent.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GameServer
{
    public class ChatAnswers
    {
        /// <summary>World sends a role starts with: the count ChatService starts from (m_worldChatRemainNum).</summary>
        public const int WorldChatNum = 20;

        const int CHANNEL_PRIVATE = 5;   // EChannelType.PrivateChat
        const int CHANNEL_SCENE = 7;     // EChannelType.Scene
        const int CHANNEL_BUBBLE = 9;    // EChannelType.ExpressionAction

        static readonly ConditionalWeakTable<GameTcpServer, ChatAnswers> s_byServer = new ConditionalWeakTable<GameTcpServer, ChatAnswers>();

        readonly GameTcpServer m_server;
        readonly Dictionary<string, long> m_silencedUntil = new Dictionary<string, long>();
        readonly Dictionary<string, int> m_worldChatLeft = new Dictionary<string, int>();

        ChatAnswers(GameTcpServer server)
        {
            m_server = server;
        }

        public static void Register(GameTcpServer server)
        {
            ChatAnswers chat = s_byServer.GetValue(server, s => new ChatAnswers(s));
            lock (server.Answers)
            {
                server.Answers[(int)Message.ReqSendData.MsgID.eMsgID] = chat.AnswerSendData;
                server.Answers[(int)Message.ReqUseTrumpet.MsgID.eMsgID] = chat.AnswerUseTrumpet;
                server.Answers[(int)Message.ReqChat.MsgID.eMsgID] = chat.AnswerChat;
                server.Answers[(int)Message.ReqSilent.MsgID.eMsgID] = chat.AnswerSilent;
                server.Answers[(int)Message.ReqPullinBlacklist.MsgID.eMsgID] = chat.AnswerPullinBlacklist;
                server.Answers[(int)Message.ReqPushoutBlacklist.MsgID.eMsgID] = chat.AnswerPushoutBlacklist;
            }
        }

        /// <summary>The chat state of a server whose constructor registered these answers.</summary>
        public static ChatAnswers Of(GameTcpServer server)
        {
            return s_byServer.GetValue(server, s => new ChatAnswers(s));
        }

        /// <summary>Silences a role until untilMs (Unix milliseconds) and tells its sessions.</summary>
        public void Silence(string roleId, long untilMs)
        {
            lock (m_silencedUntil)
            {
                m_silencedUntil[roleId] = untilMs;
            }
            foreach (GameSession s in m_server.Sessions)
            {
                if (s.Player != null && s.Player.roleId == roleId)
                {
                    SendSilent(s, untilMs);
                }
            }
            GameTcpServer.Log("chat: role " + roleId + " silenced until " + untilMs);
        }

        long SilencedUntil(string roleId)
        {
            long until;
            lock (m_silencedUntil)
            {
                if (roleId == null || !m_silencedUntil.TryGetValue(roleId, out until))
                {
                    return 0;
                }
            }
            return until > DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() ? until : 0;
        }

        static void SendSilent(GameSession session, long untilMs)
        {
            session.Send((int)Message.ResSilent.MsgID.eMsgID, new Message.ResSilent { time = untilMs.ToString() });
        }

        void AnswerSendData(GameSession session, int msgId, byte[] body)
        {
            Message.ReqSendData req = GameTcpServer.Deserialize<Message.ReqSendData>(body);
            if (session.Player == null || req.data == null)
            {
                return;
            }
            long until = SilencedUntil(session.Player.roleId);
            if (until != 0)
            {
                GameTcpServer.Log("chat: " + session.Player.roleId + " is silenced, message not passed on");
                SendSilent(session, until);
                return;
            }

            Message.KChatData data = req.data;
            data.senderId = session.Player.roleId;
            Message.ResReceiveData res = new Message.ResReceiveData();
            res.data = data;
            res.entity = session.Player.entityId;
            int sent = 0;
            foreach (GameSession s in m_server.Sessions)
            {
                if (s.Player == null)
                {
                    continue;
                }
                bool reach;
                if (s == session)
                    reach = true;
                else if (data.channel == CHANNEL_PRIVATE)
                    reach = s.Player.roleId == data.receiverId;
                else if (data.channel == CHANNEL_SCENE || data.channel == CHANNEL_BUBBLE)
                    reach = s.Player.mapId == session.Player.mapId;
                else
                    reach = true;
                if (reach)
                {
                    s.Send((int)Message.ResReceiveData.MsgID.eMsgID, res);
                    sent++;
                }
            }
            GameTcpServer.Log("chat: channel " + data.channel + " from " + data.senderId + " \"" + data.strContent + "\" to " + sent + " player(s)");
        }

        void AnswerUseTrumpet(GameSession session, int msgId, byte[] body)
        {
            bool silenced = session.Player != null && SilencedUntil(session.Player.roleId) != 0;
            session.Send((int)Message.ResUseTrumpet.MsgID.eMsgID, new Message.ResUseTrumpet { success = !silenced });
            GameTcpServer.Log("chat: trumpet " + (silenced ? "refused (silenced)" : "granted"));
        }

        void AnswerChat(GameSession session, int msgId, byte[] body)
        {
            if (session.Player == null)
            {
                return;
            }
            int left;
            lock (m_worldChatLeft)
            {
                if (!m_worldChatLeft.TryGetValue(session.Player.roleId, out left))
                {
                    left = WorldChatNum;
                }
                bool ok = left > 0 && SilencedUntil(session.Player.roleId) == 0;
                if (ok)
                {
                    left--;
                }
                m_worldChatLeft[session.Player.roleId] = left;
                session.Send((int)Message.ResChat.MsgID.eMsgID, new Message.ResChat { success = ok });
            }
            session.Send((int)Message.ResSetChatNum.MsgID.eMsgID, new Message.ResSetChatNum { num = left });
        }

        void AnswerSilent(GameSession session, int msgId, byte[] body)
        {
            SendSilent(session, session.Player != null ? SilencedUntil(session.Player.roleId) : 0);
        }

        void AnswerPullinBlacklist(GameSession session, int msgId, byte[] body)
        {
            Message.ReqPullinBlacklist req = GameTcpServer.Deserialize<Message.ReqPullinBlacklist>(body);
            session.Send((int)Message.ResPullinBlacklist.MsgID.eMsgID, new Message.ResPullinBlacklist { roleID = req.roleId });
        }

        void AnswerPushoutBlacklist(GameSession session, int msgId, byte[] body)
        {
            session.Send((int)Message.ResPushoutBlacklist.MsgID.eMsgID, new Message.ResPushoutBlacklist());
        }
    }
}
