/*
 * One floor tile of the 2D map. FakeCtr takes its column, row, size and resource names from a
 * Map2DGridParam and places the tile at its cell center. Show loads and parents the sprite object
 * once; Dispose unloads it, so a later Show loads it again.
 */
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Per-tile build data filled by CMap2D._LoadMap; vt holds the tile width and height.
    /// </summary>
    public class Map2DGridParam : IParam
    {
        public string gridResName = string.Empty;
        public int x;
        public int y;
        public string gridCellResName;
        public Vector2 vt = Vector2.zero;
    }
    public class CMap2DGrid : IClassCache
    {
        private CMap2DGridGo m_showObj = CClassCacheManager.New<CMap2DGridGo>(null);
        private string m_gridResName;
        private string m_gridCellResName;
        private int m_x;
        private int m_y;
        /// <summary>
        /// Guards Show and Dispose so each loads or unloads at most once per show cycle.
        /// </summary>
        private bool m_showing = false;
        private int m_mapId;
        private Vector3 m_pos = Vector3.zero;
        private Vector3 m_rotation = Vector3.zero;

        public CMap2DGrid()
        {
        }

        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);
            Map2DGridParam d = (Map2DGridParam)data;
            m_gridResName = d.gridResName;
            m_gridCellResName = d.gridCellResName;
            m_x = d.x;
            m_y = d.y;
            // Cell center on the ground plane; e.g. column 2, row 3 with 10 × 10 tiles gives (25,
            // 0, 35).
            m_pos.Set(m_x * d.vt.x + d.vt.x / 2, 0, m_y * d.vt.y + d.vt.y / 2);//设置地图格位置
            m_rotation.Set(90, 0, 0);
            m_showing = false;
        }

        public int GetX()
        {
            return m_x;
        }

        public int GetY()
        {
            return m_y;
        }

        /// <summary>
        /// Resource checker for the load in Show. It takes the OneParam holding the cell name,
        /// returns that param to the cache, and reports whether the tile still shows that cell.
        /// Each call consumes its param, which is why Show creates a new one for every load.
        /// </summary>
        public bool Showing(IParam param = null)
        {
            OneParam op = (OneParam)param;
            string gridCellResName = (string)op.value;
            CClassCacheManager.Delete(param);
            return m_showing && gridCellResName == m_gridCellResName;
        }

        /// <summary>
        /// Returns at once while shown. Otherwise it loads the grid prefab, sets the cell sprite,
        /// applies the 90-degree X rotation and the cell position, and parents the tile under the
        /// map root.
        /// </summary>
        public void Show(CGo parent)
        {
            if (m_showing)
                return;
            m_showing = true;
            OneParam op = CClassCacheManager.New<OneParam>(null);
            op.value = m_gridCellResName;
            this.m_showObj.Load(m_gridResName, null, new Resource.ResourceChecker(this.Showing), op);
            m_showObj.SetSpriteRendererSprite(m_gridCellResName, m_gridCellResName);
            m_showObj.SetRotation(m_rotation, true);
            m_showObj.SetPosition(m_pos, true);
            m_showObj.SetParent(parent, null);
        }

        public void Hide()
        {
        }

        /// <summary>
        /// Unloads only a shown tile and clears m_showing, so a later Show loads it again.
        /// </summary>
        public void Dispose()
        {
            if (!m_showing)
                return;
            m_showing = false;
            m_showObj.Unload(true);
        }
    }

}
