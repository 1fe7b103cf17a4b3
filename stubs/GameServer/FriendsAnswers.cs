// Stand-in for the game server's friend service and the team invite: per role the
// friend, stranger, black and apply lists, kept for the server's lifetime. It answers FriendsService's
// requests (1242101-1242110) with the Res* messages its handlers read (1241101-1241112, 1242109), sends
// the lists after log-in, and tells a role's friends and strangers when it goes on or off line.
// The other player: every role logged in on the server, plus one resident role that the server plays
// itself (OtherRoleId): it accepts an apply to it and greets its new friend with a private line, and applies
// again to a role that takes it off its blacklist, as its player would. Refused (logged, nothing sent, as the client has no error message for it): applying to
// oneself, to an unknown role, to a friend, to a role that blacklisted the applicant, or a second time.
using System;
using System.Collections.Generic;
using System.Threading;
using Message;

namespace GameServer
{
    public class FriendsAnswers
    {
        public const string OtherRoleId = "200001";
        public const string OtherRoleName = "路人甲";

        /// <summary>One role's lists (role ids, in the order they were added).</summary>
        public class Lists
        {
            public readonly List<string> friends = new List<string>();
            public readonly List<string> strangers = new List<string>();
            public readonly List<string> black = new List<string>();
            /// <summary>Roles that applied to this role and wait for its answer.</summary>
            public readonly List<string> applies = new List<string>();
            /// <summary>Roles this role invited to its team.</summary>
            public readonly List<string> teamInvites = new List<string>();
        }

        readonly GameTcpServer m_server;
        readonly object m_lock = new object();
        readonly Dictionary<string, Lists> m_lists = new Dictionary<string, Lists>();
        /// <summary>Every role seen (logged in or resident), kept after it logs out.</summary>
        readonly Dictionary<string, PlayerRecord> m_roles = new Dictionary<string, PlayerRecord>();
        readonly Dictionary<string, long> m_offlineTime = new Dictionary<string, long>();
        HashSet<string> m_online = new HashSet<string>();
        Timer m_onlineWatch;

        public static void Register(GameTcpServer server)
        {
            FriendsAnswers f = new FriendsAnswers(server);
            server.Answers[(int)ReqFriendsRecommended.MsgID.eMsgID] = f.AnswerRecommended;
            server.Answers[(int)ReqApplyAddFriend.MsgID.eMsgID] = (s, id, b) => f.Apply(s, GameTcpServer.Deserialize<ReqApplyAddFriend>(b).roleID);
            server.Answers[(int)ReqApplyAddFriendByName.MsgID.eMsgID] = (s, id, b) => f.Apply(s, f.FindByName(GameTcpServer.Deserialize<ReqApplyAddFriendByName>(b).roleName));
            server.Answers[(int)ReqHandleApply.MsgID.eMsgID] = f.AnswerHandleApply;
            server.Answers[(int)ReqRemoveFriend.MsgID.eMsgID] = (s, id, b) => f.RemoveFriend(s, GameTcpServer.Deserialize<ReqRemoveFriend>(b).roleId);
            server.Answers[(int)ReqAddBlacklist.MsgID.eMsgID] = (s, id, b) => f.AddBlacklist(s, GameTcpServer.Deserialize<ReqAddBlacklist>(b).roleId);
            server.Answers[(int)ReqRemoveBlacklist.MsgID.eMsgID] = (s, id, b) => f.RemoveBlacklist(s, GameTcpServer.Deserialize<ReqRemoveBlacklist>(b).friendRoleID);
            server.Answers[(int)ReqAddStranger.MsgID.eMsgID] = f.AnswerAddStranger;
            server.Answers[(int)ReqRemoveStranger.MsgID.eMsgID] = (s, id, b) => f.RemoveStranger(s, GameTcpServer.Deserialize<ReqRemoveStranger>(b).friendRoleId);
            server.Answers[(int)ReqInviteTeam.MsgID.eMsgID] = f.AnswerInviteTeam;
            // The lists go to the client right after the log-in answer.
            Answer login = server.Answers[GameTcpServer.REQ_LOGIN];
            server.Answers[GameTcpServer.REQ_LOGIN] = (s, id, b) => { login(s, id, b); f.SendFriendList(s); };
        }

        FriendsAnswers(GameTcpServer server)
        {
            m_server = server;
            PlayerRecord other = new PlayerRecord();
            other.roleId = OtherRoleId;
            other.nickname = OtherRoleName;
            other.level = 10;
            other.profession = 2;
            m_roles[OtherRoleId] = other;
            m_online.Add(OtherRoleId);
            m_onlineWatch = new Timer(_ => WatchOnline(), null, 500, 500);
        }

        /// <summary>A role's lists (created empty).</summary>
        Lists ListsOf(string roleId)
        {
            lock (m_lock)
            {
                Lists l;
                if (!m_lists.TryGetValue(roleId, out l))
                {
                    l = new Lists();
                    m_lists[roleId] = l;
                }
                return l;
            }
        }

        FriendData Data(string roleId)
        {
            PlayerRecord r = m_roles[roleId];
            FriendData d = new FriendData();
            d.roleId = r.roleId;
            d.roleName = r.nickname;
            d.profession = r.profession;
            d.transLevel = r.transferLevel;
            d.level = r.level;
            bool online = m_online.Contains(roleId);
            d.onlineState = online ? (int)Tower.EFriendOnLineState.OP_FRIEND_ON : (int)Tower.EFriendOnLineState.OP_FRIEND_OFF;
            long off;
            d.offlineTime = !online && m_offlineTime.TryGetValue(roleId, out off) ? off.ToString() : "0";
            return d;
        }

        GameSession SessionOf(string roleId)
        {
            foreach (GameSession s in m_server.Sessions)
            {
                if (s.Player != null && s.Player.roleId == roleId)
                {
                    return s;
                }
            }
            return null;
        }

        void SendTo(string roleId, int msgId, object msg)
        {
            GameSession s = SessionOf(roleId);
            if (s != null)
            {
                s.Send(msgId, GameTcpServer.TYPE_PROTOBUF, GameTcpServer.Serialize(msg));
            }
        }

        string FindByName(string name)
        {
            lock (m_lock)
            {
                foreach (PlayerRecord r in m_roles.Values)
                {
                    if (r.nickname == name)
                    {
                        return r.roleId;
                    }
                }
            }
            return null;
        }

        /// <summary>Log-in: the role's four lists (ResFriendList), and its friends learn it is on line.</summary>
        public void SendFriendList(GameSession session)
        {
            if (session.Player == null)
            {
                return;
            }
            string me = session.Player.roleId;
            ResFriendList msg = new ResFriendList();
            lock (m_lock)
            {
                m_roles[me] = session.Player;
                Lists l = ListsOf(me);
                foreach (string id in l.friends) msg.friendList.Add(Data(id));
                foreach (string id in l.strangers) msg.strangerList.Add(Data(id));
                foreach (string id in l.black) msg.blackList.Add(Data(id));
                foreach (string id in l.applies) msg.applyList.Add(Data(id));
            }
            session.Send((int)ResFriendList.MsgID.eMsgID, msg);
            GameTcpServer.Log("friends: list for " + me + ": " + msg.friendList.Count + " friends, " + msg.strangerList.Count
                + " strangers, " + msg.blackList.Count + " blacklisted, " + msg.applyList.Count + " applies");
            WatchOnline();
        }

        /// <summary>Sends ResRefreshFriendData to whoever lists a role that came on or went off line.</summary>
        void WatchOnline()
        {
            lock (m_lock)
            {
                HashSet<string> now = new HashSet<string> { OtherRoleId };
                foreach (GameSession s in m_server.Sessions)
                {
                    if (s.Player != null) now.Add(s.Player.roleId);
                }
                List<string> changed = new List<string>();
                foreach (string id in now) if (!m_online.Contains(id)) changed.Add(id);
                foreach (string id in m_online) if (!now.Contains(id)) { changed.Add(id); m_offlineTime[id] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
                m_online = now;
                foreach (string id in changed)
                {
                    if (!m_roles.ContainsKey(id)) continue;
                    foreach (KeyValuePair<string, Lists> owner in m_lists)
                    {
                        if (owner.Value.friends.Contains(id) || owner.Value.strangers.Contains(id))
                        {
                            ResRefreshFriendData refresh = new ResRefreshFriendData();
                            refresh.friendData = Data(id);
                            SendTo(owner.Key, (int)ResRefreshFriendData.MsgID.eMsgID, refresh);
                        }
                    }
                    GameTcpServer.Log("friends: " + id + (now.Contains(id) ? " on line" : " off line"));
                }
            }
        }

        void AnswerRecommended(GameSession session, int msgId, byte[] body)
        {
            string me = session.Player.roleId;
            ResFriendsRecommended msg = new ResFriendsRecommended();
            lock (m_lock)
            {
                Lists l = ListsOf(me);
                foreach (string id in m_roles.Keys)
                {
                    if (msg.recommends.Count < 4 && id != me && !l.friends.Contains(id) && !l.black.Contains(id))
                    {
                        msg.recommends.Add(Data(id));
                    }
                }
            }
            session.Send((int)ResFriendsRecommended.MsgID.eMsgID, msg);
            GameTcpServer.Log("friends: " + msg.recommends.Count + " recommended to " + me);
        }

        void Refuse(string me, string what)
        {
            GameTcpServer.Log("friends: refused " + what + " from " + me);
        }

        /// <summary>An apply to a role: it waits in that role's apply list (ResAddApplyFriend if it is on line).</summary>
        public void Apply(GameSession session, string target)
        {
            string me = session.Player.roleId;
            lock (m_lock)
            {
                m_roles[me] = session.Player;
                if (target == null || !m_roles.ContainsKey(target)) { Refuse(me, "an apply to an unknown role " + target); return; }
                if (target == me) { Refuse(me, "an apply to itself"); return; }
                Lists mine = ListsOf(me), theirs = ListsOf(target);
                if (mine.friends.Contains(target)) { Refuse(me, "an apply to its friend " + target); return; }
                if (theirs.black.Contains(me)) { Refuse(me, "an apply to " + target + ", who blacklisted it"); return; }
                if (theirs.applies.Contains(me)) { Refuse(me, "a second apply to " + target); return; }
                // An apply to a role that applied first is its answer.
                if (mine.applies.Contains(target))
                {
                    mine.applies.Remove(target);
                    MakeFriends(me, target);
                    return;
                }
                theirs.applies.Add(me);
                GameTcpServer.Log("friends: " + me + " applies to " + target);
                if (target == OtherRoleId)
                {
                    // The resident other player answers at once: yes.
                    theirs.applies.Remove(me);
                    GameTcpServer.Log("friends: " + target + " accepts the apply of " + me);
                    MakeFriends(target, me);
                    return;
                }
                ResAddApplyFriend apply = new ResAddApplyFriend();
                apply.applyInfo = Data(me);
                SendTo(target, (int)ResAddApplyFriend.MsgID.eMsgID, apply);
            }
        }

        void AnswerHandleApply(GameSession session, int msgId, byte[] body)
        {
            ReqHandleApply req = GameTcpServer.Deserialize<ReqHandleApply>(body);
            string me = session.Player.roleId;
            lock (m_lock)
            {
                Lists mine = ListsOf(me);
                foreach (string id in req.roleIds)
                {
                    if (!mine.applies.Remove(id)) { Refuse(me, "an answer to no apply from " + id); continue; }
                    GameTcpServer.Log("friends: " + me + (req.isApply ? " accepts" : " refuses") + " the apply of " + id);
                    if (req.isApply && !mine.friends.Contains(id))
                    {
                        MakeFriends(me, id);
                    }
                }
            }
        }

        /// <summary>Both become friends (leaving each other's stranger lists); each on-line side gets ResAddFriend.</summary>
        void MakeFriends(string a, string b)
        {
            Befriend(a, b);
            Befriend(b, a);
            GameTcpServer.Log("friends: " + a + " and " + b + " are friends");
            if (a == OtherRoleId || b == OtherRoleId)
            {
                Greet(a == OtherRoleId ? b : a);
            }
        }

        void Befriend(string owner, string friend)
        {
            Lists l = ListsOf(owner);
            l.applies.Remove(friend);
            if (l.strangers.Remove(friend))
            {
                ResRemoveStranger gone = new ResRemoveStranger();
                gone.strangerRoleId = friend;
                SendTo(owner, (int)ResRemoveStranger.MsgID.eMsgID, gone);
            }
            l.friends.Add(friend);
            ResAddFriend add = new ResAddFriend();
            add.friendData = Data(friend);
            SendTo(owner, (int)ResAddFriend.MsgID.eMsgID, add);
        }

        /// <summary>The resident other player's private line to its new friend (ResReceiveData on the private channel).</summary>
        void Greet(string roleId)
        {
            PlayerRecord other = m_roles[OtherRoleId];
            KChatData data = new KChatData();
            data.senderId = other.roleId;
            data.name = other.nickname;
            data.occupation = other.profession;
            data.level = other.level;
            data.fashionType = 1;
            data.channel = Tower.CChatPublic.CHAT_TYPE_PRIVATE;
            data.receiverId = roleId;
            data.receiverName = m_roles[roleId].nickname;
            data.msgType = 1;
            data.strContent = "你好, " + data.receiverName;
            data.strMarqueeContent = "";
            data.voicePath = "";
            data.isShowMsg = true;
            ResReceiveData msg = new ResReceiveData();
            msg.data = data;
            SendTo(roleId, (int)ResReceiveData.MsgID.eMsgID, msg);
            GameTcpServer.Log("friends: " + other.roleId + " says to " + roleId + ": " + data.strContent);
        }

        public void RemoveFriend(GameSession session, string target)
        {
            string me = session.Player.roleId;
            lock (m_lock)
            {
                if (!ListsOf(me).friends.Contains(target)) { Refuse(me, "removing " + target + ", who is no friend"); return; }
                Unfriend(me, target);
                Unfriend(target, me);
                GameTcpServer.Log("friends: " + me + " and " + target + " are no longer friends");
            }
        }

        void Unfriend(string owner, string friend)
        {
            if (ListsOf(owner).friends.Remove(friend))
            {
                ResRemoveFriend msg = new ResRemoveFriend();
                msg.roleID = friend;
                SendTo(owner, (int)ResRemoveFriend.MsgID.eMsgID, msg);
            }
        }

        /// <summary>Blacklisting ends a friendship, drops the stranger entry and the applies between the two.</summary>
        public void AddBlacklist(GameSession session, string target)
        {
            string me = session.Player.roleId;
            lock (m_lock)
            {
                Lists mine = ListsOf(me);
                if (target == me || !m_roles.ContainsKey(target)) { Refuse(me, "blacklisting " + target); return; }
                if (mine.black.Contains(target)) { Refuse(me, "blacklisting " + target + " twice"); return; }
                if (mine.friends.Contains(target))
                {
                    Unfriend(me, target);
                    Unfriend(target, me);
                }
                RemoveStranger(session, target, false);
                mine.applies.Remove(target);
                ListsOf(target).applies.Remove(me);
                mine.black.Add(target);
                ResAddBlacklist msg = new ResAddBlacklist();
                msg.friendData = Data(target);
                session.Send((int)ResAddBlacklist.MsgID.eMsgID, msg);
                GameTcpServer.Log("friends: " + me + " blacklists " + target);
            }
        }

        public void RemoveBlacklist(GameSession session, string target)
        {
            string me = session.Player.roleId;
            lock (m_lock)
            {
                Lists mine = ListsOf(me);
                if (!mine.black.Remove(target)) { Refuse(me, "taking " + target + " off a blacklist it is not on"); return; }
                ResRemoveBlacklist msg = new ResRemoveBlacklist();
                msg.blacklistId = target;
                session.Send((int)ResRemoveBlacklist.MsgID.eMsgID, msg);
                GameTcpServer.Log("friends: " + me + " takes " + target + " off its blacklist");
                if (target == OtherRoleId && !mine.applies.Contains(target))
                {
                    mine.applies.Add(target);
                    ResAddApplyFriend apply = new ResAddApplyFriend();
                    apply.applyInfo = Data(target);
                    session.Send((int)ResAddApplyFriend.MsgID.eMsgID, apply);
                    GameTcpServer.Log("friends: " + target + " applies to " + me + " again");
                }
            }
        }

        /// <summary>A stranger entry (for a role that is neither friend nor blacklisted); with isPrivateChat the client opens the chat window (ResPrivateChat).</summary>
        void AnswerAddStranger(GameSession session, int msgId, byte[] body)
        {
            ReqAddStranger req = GameTcpServer.Deserialize<ReqAddStranger>(body);
            string me = session.Player.roleId;
            string target = req.strangerRoleId;
            lock (m_lock)
            {
                Lists mine = ListsOf(me);
                if (target == me || target == null || !m_roles.ContainsKey(target)) { Refuse(me, "a stranger entry for " + target); return; }
                if (!mine.friends.Contains(target) && !mine.strangers.Contains(target) && !mine.black.Contains(target))
                {
                    mine.strangers.Add(target);
                    ResAddStranger add = new ResAddStranger();
                    add.stranger = Data(target);
                    session.Send((int)ResAddStranger.MsgID.eMsgID, add);
                    GameTcpServer.Log("friends: " + target + " is a stranger of " + me);
                }
            }
            if (req.isPrivateChat)
            {
                ResPrivateChat chat = new ResPrivateChat();
                chat.roleId = target;
                session.Send((int)ResPrivateChat.MsgID.eMsgID, chat);
            }
        }

        public void RemoveStranger(GameSession session, string target, bool logRefusal = true)
        {
            string me = session.Player.roleId;
            lock (m_lock)
            {
                if (!ListsOf(me).strangers.Remove(target))
                {
                    if (logRefusal) Refuse(me, "removing " + target + ", who is no stranger");
                    return;
                }
                ResRemoveStranger msg = new ResRemoveStranger();
                msg.strangerRoleId = target;
                session.Send((int)ResRemoveStranger.MsgID.eMsgID, msg);
            }
        }

        /// <summary>
        /// Team invite (ChatService.ReqInviteTeam): kept with the inviter for each invited role that exists.
        /// The team itself is Lua's (10812xx), and no message class for the invitee's notice is in src/.
        /// </summary>
        void AnswerInviteTeam(GameSession session, int msgId, byte[] body)
        {
            ReqInviteTeam req = GameTcpServer.Deserialize<ReqInviteTeam>(body);
            string me = session.Player.roleId;
            lock (m_lock)
            {
                foreach (string id in req.roleIds)
                {
                    if (id == me || !m_roles.ContainsKey(id)) { Refuse(me, "a team invite to " + id); continue; }
                    Lists mine = ListsOf(me);
                    if (!mine.teamInvites.Contains(id)) mine.teamInvites.Add(id);
                    GameTcpServer.Log("team: invite from " + me + " passed to " + id + (SessionOf(id) != null || id == OtherRoleId ? "" : " (off line)"));
                }
            }
        }
    }
}
