/*
 * Pools the overhead UI windows for players, pets, NPCs, collection points, goods, escorts and
 * transfers. LoadHangPoint asks for seven prefabs, and each load callback stores its prefab as an
 * inactive template keyed by type. Init must run after those loads finish: it parents each
 * template under the global effect canvas, attaches the window component for its type and clones
 * the configured number of copies. CreateHangPoint takes an inactive copy through FindUsable,
 * activates it and initialises it. Windows deactivate themselves to return to the pool. Reset
 * trims surplus inactive copies, Clear destroys every copy, and UnLoad drops the templates and
 * returns the resources.
 */
using System.Collections.Generic;
using UnityEngine;
using Tower;
using UnityEngine.UI;
using JetBrains.Annotations;

/// <summary>
/// Holds one pool: the template object, its clones and the target pool size.
/// </summary>
public class HangPointData : IParam
{
    public GameObject m_rootObj;
    public EHangPointType m_type;
    public List<GameObject> m_list = new List<GameObject>();
    /// <summary>
    /// Target pool size. Init creates this many clones and Reset trims back toward it;
    /// SetHangPointData overrides the default.
    /// </summary>
    public int m_num = 5;
}
public class HangPointManager
{
    static HangPointManager m_instance;
    public static HangPointManager GetInstance()
    {
        if(m_instance == null)
        {
            m_instance = new HangPointManager();
        }
        return m_instance;
    }
    private GameObject m_rootObj;
    private Dictionary<EHangPointType, HangPointData> m_hangPointMap = new Dictionary<EHangPointType, HangPointData>();
    public void Load()
    {
        LoadHangPoint();
    }
    public void Clear()
    {
        // Destroys every pooled clone but keeps the templates. Later FindUsable calls clone new
        // copies on demand.
        foreach (EHangPointType key in m_hangPointMap.Keys)
        {
            for (int i = 0; i < m_hangPointMap[key].m_list.Count; i++)
            {
                GameObject.Destroy(m_hangPointMap[key].m_list[i]);
            }
            m_hangPointMap[key].m_list.Clear();
        }
    }
    public void UnLoad()
    {
        // Forgets the templates and pools without destroying live clones, then hands the prefab
        // names back to the resource system.
        m_rootObj = null;
        m_hangPointMap.Clear();
        Resource.Singleton.ReturnObj("wnd_hangPoint");
        Resource.Singleton.ReturnObj("wnd_hangPoint_npc");
        Resource.Singleton.ReturnObj("Wnd_hangPoint_good");
        Resource.Singleton.ReturnObj("wnd_hangPoint_collection");
        Resource.Singleton.ReturnObj("Wnd_hangPoint_pet");
        Resource.Singleton.ReturnObj("Wnd_hangPoint_transfor");
        Resource.Singleton.ReturnObj("wnd_hangPoint_yb");
    }
    public void Reset()
    {
        foreach (EHangPointType key in m_hangPointMap.Keys)
        {
            if (m_hangPointMap.ContainsKey(m_hangPointMap[key].m_type))
            {
                // The surplus over the target size is counted. For example, with m_num 10 and 14
                // clones the surplus is 4, so up to four inactive clones are destroyed. Active
                // ones are kept, so the list can stay above m_num.
                int count = m_hangPointMap[key].m_list.Count - m_hangPointMap[key].m_num;
                if (count > 0)
                {
                    for (int i = 0; i < m_hangPointMap[key].m_list.Count; i++)
                    {
                        if (!m_hangPointMap[key].m_list[i].gameObject.activeSelf)
                        {
                            count--;
                            GameObject.Destroy(m_hangPointMap[key].m_list[i]);
                            m_hangPointMap[key].m_list.RemoveAt(i);
                            // RemoveAt shifts the next element into slot i, so the index steps
                            // back to examine it.
                            i--;
                            if (count <= 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    void LoadHangPoint()
    {
        // The second argument is the pool size per type: 20 for players, 10 for pets, collections,
        // NPCs and goods, 5 for escorts and 2 for transfers.
        Request("wnd_hangPoint", SetHangPointData(EHangPointType.Playe, 20));
        Request("Wnd_hangPoint_pet", SetHangPointData(EHangPointType.Pet, 10));
        Request("wnd_hangPoint_collection", SetHangPointData(EHangPointType.Collection, 10));
        Request("wnd_hangPoint_npc", SetHangPointData(EHangPointType.Npc, 10));
        Request("Wnd_hangPoint_good", SetHangPointData(EHangPointType.Good, 10));
        Request("wnd_hangPoint_yb", SetHangPointData(EHangPointType.Escort, 5));
        Request("wnd_hangPoint_transfor", SetHangPointData(EHangPointType.Transfor, 2));
    }
    void Request(string resName, HangPointData data)
    {
        Resource.Singleton.Request(resName, delegate(string name)
        {
            // Only the first load for a type is stored; any repeat callback for a type already in
            // the map is ignored.
            if (m_hangPointMap.ContainsKey(data.m_type) == false)
            {
                data.m_rootObj = Resource.Singleton.GetLoadedObj(name, name, typeof(GameObject)) as GameObject;
                // The template is kept inactive, so its clones start inactive and count as free in
                // FindUsable.
                data.m_rootObj.gameObject.SetActive(false);
                m_hangPointMap.Add(data.m_type, data);
            }
        }, null, null);
    }
    public void Init()
    {
        // Only types whose load callback has already run are in the map, so any type still loading
        // gets no template setup and no pool here.
        m_rootObj = GameObject.Find("[GlobalUI_Root]/GlobalCanavs/Effect");
        m_canvasScaler = GameObject.Find("[GlobalUI_Root]/GlobalCanavs").GetComponent<CanvasScaler>();

        calculateFix();
        foreach (EHangPointType key in m_hangPointMap.Keys)
        {
            m_hangPointMap[key].m_rootObj.transform.SetParent(m_rootObj.transform, false);
            switch (m_hangPointMap[key].m_type)
            {
                case EHangPointType.Playe:
                    // The component goes on the template so that every clone made from it carries
                    // the window with the canvas scaler already assigned. NPC and collection both
                    // use CollectionHangPoint.
                    m_hangPointMap[key].m_rootObj.AddComponent<HangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Escort:
                    m_hangPointMap[key].m_rootObj.AddComponent<EscortHangPoint>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Npc:
                case EHangPointType.Collection:
                    m_hangPointMap[key].m_rootObj.AddComponent<CollectionHangPoint>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Good:
                    m_hangPointMap[key].m_rootObj.AddComponent<GoodHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Pet:
                    m_hangPointMap[key].m_rootObj.AddComponent<PetHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Transfor:
                    m_hangPointMap[key].m_rootObj.AddComponent<TransforHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
            }
            // Builds the initial pool of m_num clones for this type.
            Instantiate(m_hangPointMap[key].m_num, m_hangPointMap[key].m_type);
        }
    }
    public HangPointData SetHangPointData(EHangPointType _type,int num)
    {
        HangPointData data = new HangPointData();
        data.m_num = num;
        data.m_type = _type;
        return data;
    }
    GameObject Instantiate(GameObject InstantiateObj)
    {
        // Adds one clone to the effect root. SetParent with false keeps its local transform values
        // instead of its world position.
        GameObject m_instance = GameObject.Instantiate<GameObject>(InstantiateObj);
        m_instance.transform.SetParent(m_rootObj.transform, false);
        return m_instance;
    }
    void Instantiate(int num,EHangPointType _type)
    {
        // An unknown type silently creates nothing.
        if (m_hangPointMap.ContainsKey(_type))
        {
            for (int i = 0; i < num; i++)
            {
                GameObject m_instance = GameObject.Instantiate<GameObject>(m_hangPointMap[_type].m_rootObj);
                m_instance.transform.SetParent(m_rootObj.transform, false);
                m_hangPointMap[_type].m_list.Add(m_instance);
            }
        }
    }
    public void CreateHangPoint(EHangPointType _type, IParam param)
    {
        switch (_type)
        {
            case EHangPointType.Playe:
                HangPointWnd hWnd = FindUsable<HangPointWnd>(_type);
                // FindUsable returns null when the type has no pool or the clone lacks the
                // component. In that case an error is logged and nothing is shown.
                if(hWnd != null && hWnd.transform != null)
                {
                    hWnd.gameObject.SetActive(true);
                    // Player, NPC, collection and escort windows take Init(0, param), while goods,
                    // pet and transfer windows take Init(param). The object is activated first,
                    // which also takes it out of the free set.
                    hWnd.Init(0, param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
            case EHangPointType.Npc:
            case EHangPointType.Collection:
                CollectionHangPoint cWnd = FindUsable<CollectionHangPoint>(_type);
                if (cWnd != null && cWnd.transform != null)
                {
                    cWnd.gameObject.SetActive(true);
                    cWnd.Init(0, param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
            case EHangPointType.Escort:
                EscortHangPoint eWnd = FindUsable<EscortHangPoint>(_type);
                if (eWnd != null && eWnd.transform != null)
                {
                    eWnd.gameObject.SetActive(true);
                    eWnd.Init(0, param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
            case EHangPointType.Good:
                GoodHangPointWnd goWnd = FindUsable<GoodHangPointWnd>(_type);
                if (goWnd != null && goWnd.transform != null)
                {
                    goWnd.gameObject.SetActive(true);
                    goWnd.Init(param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
            case EHangPointType.Pet:
                PetHangPointWnd pWnd = FindUsable<PetHangPointWnd>(_type);
                if (pWnd != null && pWnd.transform != null)
                {
                    pWnd.gameObject.SetActive(true);
                    pWnd.Init(param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
            case EHangPointType.Transfor:
                TransforHangPointWnd treWnd = FindUsable<TransforHangPointWnd>(_type);
                if (treWnd != null && treWnd.transform != null)
                {
                    treWnd.gameObject.SetActive(true);
                    treWnd.Init(param);
                }
                else
                {
                    Debuger.Err("gameObject 不存在", _type);
                }
                break;
        }
    }

    private CanvasScaler m_canvasScaler;
    private int scrWid;
    private int scrHei;
    /// <summary>
    /// Same sentinel scheme as in the window classes: 1.001 forces the first computation once a
    /// scaler exists.
    /// </summary>
    private float stuiPoint = 1.001f;

    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1f && m_canvasScaler != null)
        {
            // Computed in Init after the scaler is found. A 1920x1080 reference on a 960x540
            // screen gives 2 for any match value, since both ratios are 2.
            stuiPoint = (1 - m_canvasScaler.matchWidthOrHeight) * (m_canvasScaler.referenceResolution.x / scrWid) + m_canvasScaler.matchWidthOrHeight * (m_canvasScaler.referenceResolution.y / scrHei);
        }
    }
    public Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector3.zero;
        Vector3 sPos = camera.WorldToScreenPoint(wPos);
        // The result is centred on the screen and in canvas units; it is zero when there is no
        // main camera.
        sPos.x = (sPos.x - scrWid * 0.5f) * stuiPoint;
        sPos.y = (sPos.y - scrHei * 0.5f) * stuiPoint;
        sPos.z = 0;
        return sPos;
    }

    [CanBeNull]
    T FindUsable<T>(EHangPointType _type)
    {
        if (m_hangPointMap.ContainsKey(_type))
        {
            for (int i = 0; i < m_hangPointMap[_type].m_list.Count; i++)
            {
                // The first inactive clone in list order counts as free and is reused.
                if (!m_hangPointMap[_type].m_list[i].gameObject.activeSelf)
                {
                    return m_hangPointMap[_type].m_list[i].GetComponent<T>();
                }
            }
        }
        else
        {
            Debuger.Err("错误类型", _type);
            return default(T);
        }

        // All clones are busy, so the pool grows by one clone of the template. The clone starts
        // inactive and CreateHangPoint activates it.
        GameObject go = Instantiate(m_hangPointMap[_type].m_rootObj);
        m_hangPointMap[_type].m_list.Add(go);
        return go.GetComponent<T>();
    }
}
