// Combat: the whole program in this process (GameLauncher → startup.lua → main.lua,
// which logs in and enters the play state) against the game server stand-in (GameTcpServer, its combat answers
// in stubs/GameServer/CombatAnswers.cs) and a download server serving content/cdn with its addresses turned to
// the test's ports. main.lua's scripted combat part is switched off (combatAuto = false); the test plays the
// player's part from C#: it puts monsters on the map through the server's world, targets them and casts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameServer;
using Tower;
using UnityEngine;
using Xunit;

// One program run for the class (CombatGame); each test uses monsters of its own.
[Collection("Engine")]
public class CombatTests : IClassFixture<CombatGame>
{
    static readonly int REQ_USE_SKILL = (int)Message.ReqUseSkill.MsgID.eMsgID;
    readonly CombatGame game;
    readonly GameTcpServer server;

    public CombatTests(CombatGame game)
    {
        this.game = game;
        server = game.Server;
        game.Start();
    }

    [Fact]
    public void CircleAroundAPointThenFactionKeepsOnlyTheEnemiesInRange()
    {
        // Round the fixed point (the selector manager gives the origin): two wolves inside 1.5 units, one at 3, and
        // a player inside, whom the role (peace mode) may not attack.
        int near1 = AddMonster(1001, 0.5f, 0.5f), near2 = AddMonster(1001, 1f, 0f), far = AddMonster(1001, 3f, 0f);
        ServerEntity other = server.World.Add(new ServerEntity { Kind = EntityKind.Player, MapId = 1, X = 0.3f, Z = 0f, Name = "旁人",
            RoleId = "300001", Camp = 3, Speed = 400, MaxHp = 1000, Hp = 1000 });
        Run(() => new[] { near1, near2, far, other.Id }.All(id => CEntityManager.GetInstance().GetEntity(id) != null), 10);

        List<CEntity> inRange = new List<CEntity>(CTargetSelectorManager.GetInstance().SelectTarget(CRole.GetInstance(), "5+2+3+150", null));
        List<CEntity> enemies = CTargetSelectorManager.GetInstance().SelectTarget(CRole.GetInstance(), "5+2+3+150;1+2", null);

        Assert.Equal(new[] { near1, near2, other.Id }, inRange.Select(e => e.GetEntityID()).OrderBy(i => i));
        Assert.Equal(new[] { near1, near2 }, enemies.Select(e => e.GetEntityID()).OrderBy(i => i));
    }

    [Fact]
    public void ASkillInCoolDownIsRefusedUntilItsTimeIsUp()
    {
        // 1002: t_trigger "1+5000" (5 s cool-down), t_action_time 1000.
        int wolf = AddMonster(1002, Role().x + 1f, Role().z);
        Run(() => CEntityManager.GetInstance().GetEntity(wolf) != null, 10);
        CPlayerInput.GetInstance().SetTarget(wolf);
        Run(() => Ready("1002"), 8);
        int before = Requests(REQ_USE_SKILL);

        CRole.GetInstance().UseSkill("1002");
        Run(() => Requests(REQ_USE_SKILL) == before + 1, 5);
        Frames(1.5f);   // the cast is over, the cool-down is not
        CRole.GetInstance().UseSkill("1002");
        Frames(0.5f);
        Assert.Equal(before + 1, Requests(REQ_USE_SKILL));

        Frames(3.5f);   // 5.5 s after the first cast
        CRole.GetInstance().UseSkill("1002");
        Run(() => Requests(REQ_USE_SKILL) == before + 2, 5);
    }

    [Fact]
    public void ABurnBuffTicksUntilItsEndAndThenTheHpStays()
    {
        // 1002 hits the bandit (1200 HP) and adds buff 1001 (t_buff_during 3000, t_buff_gap 1000, t_buff_value 50), and
        // its 2 s stun (buff 1002).
        int bandit = AddMonster(1002, Role().x + 1f, Role().z);
        Run(() => CEntityManager.GetInstance().GetEntity(bandit) != null, 10);
        CDefender target = (CDefender)CEntityManager.GetInstance().GetEntity(bandit);
        List<float> hp = new List<float>();
        // HP changes only (the bandit's own bites raise the event with its HP unchanged).
        target.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, p =>
        {
            int now = ((StaticParam.CChangeHpParam)p).m_Hp;
            if (hp.Count == 0 || hp[hp.Count - 1] != now) hp.Add(now);
        }, this);
        bool removed = false;
        target.GetEventDispatcher().AddEventListener(EEventID.RemoveBuff_Event, p => removed |= ((StaticParam.CBuffEventParam)p).m_buffId == 1001, this);
        CPlayerInput.GetInstance().SetTarget(bandit);
        Run(() => Ready("1002"), 8);

        CRole.GetInstance().UseSkill("1002");
        Run(() => target.GetBuffMgr().GetBuff(1001) != null, 5);
        Run(() => removed, 6);
        float atEnd = target.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
        Frames(2f);

        // The hit, then three ticks of 50, then nothing more.
        Assert.True(4 == hp.Count, string.Join(" ", hp));
        Assert.True(hp[0] < 1200);
        Assert.Equal(new[] { 50f, 50f, 50f }, new[] { hp[0] - hp[1], hp[1] - hp[2], hp[2] - hp[3] });
        Assert.Equal(hp[3], atEnd);
        Assert.Equal(atEnd, target.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP));
        Assert.Null(target.GetBuffMgr().GetBuff(1001));
    }

    int AddMonster(int templateId, float x, float z)
    {
        return server.World.Add(server.World.NewMonster(templateId, 1, x, z)).Id;
    }

    // Off cool-down and not casting (the other test may have cast it).
    static bool Ready(string skillId)
    {
        return CRole.GetInstance().GetSkillMgr().GetSkill(skillId).Usable();
    }

    static Vector3 Role()
    {
        return CRole.GetInstance().GetPosition();
    }

    int Requests(int id)
    {
        return game.Requests(id);
    }

    // Frames of 0.05 s (the server's timers run on the wall clock, so each frame also waits that long).
    internal static void Frames(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.05f)
        {
            Player.Frame(0.05f);
            Thread.Sleep(50);
        }
    }

    // Frames until done; with sleepMs 50 at the wall clock's pace (GameManagerInCS runs the entities on it: frames
    // faster than it carry their time over, so a short state could start and end within one step).
    internal static void Run(Func<bool> done, float seconds, int sleepMs = 10)
    {
        DateTime limit = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < limit && !Player.HasQuit, "timed out; the log's end:\n" + CombatGame.LogEnd());
            Player.Frame(0.05f);
            Thread.Sleep(sleepMs);
        }
    }
}

/// <summary>The program, logged in and in the play state, against an in-process game server and download server.</summary>
public class CombatGame : IDisposable
{
    readonly string content = TestContent.Find();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "combat-tests-" + Guid.NewGuid().ToString("N"));
    readonly List<int> requests = new List<int>();
    public readonly GameTcpServer Server;
    TestCdn cdn;
    bool started;

    public CombatGame()
    {
        Server = new GameTcpServer(content);
        Server.Received += (s, id, body) => { lock (requests) requests.Add(id); };
    }

    public void Start()
    {
        if (started) return;
        started = true;
        int gamePort = Server.Start(0);
        cdn = new TestCdn(Path.Combine(content, "cdn"), gamePort);
        cdn.WriteLocalConfig(content, persistent);

        ForgetRun();
        lock (s_log) s_log.Clear();
        Application.logMessageReceived += OnLog;
        TestContent.StartLauncher(content, persistent);
        CombatTests.Run(() => GameLauncher.Singleton.GetLuaState() != null, 20);
        GameLauncher.Singleton.GetLuaState().DoString("combatAuto = false");
        CombatTests.Run(() => Global.g_gameManagerInCS != null && Global.g_gameManagerInCS.IsInGameState()
            && CEntityManager.GetInstance().GetEntity(CRole.GetInstance().GetEntityID()) != null, 20);
        // In the game: main.lua's scripted parts (friends, chat, AI…) stop; Lua keeps reading its share of the
        // network queue.
        GameLauncher.Singleton.GetLuaState().DoString("function UpdateBeat() netRead() end");
    }

    static readonly List<string> s_log = new List<string>();

    static void OnLog(string text, string stack, LogType type)
    {
        lock (s_log) s_log.Add(type == LogType.Exception ? text + "\n" + stack : text);
    }

    internal static string LogEnd()
    {
        lock (s_log) return string.Join("\n", s_log.Skip(Math.Max(0, s_log.Count - 40)));
    }

    // What a program run leaves in process-wide singletons that outlive Player.Reset: its server list (a later run
    // would connect to that port before its own list arrives), the selection rings, which the player input keeps
    // too (their objects are gone), and the map grids (a test may have put its own in place of map 1's).
    static void ForgetRun()
    {
        ((System.Collections.IDictionary)typeof(CMapTileManager).GetField("m_mapIdTMapGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(CMapTileManager.GetInstance())).Clear();
        ResManager.Singleton.GCByName("mapgrid_01.bytes", false, false);
        typeof(ServerList).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        typeof(CPlayerInput).GetField("m_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        typeof(CRole).Assembly.GetType("Tower.CSelectEffectMgr").GetField("m_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    public int Requests(int id)
    {
        lock (requests) return requests.Count(r => r == id);
    }

    public void Dispose()
    {
        if (Global.g_gameManagerInCS != null)
        {
            Global.g_gameManagerInCS.Uninitialize();
            Global.g_gameManagerInCS.Destroy();
        }
        NetworkManager.GetInstance().StopNetworkManager();
        Server.Stop();
        if (cdn != null) cdn.Dispose();
        Player.Reset();
        MessageHandle.GetInstance().Clear();
        ForgetRun();
        Application.logMessageReceived -= OnLog;
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

}
