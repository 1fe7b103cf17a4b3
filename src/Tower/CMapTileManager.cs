/*
 * Caches one CMapTile per map id and answers per-cell queries for maps. Each query goes through
 * _GetMapGrid, which on a cache miss looks up the map config and loads its bundle file
 * synchronously as a TextAsset. It then deserializes a protobuf MapGrid from that asset and builds
 * the tile. Map coordinates become cell coordinates via floor(position / cell size), are
 * bounds-checked, and become a row-major index for the tile's query. An unknown map, a failed load
 * or an out-of-range cell all yield false.
 */
using Tower;
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using System;
using Message;
using System.IO;
using ProtoBuf;

namespace Tower
{
    public class CMapTileManager: CResourceAsker
    {
        private static CMapTileManager m_instance;
        /// <summary>
        /// Map id to tile; entries are added only by _AnalysisData and are not removed by anything
        /// here.
        /// </summary>
        private Dictionary<int, CMapTile> m_mapIdTMapGrid;
        public static CMapTileManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CMapTileManager>();
            }
            return m_instance;
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_mapIdTMapGrid = new Dictionary<int, CMapTile>();
        }

        public override void FakeDtr()
        {

        }

        public void LoadMapGridData(int mapId, string mapFile)
        {
            // A missing asset returns without caching, so each later query for this map attempts
            // the load again.
            TextAsset pb = _LoadObjSync(mapFile, null, typeof(TextAsset)) as TextAsset;
            if (pb == null)
            {
                return;
            }
            _AnalysisData(mapId, pb);
        }

        void _AnalysisData(int mapId, TextAsset pb)
        {
            MapGrid msg = new MapGrid();
            using (var ms = new MemoryStream(pb.bytes))
            {
                msg = Serializer.Deserialize<MapGrid>(ms);
            }
            MapTileParam param = CClassCacheManager.New<MapTileParam>();
            param.xNum = msg.xNum;
            param.yNum = msg.yNum;
            param.xGridSize = msg.xGridSize;
            param.yGridSize = msg.yGridSize;
            // Every array is sized by barricadesType; the other three lists are copied into arrays
            // of that size, so a longer list throws in its setter.
            param.arrayLen = msg.barricadesType.Count;
            CMapTile mapTile = CClassCacheManager.New<CMapTile>(param);
            // The param is returned to the cache right away, since FakeCtr has already copied what
            // it needs.
            CClassCacheManager.Delete(param);
            mapTile.SetIsPassList(msg.barricadesType.ToArray());
                mapTile.SetIsLucencyList(msg.isLucency.ToArray());
                mapTile.SetIsSafetyList (msg.isSafety.ToArray ());
                mapTile.SetIsBubblePointList(msg.isBubblePoint.ToArray());
            // If the map is already present, the existing tile is kept and the new one is not
            // stored.
            if (!m_mapIdTMapGrid.ContainsKey(mapId))
            {
                m_mapIdTMapGrid.Add(mapId, mapTile);
            }
        }

        //根据传入的格子坐标检查是否可通过
        public bool IsPassByGridPosition(int mapId, int x, int y, int type = 1)
        { 
            CMapTile mapTile = _GetMapGrid(mapId);
            if (mapTile == null)
            {
                return false;
            }
            // Coordinates outside the grid on either axis are rejected here before indexing.
            if(x < 0 || y < 0 || x >= mapTile.GetxNum() || y >= mapTile.GetyNum())
            {
                Debuger.Err("根据玩家地图坐标算玩家块坐标越界。地图", x, mapTile.GetxNum(), y, mapTile.GetyNum());
                return false;
            }
            // Row-major index: with xNum 100, cell (3, 2) gives 2 * 100 + 3 = 203.
            int idx = y * mapTile.GetxNum() + x;
            return mapTile.IsPass(idx, type);
        }

        public bool IsPassByMapPosition(int mapId, float mapx, float mapy, int type = 1)
        {
            CMapTile mapTile = _GetMapGrid(mapId);
            if (mapTile == null )
            {
                return false;
            }
            // Floor rather than truncation makes small negative positions fail the bounds check:
            // -0.1 / 0.5 floors to -1. Position 1.2 with cell size 0.5 gives 2.4, which floors to
            // cell 2.
            int x = (int)Math.Floor(mapx / mapTile.GetGridSizeX());
            int y = (int)Math.Floor(mapy / mapTile.GetGridSizeY());
            if (x < 0 || y < 0 || x >= mapTile.GetxNum() || y >= mapTile.GetyNum())
            {
                Debuger.Err("根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId+ "x:"+x+"y:"+y);
                return false;
            }
            int idx = y * mapTile.GetxNum() + x;
            return mapTile.IsPass(idx, type);
        }

        public bool IsLucencyByMapPosition(int mapId, float mapx, float mapy)
        {
            CMapTile mapTile = _GetMapGrid(mapId);
            if (mapTile == null)
            {
                return false;
            }
            int x = (int)Math.Floor(mapx / mapTile.GetGridSizeX());
            int y = (int)Math.Floor(mapy / mapTile.GetGridSizeY());
            if (x < 0 || y < 0 || x >= mapTile.GetxNum() || y >= mapTile.GetyNum())
            {
                Debuger.Err("根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y);
                return false;
            }
            int idx = y * mapTile.GetxNum() + x;
            return mapTile.IsLucency(idx);
        }

        public bool IsSafetyByMapPosition(int mapId, float posX, float posY)
        {
            CMapTile mapTile = _GetMapGrid(mapId);
            if (mapTile == null)
            {
                return false;
            }
            int x = (int)Math.Floor(posX / mapTile.GetGridSizeX());
            int y = (int)Math.Floor(posY/ mapTile.GetGridSizeY());
            if (x < 0 || y < 0 || x >= mapTile.GetxNum() || y >= mapTile.GetyNum())
            {
                Debuger.Err("根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y);
                return false;
            }
            int idx = y * mapTile.GetxNum() + x;
            return mapTile.IsSafety(idx);
        }

        public bool IsBubblePointByMapPosition(int mapId, float posX, float posY)
        {
            CMapTile mapTile = _GetMapGrid(mapId);
            if (mapTile == null)
            {
                return false;
            }
            int x = (int)Math.Floor(posX / mapTile.GetGridSizeX());
            int y = (int)Math.Floor(posY / mapTile.GetGridSizeY());
            if (x < 0 || y < 0 || x >= mapTile.GetxNum() || y >= mapTile.GetyNum())
            {
                Debuger.Err("根据玩家地图坐标算玩家块坐标越界。地图地图Id:" + mapId + "x:" + x + "y:" + y);
                return false;
            }
            int idx = y * mapTile.GetxNum() + x;
            return mapTile.IsBubblePoint(idx);
        }

        /// <summary>
        /// Reads the cache directly without loading, so for a map not yet cached gridX and gridY
        /// are left unchanged.
        /// </summary>
        public void GetGridSize(int mapId, ref float gridX, ref float gridY)
        {
            CMapTile mapTile = null;
            if (m_mapIdTMapGrid.TryGetValue(mapId, out mapTile) && mapTile != null)
            {
                gridX = mapTile.GetGridSizeX();
                gridY = mapTile.GetGridSizeY();
            }
        }

        private CMapTile _GetMapGrid(int mapId)
        {
            // Lazy load on a miss; if there is no map config or the load fails, the second lookup
            // also misses and null is returned.
            if (!m_mapIdTMapGrid.ContainsKey(mapId))
            {
                t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(mapId);
                if (mapBean != null)
                {
                    LoadMapGridData(mapId, mapBean.t_bundleFile); 
                }
            }
            if (m_mapIdTMapGrid.ContainsKey(mapId))
            {
                return m_mapIdTMapGrid[mapId];
            }
            return null;
        }
    }
}
