// Path-finding: CMap.Load sets up the shared AStar.CPathSeeker for the map (cost from
// CMap.GetCost over CMapTileManager's grid), and CMap.SeekPath is what CPlayerInput calls for a click
// move. The map is t_map row 1 (content/bundles/make_tables.py: 6400 x 3200, grid "mapgrid_01.bytes");
// its grid is written by the test into a bundle of its own persistent folder (PathUtil looks there
// first): a 20 x 20 walkable room (cell value 1), everything else blocked (2).
using System;
using System.Collections.Generic;
using System.IO;
using Data.Containers;
using Message;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class WorldTests : IDisposable
{
    readonly string persistent;
    int cols, rows;

    public WorldTests()
    {
        persistent = Path.Combine(Path.GetTempPath(), "world-tests-" + Guid.NewGuid().ToString("N"));
        Player.Reset();
        Player.Init(TestContent.Find(), persistent);
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    static bool IsWall(int c, int r)
    {
        if (c < 0 || r < 0 || c >= 20 || r >= 20) return true;
        if (c == 10 && r <= 14) return true;                                  // wall with a gap at rows 15-19
        return Math.Abs(c - 4) <= 1 && Math.Abs(r - 17) <= 1 && !(c == 4 && r == 17);  // ring around (4,17)
    }

    // Writes the grid with the sizes CMap.Load gives the seeker, then loads map 1.
    void LoadMap()
    {
        Vector2 tile = CMapSetting.MapTileSize;
        cols = (int)Mathf.Ceil(6400 / 100f / tile.x);
        rows = (int)Mathf.Ceil(3200 / (100f * CMapSetting.EntityPosReviseZ) / tile.y);
        TestContent.WriteGrid(persistent, "mapgrid_01.bytes", cols, rows, tile.x, tile.y, IsWall);
        // CMap and CMapTileManager are process-wide singletons (UnLoad needs a running GameLauncher),
        // so the map is loaded once and kept for the other test. A program run earlier in the process
        // (WorldScreenTests and the others) left map 1's shipped grid there: it is dropped and this one read.
        ResManager.Singleton.GCByName("mapgrid_01.bytes", false, false);
        ((Dictionary<int, CMapTile>)typeof(CMapTileManager).GetField("m_mapIdTMapGrid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(CMapTileManager.GetInstance())).Remove(1);
        if (CMap.GetInstance().GetMapID() != 1)
        {
            CMap.GetInstance().Load(1, Vector3.zero);
        }
        else
        {
            CMapTileManager.GetInstance().LoadMapGridData(1, "mapgrid_01.bytes");
        }
    }

    // Waypoint (cell centre, z stretched by FixMapPos) back to its cell.
    static (int c, int r) Cell(Vector3 p)
    {
        Vector2 tile = CMapSetting.MapTileSize;
        return (Mathf.RoundToInt(p.x / tile.x - 0.5f), Mathf.RoundToInt(p.z * CMapSetting.EntityPosReviseZ / tile.y - 0.5f));
    }

    // Waypoint cells, and the steps between them (8 neighbours: a leg of n steps spans n cells on
    // its longer axis).
    static List<(int c, int r)> Cells(List<Vector3> path)
    {
        return path.ConvertAll(p => Cell(p));
    }

    static int Steps(List<(int c, int r)> cells)
    {
        int steps = 0;
        for (int i = 1; i < cells.Count; i++)
        {
            steps += Math.Max(Math.Abs(cells[i].c - cells[i - 1].c), Math.Abs(cells[i].r - cells[i - 1].r));
        }
        return steps;
    }

    [Fact]
    public void SeekPathGoesAroundTheWallByTheShortestWay()
    {
        LoadMap();
        List<Vector3> path = CMap.GetInstance().SeekPath(5, 2, 15, 2);

        Assert.NotNull(path);
        List<(int c, int r)> cells = Cells(path);
        Assert.Equal((5, 2), cells[0]);
        Assert.Equal((15, 2), cells[cells.Count - 1]);
        Assert.DoesNotContain(cells, x => IsWall(x.c, x.r));
        Assert.Contains(cells, x => x.r >= 14);
        // Round the wall's end at (10,14): 13 steps up to the gap and 13 down, diagonals included.
        Assert.Equal(26, Steps(cells));
    }

    [Fact]
    public void SeekPathToAWalledInGoalStopsAtTheNearestReachableCell()
    {
        LoadMap();
        List<Vector3> path = CMap.GetInstance().SeekPath(5, 2, 4, 17);

        // No route: the seeker walks back from the expanded cell closest to the goal (by its
        // estimate), so the path ends outside the ring, two cells from the goal, not at it.
        Assert.NotNull(path);
        List<(int c, int r)> cells = Cells(path);
        var end = cells[cells.Count - 1];
        Assert.NotEqual((4, 17), end);
        Assert.Equal(2, Math.Abs(end.c - 4) + Math.Abs(end.r - 17));
        Assert.DoesNotContain(cells, x => IsWall(x.c, x.r));
    }
}

// Entering the map and the screen: CMapService gets ResPlayerEnterMap and the binary
// screen lists (ResAddScreEntityList, ResDelScreEntityList, ResChangeProperty) as the network pump hands them
// over (GameManagerInCS: the body in BinaryStreamReader, the id as the event, then the split readers run), the
// lists written by the game server stand-in's world (ServerWorld) from the tables.
[Collection("Engine")]
public class WorldScreenTests : IDisposable
{
    readonly string persistent = Path.Combine(Path.GetTempPath(), "world-screen-tests-" + Guid.NewGuid().ToString("N"));
    readonly GameServer.ServerWorld world;
    readonly List<string> log = new List<string>();
    int nextId = 90001;

    public WorldScreenTests()
    {
        string content = TestContent.Find();
        Player.Reset();
        Player.Init(content, persistent);
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaParam.Initialize();
        StaticParam.Initialize();
        world = new GameServer.GameTcpServer(content).World;
        Application.logMessageReceived += OnLog;
        CMapService.GetInstance().InitService();
        CEntityManager.GetInstance().ClearAllEntity();
        // The role enters map 1 at its start point.
        Message.ResPlayerEnterMap enter = new Message.ResPlayerEnterMap { mapId = 1, entityId = nextId++, lineId = 1,
            position = new KVector3 { x = 32, z = 16 }, direction = new KVector3 { z = 1 } };
        MoveTests.Deliver((int)EEventID.ResPlayerEnterMap, GameServer.GameTcpServer.Serialize(enter));
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        CMapService.GetInstance().UninitService();
        CEntityManager.GetInstance().ClearAllEntity();
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (log) log.Add(condition);
    }

    GameServer.ServerEntity WithId(GameServer.ServerEntity e)
    {
        e.Id = nextId++;
        return e;
    }

    // The client's entities (the role left out) by id, as "type template".
    static Dictionary<int, string> Screen()
    {
        Dictionary<int, string> screen = new Dictionary<int, string>();
        CEntityManager.GetInstance().VisitEntity((e, p) =>
        {
            if (!(e is CRole)) screen[e.GetEntityID()] = e.GetType().Name + " " + (e.GetType() == typeof(CPlayer) ? "" : e.GetTemplateID());
            return false;
        });
        return screen;
    }

    [Fact]
    public void ScreenListsMakeTheServersEntitiesAndChangePropertyChangesTheRole()
    {
        CRole role = CRole.GetInstance();
        Assert.Same(role, CEntityManager.GetInstance().GetEntity(role.GetEntityID()));
        Assert.Equal(new Vector3(32, 0, 16), role.GetPosition());
        Assert.True(CMapTileManager.GetInstance().IsPassByGridPosition(1, 64, 22));     // the start cell

        GameServer.ServerEntity walker = WithId(new GameServer.ServerEntity { Kind = GameServer.EntityKind.Player, MapId = 1, X = 34, Z = 13,
            Name = "路人甲", RoleId = "200001", Profession = 2, Level = 3, Camp = 3, Speed = 400, MaxHp = 1600, Hp = 1500 });
        var list = new[] { walker, WithId(world.NewMonster(1001, 1, 36, 18)), WithId(world.NewNpc(2001, 1, 29, 14)),
            WithId(world.NewThing(GameServer.EntityKind.Goods, 1001, 1, 26, 12)), WithId(world.NewGate(5001)),
            WithId(world.NewThing(GameServer.EntityKind.FlyBoard, 6001, 1, 38, 12)) };
        MoveTests.Deliver(GameServer.ServerWorld.RES_ADD_SCREEN, GameServer.ServerWorld.AddList(list));

        Dictionary<int, string> screen = Screen();
        Assert.Equal(6, screen.Count);
        Assert.Equal("CPlayer ", screen[list[0].Id]);
        Assert.Equal("CMonster 1001", screen[list[1].Id]);
        Assert.Equal("CNPC 2001", screen[list[2].Id]);
        Assert.Equal("CGoods 1001", screen[list[3].Id]);
        Assert.Equal("CTransforGate 5001", screen[list[4].Id]);
        Assert.Equal("CFlyBoard 6001", screen[list[5].Id]);
        CPlayer other = (CPlayer)CEntityManager.GetInstance().GetEntity(walker.Id);
        Assert.Equal("路人甲", other.GetNickname());
        Assert.Equal("200001", other.GetRoleId());
        Assert.Equal(1600, other.GetPropertyWithType(CDefender.EPropertyType.HP));
        Assert.Equal(1500, other.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP));
        Assert.Equal(new Vector3(34, 0, 13), other.GetPosition());
        Assert.Equal(new Vector3(56, 0, 30), CEntityManager.GetInstance().GetEntity(list[4].Id).GetPosition());   // t_transfor_gate 5001

        // ResChangeProperty: entity, target type, count, then (type, flag, value): the role's max HP gains 200
        // (attach part), then its current HP changes by +150 (a change, not a value).
        float maxHp = role.GetPropertyWithType(CDefender.EPropertyType.HP);
        float hp = role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
        MemoryStream ms = new MemoryStream();
        BinaryWriter w = new BinaryWriter(ms);
        w.Write(role.GetEntityID()); w.Write(0); w.Write((short)2);
        w.Write((int)CDefender.EPropertyType.HP); w.Write((int)CDefender.EPropertyFlag.ATTACH); w.Write(200f);
        w.Write((int)CDefender.EPropertyType.CURRENT_HP); w.Write((int)CDefender.EPropertyFlag.BASE); w.Write(150f);
        MoveTests.Deliver((int)EEventID.ResChangeProperty, ms.ToArray());
        Assert.Equal(maxHp + 200, role.GetPropertyWithType(CDefender.EPropertyType.HP));
        Assert.Equal(Math.Min(hp + 150, maxHp + 200), role.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP));

        // The other player walks out of view: its entity is gone, the rest stays.
        MoveTests.Deliver(GameServer.ServerWorld.RES_DEL_SCREEN, GameServer.ServerWorld.DelList(new[] { walker.Id }));
        Assert.Null(CEntityManager.GetInstance().GetEntity(walker.Id));
        Assert.Equal(5, Screen().Count);
    }

    [Fact]
    public void AnUnknownTemplateInTheAddListIsRefusedAndTheEntitiesAfterItStillCome()
    {
        // One add list: a monster of a template t_monster has not, then a known one, then an NPC.
        GameServer.ServerEntity unknown = WithId(world.NewMonster(9999, 1, 58, 40));
        GameServer.ServerEntity wolf = WithId(world.NewMonster(1001, 1, 59, 40));
        GameServer.ServerEntity npc = WithId(world.NewNpc(2002, 1, 60, 40));
        MoveTests.Deliver(GameServer.ServerWorld.RES_ADD_SCREEN, GameServer.ServerWorld.AddList(new[] { unknown, wolf, npc }));
        Assert.Null(CEntityManager.GetInstance().GetEntity(unknown.Id));
        Assert.Equal(new Vector3(59, 0, 40), CEntityManager.GetInstance().GetEntity(wolf.Id).GetPosition());
        Assert.NotNull(CEntityManager.GetInstance().GetEntity(npc.Id));
        Assert.Equal(2, Screen().Count);
        Assert.Contains(log, l => l.Contains("获取模板数据错误"));

        // A remove list with an id nobody has between two known ones: the unknown one is logged and skipped,
        // the two others go.
        MoveTests.Deliver(GameServer.ServerWorld.RES_DEL_SCREEN, GameServer.ServerWorld.DelList(new[] { wolf.Id, 987654, npc.Id }));
        Assert.Empty(Screen());
        Assert.Contains(log, l => l.Contains("_ResDelScreEntityList回收实体对象为空"));
    }
}
