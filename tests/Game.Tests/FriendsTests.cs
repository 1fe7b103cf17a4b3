// Friends: FriendsService against the game server stand-in (GameTcpServer with
// FriendsAnswers) on a free 127.0.0.1 port, in one process. Requests go out the way Lua sends them
// (EntityToLuaTools.ReqFriendService) or the windows do (ReqHandleApply as ApplyListItem, ReqInviteTeam
// as FriendsWnd); answers come back through GameManagerInCS's pump, and the Lua share of the queue (the
// log-in answer) is read as main.lua's reader would. The other player is a second client on a plain
// socket (Other), or the server's resident other player (FriendsAnswers.OtherRoleId).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using Message;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FriendsTests : IDisposable
{
    readonly string content = TestContent.Find();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "friends-tests-" + Guid.NewGuid().ToString("N"));
    readonly GameTcpServer server;
    readonly GameManagerInCS pump;
    readonly List<KeyValuePair<int, byte[]>> received = new List<KeyValuePair<int, byte[]>>();
    readonly object owner = new object();
    readonly string me;
    Other other;

    public FriendsTests()
    {
        Player.Reset();
        Player.Init(content, persistent);
        FriendsService.GetInstance().UninitService();
        FriendsService.GetInstance().InitService();
        pump = new GameObject("GameManagerInCS").AddComponent<GameManagerInCS>();
        server = NetworkTests.Connect(content, received);
        NetworkTests.Wait(() => LuaShare().Contains(1000));
        NetworkManager.GetInstance().SendToGame(GameTcpServer.REQ_LOGIN, GameTcpServer.Serialize(new LoginRequest { account = "tester" }));
        NetworkTests.Wait(() => server.Sessions.Any(s => s.Player != null));
        me = server.Sessions.Single().Player.roleId;
        // Until the lists sent after the log-in are in.
        bool lists = false;
        Global.g_eventDispatcher.AddEventListener((EEventID)ResFriendList.MsgID.eMsgID, p => lists = true, owner);
        Pump(() => lists);
    }

    public void Dispose()
    {
        FriendsService.GetInstance().UninitService();
        Global.g_eventDispatcher.RemoveEventListenerOfObj(owner);
        if (other != null) other.Close();
        NetworkManager.GetInstance().StopNetworkManager();
        server.Stop();
        MessageHandle.GetInstance().Clear();
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    [Fact]
    public void ApplyAcceptedByTheOtherPlayerMakesItAnOnlineFriend_ThatGoesOfflineWhenItLeaves()
    {
        other = new Other(server.Port, "other");
        FriendsService friends = FriendsService.GetInstance();

        EntityToLuaTools.ReqFriendService(FriendReqType.AddFriend, other.RoleId, false);
        ResAddApplyFriend apply = other.WaitFor<ResAddApplyFriend>();
        Assert.Equal(me, apply.applyInfo.roleId);
        Assert.Equal("tester", apply.applyInfo.roleName);
        ReqHandleApply accept = new ReqHandleApply { isApply = true };
        accept.roleIds.Add(me);
        other.Send((int)ReqHandleApply.MsgID.eMsgID, accept);

        Pump(() => friends.GetOnlineList().Count == 1);
        Assert.Equal(other.RoleId, friends.GetOnlineList()[0].m_friendData.roleId);
        Assert.Equal((int)FriendType.FRIEND, friends.GetOnlineList()[0].m_type);
        Assert.Empty(friends.GetOfflineList());
        FriendBaseData[] toLua = EntityToLuaTools.GetOnLineList();
        Assert.Equal("other", Assert.Single(toLua).roleName);
        Assert.Equal(me, other.WaitFor<ResAddFriend>().friendData.roleId);

        // The other player logs out: the server's refresh moves it to the offline list.
        other.Close();
        Pump(() => friends.GetOfflineList().Count == 1);
        Assert.Empty(friends.GetOnlineList());
        Assert.Equal((int)EFriendOnLineState.OP_FRIEND_OFF, friends.GetOfflineList()[0].m_friendData.onlineState);
        Assert.Empty(EntityToLuaTools.GetOnLineList());
    }

    [Fact]
    public void AnApplyToTheRoleIsCountedAndARefusedOneLeavesNoFriend_AndApplyingToOneselfOrAFriendIsRefused()
    {
        other = new Other(server.Port, "other");
        FriendsService friends = FriendsService.GetInstance();
        int updates = 0;
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateApplyFriendList, p => updates++, owner);

        other.Send((int)ReqApplyAddFriend.MsgID.eMsgID, new ReqApplyAddFriend { roleID = me });
        Pump(() => EntityToLuaTools.GetApplyListNum() == 1);
        Assert.Equal(1, updates);
        Assert.Equal(other.RoleId, friends.GetApplyList()[0].roleId);

        // Refused as ApplyListItem's button does: gone at once, and no friend on either side.
        FriendsService.GetInstance().ReqHandleApply(false, new List<string> { other.RoleId });
        Assert.Equal(0, EntityToLuaTools.GetApplyListNum());

        // Applying to oneself, and to the resident other player twice: the second apply finds a friend.
        EntityToLuaTools.ReqFriendService(FriendReqType.AddFriend, me, false);
        EntityToLuaTools.ReqFriendService(FriendReqType.AddFriend, FriendsAnswers.OtherRoleId, false);
        EntityToLuaTools.ReqFriendService(FriendReqType.AddFriend, FriendsAnswers.OtherRoleId, false);
        // The recommendations are answered after all of these: by then every answer to them is in.
        friends.ReqFriendsRecommended();
        Pump(() => friends.GetRecList().Count > 0);

        Assert.Equal(new[] { FriendsAnswers.OtherRoleId }, friends.GetOnlineList().Select(f => f.m_friendData.roleId));
        Assert.Equal(new[] { other.RoleId }, friends.GetRecList().Select(f => f.roleId));
        Assert.Equal(0, EntityToLuaTools.GetApplyListNum());
        Assert.Empty(friends.GetOfflineList());
    }

    [Fact]
    public void RemovedFriendLeavesTheLists_BlacklistHoldsTheRoleUntilTakenOff_AndATeamInviteReachesTheServer()
    {
        FriendsService friends = FriendsService.GetInstance();
        string them = FriendsAnswers.OtherRoleId;
        EntityToLuaTools.ReqFriendService(FriendReqType.AddFriend, them, false);
        Pump(() => friends.GetOnlineList().Count == 1);

        // FriendsWnd's team button.
        ChatService.GetInstance().ReqInviteTeam(them);
        NetworkTests.Wait(() => { lock (received) return received.Any(r => r.Key == (int)ReqInviteTeam.MsgID.eMsgID); });
        lock (received) Assert.Equal(new[] { them }, GameTcpServer.Deserialize<ReqInviteTeam>(received.Last(r => r.Key == (int)ReqInviteTeam.MsgID.eMsgID).Value).roleIds);

        // With the confirmation asked for, nothing is sent yet.
        int tips = 0;
        Global.g_eventDispatcher.AddEventListener(EEventID.FriendTips, p => tips++, owner);
        EntityToLuaTools.ReqFriendService(FriendReqType.RemoveFriend, them, true);
        Assert.Equal(1, tips);
        EntityToLuaTools.ReqFriendService(FriendReqType.RemoveFriend, them, false);
        Pump(() => friends.GetOnlineList().Count == 0);
        Assert.Null(friends.FindRoleId(them));

        EntityToLuaTools.ReqFriendService(FriendReqType.AddBlacklist, them, false);
        Pump(() => friends.GetOnlineBlackList().Count == 1);
        Assert.True(friends.GetIsBlackList(them));
        Assert.Equal((int)FriendType.BLACKLIST, friends.GetOnlineBlackList()[0].m_type);

        EntityToLuaTools.ReqFriendService(FriendReqType.RomveBlacklist, them, false);
        Pump(() => friends.GetOnlineBlackList().Count == 0);
        Assert.False(friends.GetIsBlackList(them));
        Assert.Empty(friends.GetOnlineList());
    }

    // The Lua share of the queue, as main.lua's netRead reads it: the ids read now.
    List<int> LuaShare()
    {
        List<int> ids = new List<int>();
        for (int i = 0; i < 50; i++)
        {
            int id, code, len;
            object body;
            MessageHandle.GetInstance().GetMessage(out id, out code, out body, out len, false);
            if (id == 0) break;
            ids.Add(id);
        }
        return ids;
    }

    // Runs the C# pump and reads the Lua share until done.
    void Pump(Func<bool> done)
    {
        bool seen = false;
        NetworkTests.Wait(() => { pump.FixedUpdate(); seen |= done(); LuaShare(); return seen; });
    }

    // The other player's client: logs in on its own socket and keeps every frame it gets
    // (frame: int32 length = 5 + body, int32 id, byte type, body; little-endian).
    internal class Other
    {
        readonly TcpClient client = new TcpClient();
        readonly List<KeyValuePair<int, byte[]>> frames = new List<KeyValuePair<int, byte[]>>();
        public readonly string RoleId;

        public Other(int port, string account)
        {
            client.Connect("127.0.0.1", port);
            new Thread(Read) { IsBackground = true }.Start();
            Send(GameTcpServer.REQ_LOGIN, new LoginRequest { account = account });
            RoleId = WaitFor<LoginResult>(GameTcpServer.RES_LOGIN).roleId;
        }

        public void Send<T>(int id, T msg)
        {
            byte[] body = GameTcpServer.Serialize(msg);
            byte[] frame = new byte[9 + body.Length];
            BitConverter.GetBytes(5 + body.Length).CopyTo(frame, 0);
            BitConverter.GetBytes(id).CopyTo(frame, 4);
            body.CopyTo(frame, 9);
            client.GetStream().Write(frame, 0, frame.Length);
        }

        public T WaitFor<T>()
        {
            return WaitFor<T>(Convert.ToInt32(typeof(T).GetNestedType("MsgID").GetField("eMsgID").GetValue(null)));
        }

        T WaitFor<T>(int id)
        {
            return GameTcpServer.Deserialize<T>(WaitForBody(id));
        }

        /// <summary>The body of the first frame with this id (binary frames too).</summary>
        public byte[] WaitForBody(int id)
        {
            byte[] body = null;
            NetworkTests.Wait(() => { lock (frames) body = frames.Where(f => f.Key == id).Select(f => f.Value).FirstOrDefault(); return body != null; });
            return body;
        }

        public void Close()
        {
            client.Close();
        }

        void Read()
        {
            try
            {
                NetworkStream s = client.GetStream();
                byte[] head = new byte[9];
                while (ReadFully(s, head))
                {
                    byte[] body = new byte[BitConverter.ToInt32(head, 0) - 5];
                    if (!ReadFully(s, body)) break;
                    lock (frames) frames.Add(new KeyValuePair<int, byte[]>(BitConverter.ToInt32(head, 4), body));
                }
            }
            catch (Exception) { }
        }

        static bool ReadFully(NetworkStream s, byte[] buffer)
        {
            for (int read = 0; read < buffer.Length; )
            {
                int n = s.Read(buffer, read, buffer.Length - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }
    }
}
