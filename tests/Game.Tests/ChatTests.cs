// Chat. The program runs in-process as the launcher runs it (GameLauncher,
// download server, GameTcpServer with its chat answers on free 127.0.0.1 ports) up to the play state, where
// main.lua's chat section sends its lines; a second IM client of the in-process YouMe service plays the
// other player in the world room. Voice messages go the way ChatWnd's hold-to-talk and ChatVoice's tap do.
// Block words: ChatTools on the t_sensitive_word rows of content/bundles/make_tables.py.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Data.Beans;
using Data.Containers;
using GameServer;
using Tower;
using UnityEngine;
using Xunit;
using YIMEngine;

[Collection("Engine")]
public class ChatTests : IDisposable
{
    readonly string content = TestContent.Find();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "chat-tests-" + Guid.NewGuid().ToString("N"));
    readonly List<string> log = new List<string>();
    readonly List<CChatParam> arrived = new List<CChatParam>();
    readonly List<int> requests = new List<int>();
    readonly object owner = new object();
    GameTcpServer server;
    TestCdn cdn;

    public ChatTests()
    {
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Global.g_eventDispatcher.RemoveEventListenerOfObj(owner);
        NetworkManager.GetInstance().StopNetworkManager();
        MessageHandle.GetInstance().Clear();
        Player.Reset();
        if (cdn != null) cdn.Dispose();
        if (server != null) server.Stop();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    /// <summary>
    /// The chat service set up again after its take-down (leaving the game, entering it again) starts as the
    /// first time, with its channel cool-downs from t_global 10379.
    /// </summary>
    [Fact]
    public void ChatServiceSetUpAgainAfterItsTakeDownStarts()
    {
        Player.Reset();
        Player.Init(content, persistent);
        GameDataManager.Instance.loadAll();
        ChatService chat = new ChatService();
        chat.InitService();
        chat.UninitService();
        chat.InitService();
        chat.UninitService();
    }

    [Fact]
    public void BlockWordsMatchTheSensitiveWordRows()
    {
        Player.Reset();
        Player.Init(content, persistent);
        GameDataManager.Instance.loadAll();
        ChatTools.reg_word = null;
        ChatTools.Initialize();

        Assert.Equal(new[] { "外挂", "代练", "私服" }, ChatTools.m_sensitives);
        Assert.True(EntityToLuaTools.HasBlockWords("出售外挂，便宜"));
        Assert.True(EntityToLuaTools.HasBlockWords("私服开了"));
        Assert.False(EntityToLuaTools.HasBlockWords("大家好"));
        Assert.False(EntityToLuaTools.HasBlockWords("外 挂"));
        // The chat input filters before sending: each row's word becomes ***; an empty line too.
        Assert.Equal("找***，不玩***", ChatTools.ConvertToFilterWords("找代练，不玩私服"));
        Assert.Equal("大家好", ChatTools.ConvertToFilterWords("大家好"));
        Assert.Equal("***", ChatTools.ConvertToFilterWords(""));
    }

    [Fact]
    public void LinesVoiceAndVoiceRoomGoThroughTheProgram_CoolDownAndBanRefuseInsideTheirTime()
    {
        StartProgram();
        Other other = new Other("200001");
        bool switched = false;
        Global.g_eventDispatcher.AddEventListener(EEventID.SwitchState_Event, p => switched = true, owner);
        Assert.True(RunUntil(() => switched, 30), "no role:\n" + string.Join("\n", log));
        string me = CRole.GetInstance().GetRoleId();
        string worldRoom = "ZLLIMChat" + CRole.GetInstance().GetServerID() + EChannelType.World;
        other.im.JoinChatRoom(worldRoom);
        Global.g_eventDispatcher.AddEventListener(EEventID.ChatMsgReceive, p => arrived.Add((CChatParam)p), owner);
        Global.g_eventDispatcher.AddEventListener(EEventID.PrivateChatMsgReceive, p => arrived.Add((CChatParam)p), owner);
        int marquees = 0;
        Global.g_eventDispatcher.AddEventListener(EEventID.OpenMarquee, p => marquees++, owner);
        EntityToLuaTools.InitGameManagerInCS();
        // GameStateInGame.OnEnter starts the joystick and labels before the voice and IM services; after
        // other program runs in this process their singletons can stop it early (not chat's part), so
        // the chat services are started here as OnEnter starts them when it has not got to them.
        RunFor(0.2f);
        if (!YoumeTalkService.GetInstance().Inited)
        {
            YoumeTalkService.GetInstance().Init();
            YoumeIMManager.GetInstance().Init();
        }

        // main.lua's sequence: a world line, a blocked one, an empty one, a private and a trumpet share.
        Assert.True(RunUntil(() => Logged("main.lua: [chat] join voice room"), 20), string.Join("\n", log));
        RunFor(1);
        CChatParam world = arrived.Find(a => a.m_chatData.strContent == "大家好");
        Assert.NotNull(world);
        Assert.Equal(CChatPublic.CHAT_TYPE_WORLD, world.m_chatData.channel);
        Assert.Equal(me, world.m_chatData.senderId);
        Assert.Contains(other.Texts(), d => d.channel == CChatPublic.CHAT_TYPE_WORLD && d.strContent == "大家好");
        Assert.True(Logged("main.lua: [chat] \"出售外挂\" has a blocked word, refused"));
        Assert.True(Logged("main.lua: [chat] empty line, not sent"));
        Assert.DoesNotContain(arrived, a => a.m_chatData.strContent.Contains("外挂") || a.m_chatData.strContent == "***");
        Assert.Contains(arrived, a => a.m_chatData.channel == CChatPublic.CHAT_TYPE_PRIVATE && a.m_chatData.strContent.Contains("我在"));
        // The trumpet waits for the server's ResUseTrumpet, then goes to the world room as a marquee.
        lock (requests) Assert.Contains((int)Message.ReqUseTrumpet.MsgID.eMsgID, requests);
        Assert.Contains(arrived, a => a.m_chatData.channel == CChatPublic.CHAT_TYPE_MAX && a.m_chatData.isMarquee);
        Assert.True(marquees > 0);
        Assert.Contains(other.Texts(), d => d.channel == CChatPublic.CHAT_TYPE_MAX);
        // Joining the voice room reports its members (SDK message → YoumeOnMemberChange → YoumeTalkService).
        Assert.True(Logged("频道所有用户 ：" + me), string.Join("\n", log));

        // Voice, as ChatWnd's hold-to-talk: record, release after 1.5 s, the line goes with the recording.
        arrived.Clear();
        YoumeTalkService.GetInstance().PauseChannel();
        YoumeIMManager.GetInstance().SendAudioMessage((int)EChannelType.World, 2, string.Empty, string.Empty);
        RunFor(1.6f);
        Assert.True(ChatService.GetInstance().ReqSendData((int)EChannelType.World, 2, string.Empty, null, "-1", string.Empty));
        RunFor(0.5f);
        CChatParam mine = arrived.Find(a => a.m_chatData.msgType == 2 && a.m_chatData.senderId == me);
        Assert.NotNull(mine);
        Assert.True(File.Exists(mine.m_chatData.voicePath) && mine.m_chatData.voiceTime >= 1);
        VoiceMessage sent = other.got.Find(m => m is VoiceMessage) as VoiceMessage;
        Assert.NotNull(sent);
        Assert.Equal(2, ChatService.GetInstance().ChatJsonToData(sent.Param).data.msgType);

        // The other player's voice: received, downloaded, then played as ChatVoice's tap plays it.
        YoumeDownLoadCompleteParam download = null;
        Global.g_eventDispatcher.AddEventListener(EEventID.YoumeDownLoadComplete, p => download = (YoumeDownLoadCompleteParam)p, owner);
        ulong id = 0;
        Assert.Equal(ErrorCode.Success, other.im.SendAudioMessage(worldRoom, ChatType.RoomChat, ref id));
        Thread.Sleep(1200);
        other.im.StopAudioMessage(JsonUtility.ToJson(new ChatDataJson { channel = 1, msgType = 2, senderId = "200001", name = "other" }));
        RunFor(0.5f);
        CChatParam theirs = arrived.Find(a => a.m_chatData.msgType == 2 && a.m_chatData.senderId == "200001");
        Assert.NotNull(theirs);
        Assert.True(download != null && download.m_isSuccess && download.m_requestID == id);
        Assert.Equal(theirs.m_chatData.voicePath, download.m_path);
        bool played = false;
        YoumeIMManager.GetInstance().PlayAudio(theirs.m_chatData.voicePath, theirs.m_chatData.voiceTime, path => played = true);
        Assert.True(YoumeIMManager.GetInstance().GetIsPlaying());
        RunFor(theirs.m_chatData.voiceTime + 0.5f);
        Assert.True(played);
        Assert.False(YoumeIMManager.GetInstance().GetIsPlaying());

        // Cool-down and ban timer: a ChatService of its own reads t_global 10379 ("channel+ms") as the
        // shipped game would (the program's one keeps the table it started with).
        System.Collections.IDictionary globals = GameDataManager.Instance.t_globalContainer.getMap();
        globals[10379] = new t_globalBean { t_id = 10379, t_string_param = "1+2000" };
        ChatService chat = new ChatService();
        try
        {
            chat.InitService();
            Assert.True(chat.ReqSendData(1, 1, "第一句"));
            Assert.False(chat.ReqSendData(1, 1, "第二句"));
            lock (log) Assert.Contains(log, l => l.Contains("秒后可以发送消息"));
            RunFor(2.1f);
            Assert.True(chat.ReqSendData(1, 1, "第三句"));
            RunFor(0.3f);
            Assert.Contains(other.Texts(), d => d.strContent == "第一句");
            Assert.DoesNotContain(other.Texts(), d => d.strContent == "第二句");
            Assert.Contains(other.Texts(), d => d.strContent == "第三句");

            // The server silences the role: ResSilent sets the deadline; inside it a line is only shown
            // to the sender, after it the line goes out.
            arrived.Clear();
            long until = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 1500;
            ChatAnswers.Of(server).Silence(me, until);
            Assert.True(RunUntil(() => chat.IsBanned(), 5));
            Assert.True(chat.ReqSendData(5, 1, "悄悄话", null, "200001"));
            RunFor(0.3f);
            Assert.Contains(arrived, a => a.m_chatData.strContent == "悄悄话");
            Assert.DoesNotContain(other.Texts(), d => d.strContent == "悄悄话");
            Assert.True(RunUntil(() => !chat.IsBanned(), 5));
            Assert.True(chat.ReqSendData(5, 1, "解禁了", null, "200001"));
            RunFor(0.3f);
            Assert.Contains(other.Texts(), d => d.channel == CChatPublic.CHAT_TYPE_PRIVATE && d.strContent == "解禁了");
        }
        finally
        {
            chat.UninitService();
            globals.Remove(10379);
        }

        // The scene room follows the role's server and line (the rooms are joined again when the server is
        // set): server 12, line 3 is another room than server 1, line 23, so the role moving from one to the
        // other is not told that it is in that room already.
        CRole role = CRole.GetInstance();
        int serverId = role.GetServerID(), lineId = role.GetLineId();
        try
        {
            role.SetLineId(23);
            role.SetServerID(1);
            lock (log) log.Clear();
            role.SetLineId(3);
            role.SetServerID(12);
            Assert.False(Logged("已经在该房间了"), string.Join("\n", log));
        }
        finally
        {
            role.SetServerID(serverId);
            role.SetLineId(lineId);
        }
    }

    // The other player: a second client of the in-process IM service.
    class Other : MessageListen
    {
        public readonly IMAPI im = new IMAPI();
        public readonly List<MessageInfoBase> got = new List<MessageInfoBase>();

        public Other(string roleId)
        {
            im.SetMessageListen(this);
            im.Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET");
            im.Login(roleId, "123456", string.Empty);
        }

        public List<Message.KChatData> Texts()
        {
            List<Message.KChatData> list = new List<Message.KChatData>();
            foreach (MessageInfoBase m in got)
            {
                TextMessage t = m as TextMessage;
                if (t != null) list.Add(ChatService.GetInstance().ChatJsonToData(t.Content).data);
            }
            return list;
        }

        public void OnRecvMessage(MessageInfoBase message) { got.Add(message); }
        public void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, ulong forbidEndTime) { }
        public void OnStartSendAudioMessage(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration) { }
        public void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, bool isForbidRoom, int reasonType, ulong forbidEndTime) { }
        public void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText) { }
        public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList) { }
    }

    // The game server (chat answers included) and a download server whose lists point at it; the client
    // is pointed at the download server by a persistent localconfig.json. Then GameLauncher, as the
    // first scene creates it.
    void StartProgram()
    {
        server = new GameTcpServer(content);
        server.Received += (s, id, body) => { lock (requests) requests.Add(id); };
        int gamePort = server.Start(0);
        cdn = new TestCdn(Path.Combine(content, "cdn"), gamePort);
        cdn.WriteLocalConfig(content, persistent);
        // A program run before this one in the process left its process-wide singletons behind: its
        // server list (main.lua would connect to that one's port), its IM and voice components (on the
        // destroyed launcher object, with their joined rooms) and the IM client logged in; StartLauncher
        // drops the window framework whose UI root (built once, on its first use) went with the old scene.
        BindingFlags statics = BindingFlags.Static | BindingFlags.NonPublic;
        typeof(ServerList).GetField("content", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ServerList.Singleton, null);
        typeof(YoumeIMManager).GetField("_instance", statics).SetValue(null, null);
        typeof(YoumeTalkService).GetField("_instance", statics).SetValue(null, null);
        IMAPI.Instance().Logout();
        TestContent.StartLauncher(content, persistent);
    }

    bool RunUntil(Func<bool> done, float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            if (Player.HasQuit || clock.Elapsed.TotalSeconds > seconds) return false;
            Player.Frame(0.03f);
            Thread.Sleep(10);
        }
        return true;
    }

    void RunFor(float seconds)
    {
        RunUntil(() => false, seconds);
    }

    bool Logged(string start)
    {
        lock (log) return log.Exists(l => l.StartsWith(start));
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (log) log.Add(condition);
    }
}
