/*
 * Keeps one map in play at a time. Load reads the map's config row, sizes the map from its width
 * and height, and sizes the A* grid from that rect. It then loads the grid data, background music
 * and the 2D tile view, and starts a bubble-point timer when the map has bubble points. UnLoad
 * undoes this and releases assets, so each Load needs an UnLoad before the next map; a second Load
 * while loaded only logs an error. Walkability, safety and bubble-point queries go to
 * CMapTileManager with the current map ID. Paths come from the step-wise CPathSeeker, or, when
 * m_asyncSeekPath is set, from the async seeker, whose results are posted to MessageHandle.
 */
using static Tower.AStar;
using Data.Beans;
using System;
using System.Collections.Generic;
using UnityEngine;

//地图控制类
namespace Tower
{
    public class CMap
    {
        /// <summary>
        /// Single shared instance, created by the first GetInstance call and kept from then on.
        /// </summary>
        private static CMap m_instance;

        private int m_id = -1;
        /// <summary>
        /// Set by Load and cleared by UnLoad; while it is set, Load only logs an error and returns,
        /// so switching maps means UnLoad first.
        /// </summary>
        private bool m_loaded;
        /// <summary>
        /// Map size in world units: config width / 100 on x, and config height / (100 ×
        /// EntityPosReviseZ) on y; CMap2D reads it through GetMapRect.
        /// </summary>
        private UnityEngine.Vector2 m_mapRect = UnityEngine.Vector2.zero;
        private UnityEngine.GameObject m_groudObj;
        /// <summary>
        /// True while the role stands on a bubble point. _Updata flips it only on entering or
        /// leaving, so each tip and window event fires once per change rather than on every tick.
        /// </summary>
        private bool m_isBubblePoint;
        /// <summary>
        /// Timer that drives _Updata. Load removes it before possibly adding a new one, and UnLoad
        /// removes it, so a reload does not leave the old timer running alongside.
        /// </summary>
        private ulong m_timerId;
        private bool m_isShowHP = true;
        private bool m_isRoleShowHP = true;
        private AsyncAStarPathSeeker m_astarPathSeeker;
        private CMap2D m_mapView = CClassCacheManager.New<CMap2D>(null); //2d地图格
        private AStar.CPathSeeker m_pathSeeker; //a星寻路对象
        /// <summary>
        /// Read by Load and UnLoad to choose between the async seeker and the step-wise
        /// CPathSeeker; the constructor sets it to false.
        /// </summary>
        private bool m_asyncSeekPath;   //设置寻路为异步寻路

        private CMap()
        {
            m_pathSeeker = AStar.CPathSeeker.GetInstance();
            m_asyncSeekPath = false;
        }

        public static CMap GetInstance()
        {
            if (m_instance == null)
                m_instance = new CMap();
            return m_instance;
        }

        /// <summary>
        /// 进入游戏地图
        /// </summary>
        /// <param name="id"></param>
        /// <param name="centerPos"></param>
        public void Load(int id, UnityEngine.Vector3 centerPos)
        {
            if (m_loaded)
            {
                Debuger.Err("CMap.log: 地图已经加载");
                return;
            }
            m_id = id;
            m_loaded = true;
            t_mapBean bean = ConfigBean.getBean<t_mapBean, Int32>(m_id);
            if (bean == null)
                return;
            m_isShowHP = bean.t_blood_display == 1;
            m_isRoleShowHP = bean.t_map_hpshow == 1;
            // Example: t_width 12800 gives x = 128; t_height 9600 with an EntityPosReviseZ of 0.8
            // gives y = 9600 / 80 = 120.
            m_mapRect.Set(((float)(bean.t_width)) / 100f, ((float)(bean.t_height)) / (100f * CMapSetting.EntityPosReviseZ));
            //加载地图格地图资源
            SingletonTemplate<Resource>.Singleton.Request(
            "Map_Groud",
            (string res) =>
            {
                // Runs when the Map_Groud request completes. UnLoad later returns the request and
                // recycles the object stored here.
                m_groudObj = SingletonTemplate<Resource>.Singleton.GetLoadedObj(res, String.Empty, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            }, null, null);


            // Both branches size the search grid as ceil(map size / tile size) per axis; with x =
            // 128 and a tile width of 0.5 that makes 256 columns, and 120.2 / 0.5 rounds up to 241
            // rows.
            if (m_asyncSeekPath)
            {
                //异步寻路
                m_astarPathSeeker.ChangeObstacle(this, 12000, (int)Mathf.Ceil(m_mapRect.x / CMapSetting.MapTileSize.x), (int)Mathf.Ceil(m_mapRect.y / CMapSetting.MapTileSize.y));
                m_astarPathSeeker.Start(_SeekPathCallback, _ChangeObstacleCallback);
            }
            else
            {
                //初始化角色寻路器
                m_pathSeeker.SetComputer(this);  //设置地图节点是否可遍历的计算器proxy
                m_pathSeeker.SetNum(12000, (int)Mathf.Ceil(m_mapRect.x / CMapSetting.MapTileSize.x), (int)Mathf.Ceil(m_mapRect.y / CMapSetting.MapTileSize.y));//初始化地图格格子数量
            }
            //加载寻路数据 
            CMapTileManager.GetInstance().LoadMapGridData(m_id, bean.t_bundleFile);
            // PlayBGM looks the bean up again by m_id, so m_id must already be set, as it is
            // above.
            PlayBGM();
            // CMap2D.Initialize reads GetMapRect, so m_mapRect has to be set before this call.
            m_mapView.Initialize(m_id, centerPos);      //加载瓦片地图
            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeMap_Event, null);
            HangPointManager.GetInstance().Reset();
            // Drops any timer left from the previous map before a new one may be added below.
            CTimerManager.GetInstance().RemoveId(this.m_timerId, false);
            // The span comes from global config entry 10177 and is passed as the timer's first two
            // arguments.
            float timeSpan = ConfigBean.getBean<t_globalBean, Int32>(10177).t_int_param;
            if (bean.t_hadBubblePoint == 1)
            {
                // The timer calls _Updata with this map as owner, checking the role's position
                // against the bubble points at each firing.
                this.m_timerId = CTimerManager.GetInstance().AddTimer(timeSpan, timeSpan, -1, this, new Action<IParam>(this._Updata), null);
            }
            else
            {
                // Moving to a map without bubble points still shows the leave tip when the flag
                // was set and clears it; listeners always get m_isPrompt false here.
                if (m_isBubblePoint)
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<t_languageBean, Int32>(0x1d4dd).t_content);
                    m_isBubblePoint = false;
                }
                StaticParam.sPromptParam.m_isPrompt = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);
            }
        }

        /// <summary>
        /// 寻路过程中修改障碍完成后调用该回调
        /// </summary>
        /// <param name="obj"></param>
        private void _ChangeObstacleCallback(bool obj)
        {
            // Forwards the async obstacle-change result into MessageHandle as
            // MapChangeObstacleFinish, with 0 as the extra value.
            MessageHandle.GetInstance().AddMsg(MsgDefineEnum.MapChangeObstacleFinish, obj, 0);
        }

        /// <summary>
        /// 寻路完成后会调用该回调
        /// </summary>
        /// <param name="path"></param>
        /// <param name="len"></param>
        private void _SeekPathCallback(List<Vec2> path, int len)
        {
            // Forwards the async result, the node path and its length, into MessageHandle as
            // MapSeekPathFinish; CMap keeps no copy of the path.
            MessageHandle.GetInstance().AddMsg(MsgDefineEnum.MapSeekPathFinish, path, len);
        }

        //播放bgm背景音乐
        public void PlayBGM()
        {
            // Nothing plays when m_id has no config row.
            t_mapBean bean = ConfigBean.getBean<t_mapBean, Int32>(m_id);
            if (bean != null)
                CAudioManager.GetInstance().PlayBGM(bean.t_bgm);
        }
        /// <summary>
        /// Timer callback that acts only on a change. On entering a bubble point it shows the tip
        /// from language entry 0x1d4dc; on leaving it shows the tip from 0x1d4dd. Either way it
        /// sets the flag and the shared prompt param, then dispatches UpdateBubblePointWnd. The
        /// role position goes through FixWorldPos before the lookup.
        /// </summary>
        private void _Updata(IParam obj)
        {
            if (!this.m_isBubblePoint)
            {
                if (this.IsBubblePointByMapPosition(CMapSetting.FixWorldPos(CRole.GetInstance().GetPosition())))
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<t_languageBean, Int32>(0x1d4dc).t_content);
                    this.m_isBubblePoint = true;
                    StaticParam.sPromptParam.m_isPrompt = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);
                }
            }
            else if (!this.IsBubblePointByMapPosition(CMapSetting.FixWorldPos(CRole.GetInstance().GetPosition())))
            {
                LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<t_languageBean, Int32>(0x1d4dd).t_content);
                this.m_isBubblePoint = false;
                StaticParam.sPromptParam.m_isPrompt = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateBubblePointWnd, StaticParam.sPromptParam);
            }
        }

        /// <summary>
        /// Unlike IsSafeByMapPosition, this passes the position on as given, so callers must apply
        /// CMapSetting.FixWorldPos first, as _Updata does.
        /// </summary>
        public bool IsBubblePointByMapPosition(Vector3 pos)
        {
            return CMapTileManager.GetInstance().IsBubblePointByMapPosition(this.m_id, pos.x, pos.z);
        }

        public bool IsSafeByMapPosition(Vector3 pos)
        {
            // Converts the world position with FixWorldPos first; only x and z reach the tile
            // lookup.
            pos = CMapSetting.FixWorldPos(pos);
            return CMapTileManager.GetInstance().IsSafetyByMapPosition(this.m_id, pos.x, pos.z);
        }

        public Vector2 GetMapRect()
        {
            return this.m_mapRect;
        }

        /// <summary>
        /// Can run when nothing is loaded. Releasing the ground object and the tile view is guarded
        /// by m_loaded. Timer removal, stopping the BGM and the asset and garbage collection steps
        /// run on every call.
        /// </summary>
        public void UnLoad()
        {
            if (this.m_asyncSeekPath)
            {
                this.m_astarPathSeeker.Stop();
            }
            if (this.m_loaded)
            {
                SingletonTemplate<Resource>.Singleton.ReturnObj("Map_Groud");
                SingletonTemplate<Resource>.Singleton.RecycleObj(this.m_groudObj);
                this.m_mapView.Uninitialize();
                this.m_loaded = false;
            }
            CTimerManager.GetInstance().RemoveId(this.m_timerId, false);
            CAudioManager.GetInstance().StopBGM();
            //GC掉地图资源和声音资源
            ResManager.Singleton.GCByName(string.Format("map_{0:00}", m_id), false, false);//删除地图对应的assets
            ResManager.Singleton.GCByName("mod_collection", false, false);
            ResManager.Singleton.GCByName("mod_monster", false, false);
            ResManager.Singleton.GCByName("mod_boss", false, false);
            ResManager.Singleton.GCByName("mod_drop", false, false);
            ResManager.Singleton.GCByName("mod_npc", false, false);
            ResManager.Singleton.GCByName("snd_", false, false);
            ResManager.Singleton.GCByTime();
            UnityEngine.Resources.UnloadUnusedAssets();//清掉没有用到的资源
            GameLauncher.Singleton.LuaGC();
            System.GC.Collect();//让GCcollect调用
        }

        /// <summary>
        /// Step cost for grid cell (column, row): 10 when the cell passes check type 2, otherwise
        /// -1.
        /// </summary>
        public int GetCost(int column, int row)
        {
            if (CMapTileManager.GetInstance().IsPassByGridPosition(this.m_id, column, row, 2))
                return 10;
            return -1;
        }

        /// <summary>
        /// Grid-coordinate walkability with check type 1, the same type BeginSeekPath uses for its
        /// end cell.
        /// </summary>
        public bool IsTailWalkAbleByGrid(int x, int y)
        {
            return CMapTileManager.GetInstance().IsPassByGridPosition(this.m_id, x, y, 1);
        }

        /// <summary>
        /// Map-position walkability from x and z; type defaults to 1.
        /// </summary>
        public bool IsTileWalkAble(Vector3 pos, int type = 1)
        {
            return CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x, pos.z, type);
        }

        public bool IsTileWalkAbleByXYZ(float x, float y, float z, int type = 1)
        {
            return CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, x, z, type);
        }

        /// <summary>
        /// True when any of nine points passes check type 1: pos itself and the eight points one
        /// tile width and/or height away. The || chain stops at the first passable point. E.g. pos
        /// (10, 0, 10) with 0.5 tiles also tests (10.5, 10), (9.5, 9.5) and the rest.
        /// </summary>
        public bool IsTileWalkAbleByNinePoint(Vector3 pos)
        {
            float x = CMapSetting.MapTileSize.x;
            float y = CMapSetting.MapTileSize.y;
            return (((((((((CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x, pos.z, 1) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x + x, pos.z, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x, pos.z + y, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x + x, pos.z + y, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x - x, pos.z, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x, pos.z - y, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x - x, pos.z - y, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x - x, pos.z + y, 1)) || CMapTileManager.GetInstance().IsPassByMapPosition(this.m_id, pos.x + x, pos.z - y, 1)));
        }

        public bool IsTileAlpha(Vector3 pos)
        {
            return CMapTileManager.GetInstance().IsLucencyByMapPosition(this.m_id, pos.x, pos.z);
        }

        public int GetMapID()
        {
            return this.m_id;
        }

        public bool GetIsShowHP()
        {
            return this.m_isShowHP;
        }

        public bool GetIsRoleShowHP()
        {
            return this.m_isRoleShowHP;
        }

        /// <summary>
        /// The end cell is checked only to log an error; the search starts either way, and the
        /// returned result comes from CPathSeeker.
        /// </summary>
        public bool BeginSeekPath(int startX, int startY, int endX, int endY)
        {
            if (!CMapTileManager.GetInstance().IsPassByGridPosition(this.m_id, endX, endY, 1))
            {
                Debug.LogError("AStar寻路的终点位置不可移动：" + this.m_id + endX + endY);
            }
            return this.m_pathSeeker.BeginSeekPath(startX, startY, endX, endY);
        }

        /// <summary>
        /// Advances the search begun by BeginSeekPath, limited by total and depth per frame. When
        /// the seeker yields an end node, path becomes that node's turning points, scaled by the
        /// tile size into world units; otherwise path is null. Returns the count the seeker
        /// reports.
        /// </summary>
        public int ContinueSeekPath(int total, int deepthPreFrame, out List<UnityEngine.Vector3> path)
        {
            CNode node = null;
            int num = 0;
            this.m_pathSeeker.ContinueSeekPath(total, deepthPreFrame, out node, out num);
            if (node != null)
            {
                path = this.m_pathSeeker.GetInflectionPoints(node, CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y);
            }
            else
            {
                path = null;
            }
            return num;
        }

        /// <summary>
        /// Synchronous search: one ContinueSeekPath call with limits 14000 and 100. The result is
        /// null when BeginSeekPath fails or no end node is found.
        /// </summary>
        public List<UnityEngine.Vector3> SeekPath(int startX, int startY, int endX, int endY)
        {
            List<UnityEngine.Vector3> path = null;
            if (this.BeginSeekPath(startX, startY, endX, endY))
            {
                this.ContinueSeekPath(14000, 100, out path);
            }
            return path;
        }

        /// <summary>
        /// Hands the request to the async seeker, which Load started with _SeekPathCallback.
        /// </summary>
        internal void AsyncSeekPath(int startX, int startY, int endX, int endY)
        {
            this.m_astarPathSeeker.SeekPath(startX, startY, endX, endY);
        }

        internal void SeekPathFinish()
        {
            this.m_astarPathSeeker.Finish();
        }

        private struct AStarResult
        {
            public List<Vec2> path;
            public int len;
            public Vec2 start;
            public Vec2 end;
        }
    }
}
