// Network: the client's socket threads (NetworkManager → AsyncSocket) against
// the game server stand-in's TCP half (stubs/GameServer GameTcpServer) on a free 127.0.0.1 port, in one
// process. MessageHandle queues what arrives; GameManagerInCS's pump reads the C# share (hundreds digit 1)
// and main.lua's reader (netRead, through the MessageHandle/NetworkManager Wraps) the Lua share.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;

/// <summary>
/// NetworkManager, MessageHandle, Player and the event dispatcher are reached as shared instances.
/// These tests therefore sit in the Engine collection, so they never run in parallel with other
/// tests there.
/// </summary>
[Collection("Engine")]
public class NetworkTests : IDisposable
{
    readonly string content = TestContent.Find();
    /// <summary>
    /// A new directory per test instance, so one run's persistent data never meets another's;
    /// Dispose deletes it.
    /// </summary>
    readonly string persistent = Path.Combine(Path.GetTempPath(), "network-tests-" + Guid.NewGuid().ToString("N"));
    readonly GameTcpServer server;
    /// <summary>
    /// Each frame the server receives, as (message id, body). The server's handler adds to it, so
    /// every access locks the list.
    /// </summary>
    readonly List<KeyValuePair<int, byte[]>> received = new List<KeyValuePair<int, byte[]>>();
    /// <summary>
    /// Owner key for this test's event listeners, so Dispose removes exactly those.
    /// </summary>
    readonly object owner = new object();
    LuaState lua;

    /// <summary>
    /// xunit makes a new instance per test, so each test starts from a reset Player and a newly
    /// started server.
    /// </summary>
    public NetworkTests()
    {
        Player.Reset();
        Player.Init(content, persistent);
        server = Connect(content, received);
    }

    // The in-process game server on a free port, every frame it gets kept in received, and the client's
    // network started and connecting to it.
    internal static GameTcpServer Connect(string content, List<KeyValuePair<int, byte[]>> received)
    {
        GameTcpServer server = new GameTcpServer(content);
        // The handler runs on the server's side, hence the lock around the shared list.
        server.Received += (s, id, body) => { lock (received) received.Add(new KeyValuePair<int, byte[]>(id, body)); };
        // Port 0 lets the server pick a free port, which Start returns for the client to connect
        // to.
        int port = server.Start(0);
        NetworkManager.GetInstance().StartNetworkManager();
        // The connect result is queued rather than returned; WaitConnected waits for the queued id
        // 1000.
        MessageHandle.GetInstance().BeginConnect("127.0.0.1", port);
        return server;
    }

    public void Dispose()
    {
        // Stops the client network before the server, then clears queued messages so none carry
        // into the next test. It then removes this test's listeners and disposes the Lua state if
        // a test made one.
        NetworkManager.GetInstance().StopNetworkManager();
        server.Stop();
        MessageHandle.GetInstance().Clear();
        Global.g_eventDispatcher.RemoveEventListenerOfObj(owner);
        if (lua != null) lua.Dispose();
        Player.Reset();
        // A deletion that fails with IOException, such as from a file still in use, is ignored so
        // cleanup never fails the test.
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    [Fact]
    public void MessageSentWithSendToGameArrivesWithItsIdAndBody()
    {
        WaitConnected();
        byte[] body = { 8, 1, 16, 2 };
        // Larger than the send thread's first frame buffer and the socket's receive buffer.
        byte[] big = new byte[70000];
        // A non-zero last byte shows that the whole 70000-byte body arrived, not a zero-filled
        // prefix.
        big[69999] = 7;

        NetworkManager.GetInstance().SendToGame(101202, body);
        NetworkManager.GetInstance().SendToGame(4242, big);

        // Frames with id 0 are left out of both the count and the comparison; the two sent frames
        // must arrive in the order they were sent.
        Wait(() => { lock (received) return received.Count(r => r.Key != 0) >= 2; });
        lock (received)
        {
            var frames = received.Where(r => r.Key != 0).ToList();
            Assert.Equal(101202, frames[0].Key);
            Assert.Equal(body, frames[0].Value);
            Assert.Equal(4242, frames[1].Key);
            Assert.Equal(big, frames[1].Value);
        }
    }

    [Fact]
    public void LoginFromMainLuaGetsItsReplyInLuaAndPlayerInfoInTheCSharpPump_AndServerStopIsA1001ForLua()
    {
        // This test builds its own Lua state; Dispose releases it.
        lua = new LuaState();
        LuaBinder.Bind(lua);
        lua.Start();
        // The chunk name starts with '@', so Lua reports errors against main.lua.
        lua.DoString(File.ReadAllText(Path.Combine(content, "lua", "main.lua")), "@main.lua");
        // Records what main.lua's reader hands on, in place of main.lua's handler.
        lua.DoString(@"
            got = {}
            function netOnMessage(id, code, body, len) got[#got + 1] = id .. ':' .. code .. ':' .. len .. ':' .. body end
            function gotText() return table.concat(got, '|') end");
        // Set when the pump dispatches ResPlayerInfo; m_len bounds the body inside m_content,
        // which is read as a byte array.
        Message.ResPlayerInfo info = null;
        Global.g_eventDispatcher.AddEventListener(EEventID.ResPlayerInfo, p =>
        {
            StaticParam.CNetworkByte msg = (StaticParam.CNetworkByte)p;
            info = ProtoBuf.Serializer.Deserialize<Message.ResPlayerInfo>(new MemoryStream((byte[])msg.m_content, 0, msg.m_len));
        }, owner);
        // Its FixedUpdate is called by hand in the waits below to pump the C# share of the queue.
        GameManagerInCS pump = new GameObject("GameManagerInCS").AddComponent<GameManagerInCS>();

        // Each try runs the Lua reader once, until it has handed on an entry with id 1000, code 0
        // and length 0.
        Wait(() => { LuaCall("netRead"); return LuaText().Contains("1000:0:0:"); });
        LuaCall("netLogin", "tester");
        // Both readers are driven on every try, the C# pump for the player info and netRead for
        // the Lua reply. The wait ends only when both have arrived.
        Wait(() => { pump.FixedUpdate(); LuaCall("netRead"); return info != null && LuaText().Contains("1001202:"); });

        // The server must have received the login request that main.lua sent.
        lock (received) Assert.Contains(received, r => r.Key == GameTcpServer.REQ_LOGIN);
        Assert.Equal("tester", info.nickname);
        // The Lua record ends with the body as text, and that text holds the role id the C# side
        // decoded.
        Assert.Contains(":" + info.roleId, LuaText());

        server.Stop();
        // Once the server stops, Lua must receive id 1001 with the closed-by-server code and a
        // length of 0.
        Wait(() => { pump.FixedUpdate(); LuaCall("netRead"); return LuaText().Contains("1001:" + Assets.Scripts.Net.AsyncSocket.CLOSED_BY_SERVER + ":0:"); });
    }

    [Fact]
    public void MoreThan2000QueuedMessagesRaiseLogoutAndDropTheQueue()
    {
        WaitConnected();
        int logouts = 0;
        int languageId = 0;
        Global.g_eventDispatcher.AddEventListener(EEventID.Logout, p => { logouts++; languageId = ((StaticParam.LogoutParam)p).languageId; }, owner);

        Wait(() => server.Sessions.Any());
        GameSession session = server.Sessions.Single();
        // Sends 2001 frames, one more than 2000, in a row from the server session; the wait below
        // holds until more than 2000 are queued on the client.
        for (int i = 0; i < 2001; i++) session.Send(1001299, GameTcpServer.TYPE_PROTOBUF, new byte[] { 1 });
        Wait(() => MessageHandle.GetInstance().GetQueueLength() > 2000);

        int id, code, len;
        object body;
        // A single read with the queue over the limit must raise exactly one Logout with the
        // language id asserted below. It must also return id 0 and leave the queue empty.
        MessageHandle.GetInstance().GetMessage(out id, out code, out body, out len, false);

        Assert.Equal(1, logouts);
        Assert.Equal(102020, languageId);
        Assert.Equal(0, id);
        Assert.Equal(0, MessageHandle.GetInstance().GetQueueLength());
    }

    void WaitConnected()
    {
        // Each try reads one queued message, until one with id 1000 comes.
        int id = 0, code, len;
        object body;
        Wait(() => { MessageHandle.GetInstance().GetMessage(out id, out code, out body, out len, false); return id == 1000; });
    }

    /// <summary>
    /// Checks once, then up to 500 more times 10 ms apart, about five seconds in all, before
    /// failing with "timed out".
    /// </summary>
    internal static void Wait(Func<bool> done)
    {
        bool ok = done();
        for (int i = 0; i < 500 && !ok; i++)
        {
            Thread.Sleep(10);
            ok = done();
        }
        Assert.True(ok, "timed out");
    }

    /// <summary>
    /// Calls a global Lua function with the given arguments and ignores anything it returns.
    /// </summary>
    void LuaCall(string name, params object[] args)
    {
        LuaFunction f = lua.GetFunction(name);
        f.BeginPCall();
        f.PushArgs(args);
        f.PCall();
        f.EndPCall();
        f.Dispose();
    }

    /// <summary>
    /// Reads gotText's single return value: the records joined with '|'.
    /// </summary>
    string LuaText()
    {
        LuaFunction f = lua.GetFunction("gotText");
        f.BeginPCall();
        f.PCall();
        string text = (string)f.CheckVariant();
        f.EndPCall();
        f.Dispose();
        return text;
    }

}
