// Path-finding (jobs.md J11-J13): CMap.Load sets up the shared AStar.CPathSeeker for the map (cost from
// CMap.GetCost over CMapTileManager's grid), and CMap.SeekPath is what CPlayerInput calls for a click
// move. The map is t_map row 1 (content/bundles/make_tables.py: 6400 x 3200, grid "mapgrid_01.bytes");
// its grid is written by the test into a bundle of its own persistent folder (PathUtil looks there
// first): a 20 x 20 walkable room (cell value 1), everything else blocked (2).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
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
        Player.Init(FindContent(), persistent);
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    static string FindContent([CallerFilePath] string sourceFile = "")
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(sourceFile) })
        {
            for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            {
                if (Directory.Exists(Path.Combine(dir, "content", "bundles")))
                {
                    return Path.Combine(dir, "content");
                }
            }
        }
        throw new DirectoryNotFoundException("content/bundles not found");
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
        MapGrid grid = new MapGrid { xNum = cols, yNum = rows, xGridSize = tile.x, yGridSize = tile.y };
        for (int r = 0; r < rows; r++)
        {
            for (int c = 0; c < cols; c++)
            {
                grid.barricadesType.Add(IsWall(c, r) ? 2 : 1);
                grid.isLucency.Add(false);
                grid.isSafety.Add(false);
                grid.isBubblePoint.Add(false);
            }
        }
        string dir = Path.Combine(persistent, "bundles", "mapgrid_01.bytes");
        Directory.CreateDirectory(dir);
        // CMapTileManager asks for the bundle's main asset, the one named like the bundle.
        using (FileStream fs = File.Create(Path.Combine(dir, "mapgrid_01.bytes.bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, grid);
        }
        // CMap and CMapTileManager are process-wide singletons (UnLoad needs a running GameLauncher),
        // so the map is loaded once and kept for the other test.
        if (CMap.GetInstance().GetMapID() != 1)
        {
            CMap.GetInstance().Load(1, Vector3.zero);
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
