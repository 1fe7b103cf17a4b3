/*
 * Draws the map floor as a grid of sprite tiles under a rotated root object, one CMap2DGrid per
 * column and row, and shows only the tiles near the camera. Initialize builds the grid from
 * CMapSetting and CMap's map rect, so CMap.Load must set that rect first, which it does before
 * calling Initialize. Initialize then runs a forced refresh at the start position and afterwards
 * refreshes on each CameraChangePos_Event. _Refresh clamps the view to the map, skips small moves,
 * and shows the tiles within half a view plus a margin. Uninitialize disposes the tiles and drops
 * the listeners; Initialize calls it first, so a map can be initialized again.
 */
using System;
using UnityEngine;

namespace Tower
{
    //地图2d格
    public class CMap2D : IClassCache
    {
        private CMap2DGrid[][] m_gridList;  //地图网格列表（地图贴图）
        /// <summary>
        /// Upper and lower bounds of the tiles shown at the last redraw, in grid space; -1 means
        /// none yet, which keeps _Refresh from taking its early return.
        /// </summary>
        private Vector2 m_topright;
        private Vector2 m_leftdown;
        /// <summary>
        /// Camera position at the last redraw; a new position nearer than m_loadDis / 2 is ignored
        /// unless forced.
        /// </summary>
        private Vector3 m_lastPos;
        /// <summary>
        /// View center in grid space: the camera position with z shifted by CameraReviseValueZ and
        /// then scaled by EntityPosReviseZ.
        /// </summary>
        private Vector3 m_centerPos;
        private float m_viewWid;
        private float m_viewHei;
        private float m_gridWid;
        private float m_gridHei;
        private float m_mapWid;         //地图宽
        private float m_mapHei;         //地图高
        /// <summary>
        /// Margin in world units, a tenth of the larger tile side; e.g. 10 × 8 tiles give 1.
        /// </summary>
        private float m_loadDis;
        private int m_mapId;            //地图配置表ID
        private CMap2DGridGo m_container = CClassCacheManager.New<CMap2DGridGo>(null);
        /// <summary>
        /// True only during the refresh inside Initialize, making _Refresh redraw without its
        /// distance and bounds checks.
        /// </summary>
        private bool m_forceUpdate;

        public CMap2D()
        {
        }

        /// <summary>
        /// Runs when the cache hands out an instance; it resets the bounds to -1 and the last
        /// position to (-10, -10, -10) so each use starts fresh.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            this.m_topright.Set(-1f, -1f);
            this.m_leftdown.Set(-1f, -1f);
            this.m_lastPos.Set(-10f, -10f, -10f);
            this.m_centerPos.Set(0f, 0f, 0f);
        }

        public override void FakeDtr()
        {
        }

        #region 绘制地图格
        //绘制地图
        private void _LoadMap()
        {
            //计算地图区域划分
            int num1 = Mathf.CeilToInt((float)this.m_mapWid / (float)this.m_gridWid);
            // Rows are counted on the height multiplied back by EntityPosReviseZ, which undoes the
            // division in CMap.Load. E.g. a map 102.4 wide with 10-wide tiles gives ceil(10.24) =
            // 11 columns.
            int num2 = Mathf.CeilToInt(((float)this.m_mapHei * CMapSetting.EntityPosReviseZ) / (float)this.m_gridHei);

            int mapfileid = 0;
            Data.Beans.t_mapBean bean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
            if (bean != null)
                mapfileid = bean.t_map_file_id;
            // One param object is refilled for every tile. CMap2DGrid.FakeCtr copies its fields,
            // so the object can be returned to the cache after the loop.
            Map2DGridParam p = CClassCacheManager.New<Map2DGridParam>(null);
            m_gridList = new CMap2DGrid[num1][];
            for (int i = 0; i < num1; i++)
            {
                m_gridList[i] = new CMap2DGrid[num2];
                for (int j = 0; j < num2; j++)
                {
                    p.gridResName = "map2d_grid_sr";
                    p.x = i;
                    p.y = j;
                    p.vt.Set(m_gridWid, m_gridHei);
                    // E.g. map file 3, column 4, row 12 gives "map_03_04_12".
                    p.gridCellResName = string.Format("map_{0:00}_{1:00}_{2:00}", mapfileid, i, j); //贴图
                    m_gridList[i][j] = CClassCacheManager.New<CMap2DGrid>(p);
                }
            }
            CClassCacheManager.Delete(p);
            p = null;
            // Resetting the bounds to -1 keeps _Refresh from taking its early return, so the new
            // tiles get drawn.
            m_topright.Set(-1f, -1f);
            m_leftdown.Set(-1f, -1f);
        }

        //地图格区域
        private void _SetGridRect(Vector2 vec)
        {
            m_gridWid = vec.x;
            m_gridHei = vec.y;
        }

        //整张地图区域
        private void _SetMapRect(Vector2 vec)
        {
            m_mapWid = vec.x;
            m_mapHei = vec.y;
        }

        /// <summary>
        /// Calls Uninitialize first, so it can run again for a new map. It reads CMap's map rect,
        /// so CMap.Load must set that rect beforehand.
        /// </summary>
        public void Initialize(int id, Vector3 pos)
        {
            Uninitialize();
            m_mapId = id;//地图配置表ID 
            m_container.Load("Map2D_Root", null, null, null);
            Vector3 result = Vector3.zero;
            result.Set((float)(CMapSetting.CameraAngle - 90), 0f, 0f);
            //设置父节点旋转角度
            m_container.SetRotation(result, true);
            //设置父节点位置，与地图需要偏离的位置，有的地图没有缝合好
            m_container.SetPosition(CMapSetting.GetMap2DPos(), false);
            _SetGridRect(CMapSetting.Map2DGridRect);
            m_loadDis = Mathf.Max(m_gridWid, m_gridHei) / 10f;  //载入范围
            _SetMapRect(CMap.GetInstance().GetMapRect());//Map表中width和height

            m_viewHei = CMapSetting.CameraSize * 2f; //视野高度
            // E.g. a CameraSize of 5 on a 1920 × 1080 screen gives a view 10 high and about 17.78
            // wide.
            m_viewWid = m_viewHei * ((float)Screen.width / (float)Screen.height);//视野宽度
            _LoadMap();//绘制地图
            // The forced first refresh draws the tiles around pos at once; after it, refreshes
            // come only from CameraChangePos_Event.
            m_forceUpdate = true;
            Vector3Param param = CClassCacheManager.New<Vector3Param>(null);
            param.value = pos;
            _Refresh(param);
            m_forceUpdate = false;
            CClassCacheManager.Delete(param);
            param = null;
            // Registered with this as owner, so Uninitialize can drop it through
            // RemoveEventListenerOfObj.
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, new Action<IParam>(_Refresh), this);
        }

        /// <summary>
        /// Casts param to Vector3Param, so both the Initialize call and the camera event must carry
        /// a camera position in one.
        /// </summary>
        private void _Refresh(IParam param)
        {
            Vector3Param vp = (Vector3Param)param;
            Vector3 value = vp.value;
            // Moves shorter than half of m_loadDis are skipped unless the update is forced.
            if (!this.m_forceUpdate && Vector3.Distance(value, this.m_lastPos) < (this.m_loadDis / 2f))
            {
                return;
            }
            m_lastPos.Set(value.x, value.y, value.z);
            m_centerPos.Set(value.x, value.y, value.z);

            // Shifts z by CameraReviseValueZ, then scales it by EntityPosReviseZ into the same
            // space as the rows built in _LoadMap.
            m_centerPos.z += CMapSetting.CameraReviseValueZ;
            m_centerPos.z *= CMapSetting.EntityPosReviseZ;

            Vector2 tmpvect;
            // Keeps the view center at least half a view from each edge so the view never passes
            // the map border; the height is taken into grid space, as the row count in _LoadMap.
            tmpvect.x = Mathf.Clamp(this.m_centerPos.x, (float)(this.m_viewWid / 2f), (float)(this.m_mapWid - (this.m_viewWid / 2f)));
            tmpvect.y = Mathf.Clamp(this.m_centerPos.z, (this.m_viewHei / 2f), (float)(this.m_mapHei * CMapSetting.EntityPosReviseZ - (this.m_viewHei / 2f)));
            // Returns early, without a redraw, only when several margin tests all pass. The gap
            // between the view edge and the top-right bound must be more than m_loadDis but less
            // than m_loadDis plus one tile, or the bound must equal the view size. Similar tests
            // must pass against m_leftdown. A forced update never returns here.
            if (((!m_forceUpdate) && ((this.m_topright.x - tmpvect.x) - (this.m_viewWid / 2f)) > this.m_loadDis) && (((this.m_topright.y - tmpvect.y) - (this.m_viewHei / 2f)) > this.m_loadDis))
            {
                if ((((this.m_topright.x - tmpvect.x) - (this.m_viewWid / 2f)) - this.m_gridWid) < this.m_loadDis || this.m_topright.x == this.m_viewWid)
                {
                    if ((((this.m_topright.y - tmpvect.y) - (this.m_viewHei / 2f)) - this.m_gridHei) < this.m_loadDis || this.m_topright.y == this.m_viewHei)
                    {
                        if (((tmpvect.x - this.m_leftdown.x) - (this.m_viewWid / 2f)) < this.m_loadDis && ((tmpvect.y - this.m_leftdown.y) - (this.m_viewHei / 2f)) < this.m_loadDis)
                        {
                            if (((tmpvect.x - this.m_leftdown.x) - (this.m_viewWid / 2f)) + this.m_gridWid > this.m_loadDis || this.m_leftdown.x == this.m_gridWid)
                            {
                                if ((((tmpvect.y - this.m_leftdown.y) - (this.m_viewHei / 2f)) + this.m_gridHei) > this.m_loadDis || this.m_leftdown.y == this.m_gridHei)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // A tile is shown when its center lies within num on x and num2 on y of the view
            // center: half a view, plus half a tile, plus the margin.
            float num = ((m_viewWid / 2f) + (this.m_gridWid / 2f)) + this.m_loadDis;
            float num2 = ((m_viewHei / 2f) + (this.m_gridHei / 2f)) + this.m_loadDis;
            // Example: view 17.78 wide, tiles 10, margin 1 gives num = 14.89 and num3 = ceil(3.27)
            // = 4. A center x of 50 gives num5 = floor(5 - 2) = 3, so columns 3 to 7 are checked.
            // Only columns 4 and 5 (centers 45 and 55) are shown; column 3 at 35 and column 6 at
            // 65 are 15 away, beyond 14.89.
            int num3 = (int)Mathf.Ceil((float)((this.m_viewWid + num) / this.m_gridWid));   //左右显示的个数
            int num4 = (int)Mathf.Ceil((float)((this.m_viewHei + num2) / this.m_gridHei));  //上下显示的个数
            int num5 = (int)Mathf.Floor((float)((tmpvect.x / this.m_gridWid) - (num3 / 2)));
            int num6 = (int)Mathf.Floor((float)((tmpvect.y / this.m_gridHei) - (num4 / 2)));
            // The bounds start inverted, at 0 and twice the map size, so the Max and Min below
            // collect them from the shown tiles only.
            m_topright.x = 0f;
            m_topright.y = 0f;
            m_leftdown.x = (float)(this.m_mapWid * 2);
            m_leftdown.y = (float)(this.m_mapHei * 2);
            Vector2 centerVct;
            centerVct.x = -1f;
            centerVct.y = -1f;
            CMap2DGrid grid = null;
            for (int i = num5; i <= (num5 + num3); i++)
            {
                //防止加载超出地图大小的格
                if (i >= this.m_gridList.Length)
                {
                    break;
                }
                if (i < 0)
                {
                    continue;
                }
                for (int j = num6; j <= (num6 + num4); j++)
                {
                    //防止加载超出地图大小的格
                    if (j >= this.m_gridList[i].Length)
                    {
                        break;
                    }
                    if (j < 0)
                    {
                        continue;
                    }
                    grid = this.m_gridList[i][j];
                    if (grid != null)
                    {
                        //计算地图格的中点
                        centerVct.x = (i * this.m_gridWid) + (this.m_gridWid / 2f);
                        centerVct.y = (j * this.m_gridHei) + (this.m_gridHei / 2f);
                        if (Mathf.Abs((float)(centerVct.x - tmpvect.x)) <= (num) && Mathf.Abs((float)(centerVct.y - tmpvect.y)) <= (num2))
                        {
                            //显示在半屏距离内的格子
                            grid.Show(m_container);
                            m_topright.x = Mathf.Max(this.m_topright.x, centerVct.x + (this.m_gridWid / 2f));
                            m_topright.y = Mathf.Max(this.m_topright.y, centerVct.y + (this.m_gridHei / 2f));
                            m_leftdown.x = Mathf.Min(this.m_leftdown.x, centerVct.x + (this.m_gridWid / 2f));
                            m_leftdown.y = Mathf.Min(this.m_leftdown.y, centerVct.y + (this.m_gridHei / 2f));
                        }
                        else
                        {
                            //隐藏在半屏距离外的格子
                            grid.Hide();
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes each tile's loaded object and returns the tile to the cache, then drops every
        /// listener registered with this as owner. With no grid it only removes the listeners.
        /// </summary>
        public void Uninitialize()
        {
            if (this.m_gridList != null)
            {
                for (int i = 0; i < this.m_gridList.Length; i++)
                {
                    for (int j = 0; j < this.m_gridList[i].Length; j++)
                    {
                        this.m_gridList[i][j].Dispose();
                        CClassCacheManager.Delete(this.m_gridList[i][j]);
                    }
                }
            }
            this.m_gridList = null;
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
