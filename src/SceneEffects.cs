/*
 * Shows and hides configured scene effects around the role, one group per map file. Init reads
 * every effect config row into lists keyed by map file id and listens for the role entering a map.
 * On entry to a different map file, _UnLoadMap releases the old effects and _LoadMap builds one
 * SceneEffectShowObj per row. It then listens to position changes, and _RolePosChange toggles each
 * effect with an x/z box test. An effect's CGo is only created on its first show, and the loaded
 * callback set up in Request places it and applies the latest show state.
 */
using Data.Beans;
using System.Collections.Generic;
using Tower;
using UnityEngine;
using System;


//场景特效
public class SceneEffects
{

    /// <summary>
    /// Values from one config row; m_pos only receives x and z from the config, so its y stays 0.
    /// </summary>
    public class SceneEffectBaseData : IParam
    {
        public int m_effectId = -1;//特效id
        public string m_effectName = string.Empty;//资源名称
        public float m_xDistance = -1;//x触发距离
        public float m_zDistance = -1;//z触发距离
        public Vector3 m_pos = Vector3.zero;//特效出现的点
    }

    public class SceneEffectShowObj: SceneEffectBaseData
    {
        public CGo m_effectObj;
        /// <summary>
        /// Defaults to true, but _LoadMap sets it to false so that the first SetObjShow(true) goes
        /// on to create the object.
        /// </summary>
        public bool m_isShow = true;//目标是否是显示状态

        public void SetObjShow(bool isShow)
        {
            // Returning on an unchanged state keeps repeated position events from toggling or
            // reloading the effect.
            if (isShow == m_isShow)
            {
                return;
            }
            m_isShow = isShow;
            // The first show creates the CGo and registers the loaded callback before Load; the
            // callback reapplies m_isShow, so a hide requested while loading is still honoured
            // once loading finishes.
            if (m_effectObj == null)
            {
                m_effectObj = Tower.CClassCacheManager.New<Tower.CGo>();
                // Goes through the static instance field, which GetInstance sets.
                m_instance.Request(m_effectObj, m_effectId);
                m_effectObj.Load(m_effectName);
            }
            else
            {
                m_effectObj.SetActive(m_isShow);
            }
        }
    }

    private static SceneEffects m_instance;
    /// <summary>
    /// Effects of the currently loaded map file, keyed by effect id; emptied by _UnLoadMap.
    /// </summary>
    private Dictionary<int, SceneEffectShowObj> m_sceneEffectMap;//特效实例列表          key：特效Id
    /// <summary>
    /// Filled once by _InitEffectData; each list holds every config row for one map file.
    /// </summary>
    private Dictionary<int, List<SceneEffectBaseData>> m_allSceneEffect;//所有的场景特效  key：地图资源Id

    private float offsetDistance = 10.0f;
    /// <summary>
    /// -1 means no map file is loaded; _RoleEnterMap compares against it to skip reloading the same
    /// file.
    /// </summary>
    private int m_mapId = -1;

    public static SceneEffects GetInstance()
    {
        if(m_instance == null)
        {
            m_instance = new SceneEffects();
        }
        return m_instance;
    }

    //初始化
    public void Init()
    {
        m_sceneEffectMap = new Dictionary<int, SceneEffectShowObj>();
        m_allSceneEffect = new Dictionary<int, List<SceneEffectBaseData>>();
        _InitEffectData();
        // Only map entry is subscribed here; the position listener is added per map in _LoadMap.
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
    }

    //反初始化
    public void Uninit()
    {
        _UnLoadMap();
        m_allSceneEffect.Clear();
        CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
    }

    //初始化数据
    private void _InitEffectData()
    {
        // Rows are grouped by t_map_file_id: the first row for a file creates its list, and later
        // rows are appended to it.
        List<t_sceneeffectBean> allbean = ConfigBean.getAllBean<t_sceneeffectBean>();
        for (int i = 0; i < allbean.Count; i++)
        {
            //此地图已被添加
            if (m_allSceneEffect.ContainsKey(allbean[i].t_map_file_id))
            {
                SceneEffectBaseData baseData = new SceneEffectBaseData();
                baseData.m_effectName = allbean[i].t_name;
                baseData.m_xDistance = allbean[i].t_xDistance;
                // The config's y distance is used as the world z range, matching the x/z test in
                // _RolePosChange.
                baseData.m_zDistance = allbean[i].t_yDistance;
                baseData.m_effectId = allbean[i].t_id;
                //获取坐标
                if (!string.IsNullOrEmpty(allbean[i].t_pos))
                {
                    // The position text must be two comma-separated numbers, e.g. "12.5,30" gives
                    // m_pos (12.5, 0, 30); any other count logs an error and leaves m_pos at zero,
                    // but the row is still added.
                    string[] tempStr = allbean[i].t_pos.Split(',');
                    if (tempStr.Length == 2)
                    {
                        baseData.m_pos.x = float.Parse(tempStr[0]);
                        baseData.m_pos.z = float.Parse(tempStr[1]);
                    }
                    else
                    {
                        Debugger.LogError("[SceneEffects._InitEffectData] 场景特效坐标填写错误" + allbean[i].t_id);
                    }
                }
                else
                {
                    Debugger.LogError("[SceneEffects._InitEffectData] 场景特效坐标为空" + allbean[i].t_id);
                }
                m_allSceneEffect[allbean[i].t_map_file_id].Add(baseData);
            }
            else
            {
                // First row for this map file: a new list is created, given this row, and stored.
                List<SceneEffectBaseData> tempList = new List<SceneEffectBaseData>();
                SceneEffectBaseData baseData = new SceneEffectBaseData();
                baseData.m_effectName = allbean[i].t_name;
                baseData.m_xDistance = allbean[i].t_xDistance;
                baseData.m_zDistance = allbean[i].t_yDistance;
                //获取坐标
                if (!string.IsNullOrEmpty(allbean[i].t_pos))
                {
                    string[] tempStr = allbean[i].t_pos.Split(',');
                    if (tempStr.Length == 2)
                    {
                        baseData.m_pos.x = float.Parse(tempStr[0]);
                        baseData.m_pos.z = float.Parse(tempStr[1]);
                    }
                    else
                    {
                        Debugger.LogError("[SceneEffects._InitEffectData] 场景特效坐标填写错误" + allbean[i].t_id);
                    }
                }
                else
                {
                    Debugger.LogError("[SceneEffects._InitEffectData] 场景特效坐标为空" + allbean[i].t_id);
                }
                tempList.Add(baseData);
                m_allSceneEffect.Add(allbean[i].t_map_file_id, tempList);
            }
        }
    }

    //角色坐标发生变换
    void _RolePosChange(IParam obj)
    {
        //特效
        foreach (var effect in m_sceneEffectMap.Keys)
        {
            // An effect is shown when the role is within m_xDistance on x and m_zDistance on z; y
            // is ignored. Example: role (10,0,5) and effect at (12,0,0) with distances 3 and 5
            // gives dx 2 and dz 5, so it is shown.
            SceneEffectShowObj effectBase = m_sceneEffectMap[effect];
            Vector3 rolepos = CRole.GetInstance().GetPosition();
            if (Math.Abs(rolepos.x - effectBase.m_pos.x) <= effectBase.m_xDistance && Math.Abs(rolepos.z - effectBase.m_pos.z) <= effectBase.m_zDistance)
            {
                effectBase.SetObjShow(true);
            }
            else
            {
                effectBase.SetObjShow(false);
            }
        }
    }

    //角色进入地图
    void _RoleEnterMap(IParam obj)
    {
        // The map id is resolved to its config so that maps sharing one map file keep their
        // effects without reloading.
        t_mapBean bean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
        if (bean != null)
        {
            if (bean.t_map_file_id == m_mapId)
            {
                return;
            }
            // The old effects are released first so that effects from two map files never sit in
            // m_sceneEffectMap together.
            _UnLoadMap();
            _LoadMap(bean.t_map_file_id);
        }
    }

    //加载地图
    void _LoadMap(int fileId)
    {
        m_mapId = fileId;
        if (m_allSceneEffect.ContainsKey(m_mapId))
        {
            // Each entry gets a fresh show object with m_isShow false; the stored config data is
            // only read, never handed out.
            for (int i = 0; i < m_allSceneEffect[m_mapId].Count; i++)
            {
                SceneEffectShowObj effect = new SceneEffectShowObj();
                effect.m_isShow = false;
                effect.m_pos = m_allSceneEffect[m_mapId][i].m_pos;
                effect.m_xDistance = m_allSceneEffect[m_mapId][i].m_xDistance;
                effect.m_zDistance = m_allSceneEffect[m_mapId][i].m_zDistance;
                effect.m_effectId = m_allSceneEffect[m_mapId][i].m_effectId;
                effect.m_effectName = m_allSceneEffect[m_mapId][i].m_effectName;
                // Ids must be unique within a map file; on a duplicate the first entry is kept and
                // later ones are logged and dropped.
                if (!m_sceneEffectMap.ContainsKey(effect.m_effectId))
                {
                    m_sceneEffectMap.Add(effect.m_effectId, effect);
                }
                else
                {
                    Debugger.LogError("[SceneEffects._LoadMap] 场景特效id重复" + effect.m_effectId);
                }
            }
            // The position listener is only added when the map file has effects; the direct call
            // below applies visibility at once rather than waiting for the role to move.
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _RolePosChange, this);
            _RolePosChange(null);
        }
    }

    //地图卸载
    void _UnLoadMap()
    {
        // Removing the listener is done unconditionally, including when _LoadMap never added it.
        CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _RolePosChange, this);
        foreach (var effectId in m_sceneEffectMap.Keys)
        {
            if(m_sceneEffectMap[effectId].m_effectObj != null)
            {
                // Each created object is unloaded and returned to the class cache; entries that
                // were never shown have no object.
                m_sceneEffectMap[effectId].m_effectObj.Unload();
                Tower.CClassCacheManager.Delete(m_sceneEffectMap[effectId].m_effectObj);
            }
        }
        m_sceneEffectMap.Clear();
        m_mapId = -1;
    }

    //创建特效后回调
    void Request(CGo go, int effectId)
    {
        // The callback looks the effect up again by id, so if the map was unloaded before loading
        // finished, the result is ignored.
        go.SetLoadedCallBack((param) => {
            if (m_sceneEffectMap.ContainsKey(effectId))
            {
                m_sceneEffectMap[effectId].m_effectObj = param;
                m_sceneEffectMap[effectId].m_effectObj.SetPosition(m_sceneEffectMap[effectId].m_pos);
                m_sceneEffectMap[effectId].m_effectObj.SetActive(m_sceneEffectMap[effectId].m_isShow);
            }
        });
    }
}
