// Moving: the path seeker's own answer (Tower.AStar.CPathSeeker, internal: reached through
// reflection, as CMap drives it) and other entities' moves as the network pump hands them to CMapService
// (ResAddScreEntityList, ResStartMove, ResStopMove: binary bodies read through BinaryStreamReader, written here
// by the game server stand-in's own encoders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Data.Containers;
using GameServer;
using Message;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MoveTests : IDisposable
{
    readonly string persistent = Path.Combine(Path.GetTempPath(), "move-tests-" + Guid.NewGuid().ToString("N"));

    public MoveTests()
    {
        Player.Reset();
        Player.Init(TestContent.Find(), persistent);
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    // Delivers a binary server message as GameManagerInCS does: the body in BinaryStreamReader, the id as the
    // event, then the split readers (the screen lists) run to their end.
    internal static void Deliver(int msgId, byte[] body)
    {
        BinaryStreamReader.Singleton.SetBytes(body, 0, body.Length);
        StaticParam.NetowrkByte.m_content = body;
        StaticParam.NetowrkByte.m_len = body.Length;
        Global.g_eventDispatcher.DispatchEvent((EEventID)msgId, StaticParam.NetowrkByte);
        for (int i = 0; i < 100 && CSeparateManager.GetInstance().IsRunning(); i++)
        {
            CSeparateManager.GetInstance().Update(0.02f);
        }
    }

    // A 12 x 8 grid of its own (map id 99, so the shared map 1 is left alone): a wall at column 6 over rows 0-5
    // (a gap at rows 6-7), and a ring of walls round (9,6).
    static bool IsWall(int c, int r)
    {
        if (c == 6 && r <= 5) return true;
        return Math.Abs(c - 9) <= 1 && Math.Abs(r - 6) <= 1 && !(c == 9 && r == 6);
    }

    static readonly Type SeekerType = typeof(CMap).Assembly.GetType("Tower.AStar+CPathSeeker");

    // A seeker over a CMap of map 99, set up as CMap.Load sets up its own (SetComputer, SetNum).
    object NewSeeker()
    {
        TestContent.WriteGrid(persistent, "movetest.bytes", 12, 8, 0.5f, 0.5f, IsWall);
        CMapTileManager.GetInstance().LoadMapGridData(99, "movetest.bytes");
        CMap map = (CMap)Activator.CreateInstance(typeof(CMap), true);
        typeof(CMap).GetField("m_id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(map, 99);
        object seeker = typeof(CClassCacheManager).GetMethod("New").MakeGenericMethod(SeekerType).Invoke(null, new object[] { null });
        SeekerType.GetMethod("SetComputer").Invoke(seeker, new object[] { map });
        SeekerType.GetMethod("SetNum").Invoke(seeker, new object[] { 100, 12, 8 });
        return seeker;
    }

    // BeginSeekPath + ContinueSeekPath as CMap.SeekPath runs them: found or not, and the cells from the
    // node it ends on back to the start.
    static bool Seek(object seeker, int c0, int r0, int c1, int r1, out List<(int c, int r)> cells)
    {
        Assert.True((bool)SeekerType.GetMethod("BeginSeekPath").Invoke(seeker, new object[] { c0, r0, c1, r1 }));
        object[] args = { 14000, 100, null, 0 };
        bool found = (bool)SeekerType.GetMethod("ContinueSeekPath").Invoke(seeker, args);
        cells = new List<(int c, int r)>();
        for (object node = args[2]; node != null; node = node.GetType().GetField("parent").GetValue(node))
        {
            cells.Insert(0, ((int)node.GetType().GetField("col").GetValue(node), (int)node.GetType().GetField("row").GetValue(node)));
        }
        return found;
    }

    /// <summary>
    /// The split commands (a screen list's entities) each run once and in order, also when the 10 ms budget of a
    /// frame ends after one of them.
    /// </summary>
    [Fact]
    public void SplitCommandsPastAFramesBudgetEachRunOnceInOrder()
    {
        CSeparateManager manager = new CSeparateManager();
        List<int> ran = new List<int>();
        for (int k = 0; k < 3; k++)
        {
            int id = k;
            manager.AddCommand(() => { System.Threading.Thread.Sleep(12); ran.Add(id); }, null, null);
        }
        for (int i = 0; i < 10 && manager.IsRunning(); i++) manager.Update(0.02f);
        Assert.Equal(new[] { 0, 1, 2 }, ran);
    }

    [Fact]
    public void PathSeekerFindsTheShortestWayRoundAWall()
    {
        object seeker = NewSeeker();
        List<(int c, int r)> cells;

        Assert.True(Seek(seeker, 2, 1, 10, 1, out cells));
        Assert.Equal((2, 1), cells[0]);
        Assert.Equal((10, 1), cells[cells.Count - 1]);
        Assert.DoesNotContain(cells, x => IsWall(x.c, x.r));
        for (int i = 1; i < cells.Count; i++)
        {
            Assert.True(Math.Max(Math.Abs(cells[i].c - cells[i - 1].c), Math.Abs(cells[i].r - cells[i - 1].r)) == 1, "not a step: " + cells[i - 1] + " " + cells[i]);
        }
        // Through the gap at (6,6): 5 steps up to it and 5 down (diagonals cost as much as straight steps).
        Assert.Contains((6, 6), cells);
        Assert.True(10 == cells.Count - 1, "steps: " + string.Join(" ", cells));
    }

    [Fact]
    public void PathSeekerReportsNoneForAWalledInGoal()
    {
        object seeker = NewSeeker();
        List<(int c, int r)> cells;

        Assert.False(Seek(seeker, 2, 1, 9, 6, out cells));
        Assert.NotEqual((9, 6), cells[cells.Count - 1]);
        object[] args = { 2, 1, 9, 6, 14000, 0 };
        Assert.Null(SeekerType.GetMethod("TestSeekPath").Invoke(seeker, args));
    }

    [Fact]
    public void ResStartMoveWalksTheEntityAlongItsWayPointsAtItsSpeed()
    {
        CMapService.GetInstance().InitService();
        try
        {
            ServerEntity wolf = new ServerEntity { Id = 7001, Kind = EntityKind.Monster, TemplateId = 1001, MapId = 1,
                X = 10, Z = 10, Hp = 500, MaxHp = 500, Speed = 300, Camp = 2 };
            Deliver(ServerWorld.RES_ADD_SCREEN, ServerWorld.AddList(new[] { wolf }));
            CMover mover = CEntityManager.GetInstance().GetEntity(7001) as CMover;
            Assert.NotNull(mover);
            Assert.Equal(300f, mover.GetSpeed());

            // 3 units east, then 4 north: 7 units at 3 units a second. Walked distance along the way (on the first
            // leg or the second), measured between ticks once the walk runs (the command and the activity's start
            // take the first ticks).
            Deliver(MoveAnswers.RES_START_MOVE, MoveAnswers.StartMoveBody(7001,
                new List<KVector3> { new KVector3 { x = 10, z = 10 }, new KVector3 { x = 13, z = 10 }, new KVector3 { x = 13, z = 14 } }));
            Func<Vector3, float> walked = q => Mathf.Abs(q.z - 10f) < 0.0001f ? q.x - 10f : 3f + (q.z - 10f);
            Action<int> ticks = n => { for (int i = 0; i < n; i++) mover.Update(0.02f); };   // the entity's part of CEntityManager.Update
            ticks(10);
            Vector3 p1 = mover.GetPosition();
            Assert.IsAssignableFrom<CMoveActivity>(mover.GetActivityMgr().GetFirstActivity());
            Assert.InRange(walked(p1), 0.01f, 1f);
            ticks(50);   // 1 s more: round the corner at (13, 10)
            Vector3 p2 = mover.GetPosition();
            Assert.True(Mathf.Abs(p2.x - 13f) < 0.0001f && p2.z > 10f, "not on the second leg: " + p2.x + "," + p2.z);
            Assert.Equal(3f, walked(p2) - walked(p1), 2);
            ticks(150);  // well past the end
            Vector3 end = mover.GetPosition();
            Assert.True(Mathf.Abs(end.x - 13f) < 0.0001f && Mathf.Abs(end.z - 14f) < 0.0001f, "at the end: " + end.x + "," + end.z);
            Assert.False(mover.GetActivityMgr().GetFirstActivity() is CMoveActivity);
        }
        finally
        {
            CEntityManager.GetInstance().RemoveEntity(7001);
            CMapService.GetInstance().UninitService();
        }
    }

    /// <summary>
    /// A flight's take-off effect (20021 in the world) is spawned only when the flight starts now: an entity seen
    /// 2 s into its flight (CFlyCmd as CMover builds it) shows only the effect of its first waypoint turn in its first
    /// ticks, one the server sets flying afterwards (ResFly, fly time 0) the take-off effect besides.
    /// </summary>
    [Fact]
    public void OnlyAFlightStartingNowSpawnsTheTakeOffEffect()
    {
        CMapService.GetInstance().InitService();
        try
        {
            Deliver(ServerWorld.RES_ADD_SCREEN, ServerWorld.AddList(new[] { 7001, 7002 }.Select(id => new ServerEntity { Id = id,
                Kind = EntityKind.Monster, TemplateId = 1001, MapId = 1, X = 10, Z = id - 6991, Hp = 500, MaxHp = 500, Speed = 300, Camp = 2 })));
            CMover seen = (CMover)CEntityManager.GetInstance().GetEntity(7001), flown = (CMover)CEntityManager.GetInstance().GetEntity(7002);
            // The world's flight effects spawned in the entity's first ticks.
            Func<CMover, int> flightEffects = mover =>
            {
                ulong id = Global.g_effectManager._NewId();
                for (int i = 0; i < 5; i++) mover.Update(0.02f);
                Assert.IsAssignableFrom<CFlyActivity>(mover.GetActivityMgr().GetFirstActivity());
                return Enumerable.Range(1, 10).Count(k => Global.g_effectManager.GetEffect(id + (ulong)k)?.GetEftId() == 20021);
            };
            CFlyCmd flyCmd = CClassCacheManager.New<CFlyCmd>();
            flyCmd.SetPath(new List<Vector3> { new Vector3(10, 0, 10), new Vector3(40, 0, 10) });
            flyCmd.SetFlyTime(2000);
            flyCmd.SetTempleteID(6001);
            seen.GetActivityCmdMgr().Add(flyCmd);
            Assert.Equal(1, flightEffects(seen));
            Deliver(MoveAnswers.RES_FLY, GameTcpServer.Binary(w => { w.Write(7002); w.Write(6001); w.Write(2);
                w.Write(10f); w.Write(0f); w.Write(11f); w.Write(40f); w.Write(0f); w.Write(11f); }));
            Assert.Equal(2, flightEffects(flown));
        }
        finally
        {
            CEntityManager.GetInstance().RemoveEntity(7001);
            CEntityManager.GetInstance().RemoveEntity(7002);
            CMapService.GetInstance().UninitService();
        }
    }
}
