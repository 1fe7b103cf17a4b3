/*
 * Builds and owns a UI root that persists across scenes, made of a depth-only orthographic camera,
 * a camera-space canvas scaled from a 960x640 reference, an event system and one full-stretch
 * container per UILayer, and tracks windows by instance name. Open loads a prefab through create,
 * registers it, parents it to its layer container, can make it the layer's root, then calls the
 * window's own create. Close and the bulk close methods act only on registered open windows, while
 * removeRef drops a registration. The conversion methods map between screen pixels and centred
 * canvas units using the scaler's width/height match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 管理所有的窗口类
/// </summary>
public class WindowManager
{
    /// <summary>
    /// Reference resolution given to the CanvasScaler and used as the numerator of the
    /// pixel-to-canvas scale factors.
    /// </summary>
    public const float ReferenceScreenWidth = 960f;
    public const float ReferenceScreenHeight = 640f;

    private static WindowManager mSingleton;

    private GameObject globalUI;
    /// <summary>
    /// One container transform per UILayer, filled once in createUIRoot and keyed through
    /// UILayerCompare.
    /// </summary>
    private Dictionary<UILayer, Transform> layerMap = new Dictionary<UILayer, Transform>(new UILayerCompare());

    //////////////////////////////////////////////////////////////////////////
    //保存层级最高的窗口
    private Dictionary<UILayer, BaseWindow> layerRootMap = new Dictionary<UILayer, BaseWindow>(new UILayerCompare());
    /// <summary>
    /// Windows keyed by instance name; entries are added in create and removed only through
    /// removeRef.
    /// </summary>
    private Dictionary<string, BaseWindow> windows = new Dictionary<string, BaseWindow>();
    /// <summary>
    /// Reused buffer so CloseAllExcept can collect open windows before closing any.
    /// </summary>
    private List<BaseWindow> toClearList = new List<BaseWindow>();

    //比率需要重新计算的
    private float mScaleFactorW = -1;
    /// <summary>
    /// Canvas units per screen pixel for each axis; -1 until calculateScaleFactor runs, which every
    /// conversion method calls first.
    /// </summary>
    private float mScaleFactorH = -1;
    public static WindowManager Singleton
    {
        get
        {
            // The first access builds the manager and its whole UI hierarchy; later accesses reuse
            // it.
            if(mSingleton == null)
            {
                mSingleton = new WindowManager();
                mSingleton.init();
            }
            return mSingleton;
        }
    }

    public Camera UICamera { get; private set; }

    public CanvasScaler canvasScaler { get; private set; }

    public EventSystem eventSystem { get; private set; }
    private void init() {
        //已经创建
        if(globalUI != null) {
            // Keeps a second init from creating a duplicate root.
            return;
        }

        layerMap.Clear();
        layerRootMap.Clear();

        // Order matters: calculatematchRatio writes to the scaler that createUIRoot creates.
        createUIRoot();
        calculatematchRatio();
        calculateScaleFactor();
    }

    private void createUIRoot() {
        globalUI = new GameObject("[GlobalUI_Root]");
        // The root and everything under it survive scene loads.
        GameObject.DontDestroyOnLoad(globalUI);

        var camObj = new GameObject("UICamera");
        camObj.transform.SetParent(globalUI.transform, false);
        UICamera = camObj.AddComponent<Camera>();
        UICamera.hdr = false;
        UICamera.orthographicSize = 1;
        UICamera.orthographic = true;
        UICamera.useOcclusionCulling = true;
        UICamera.nearClipPlane = 0.3f;
        UICamera.farClipPlane = 30;
        // Clearing depth only draws the UI over what scene cameras rendered; the mask below limits
        // this camera to the UI, UI3D and UIVFX layers.
        UICamera.clearFlags = CameraClearFlags.Depth;
   
        UICamera.cullingMask = LayerMask.GetMask("UI", "UI3D", "UIVFX");

        var canvasObj = new GameObject("GlobalCanavs");
        canvasObj.transform.SetParent(globalUI.transform, false);
        canvasObj.layer = LayerMask.NameToLayer("UI");
        var canvas = canvasObj.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = UICamera;
        // A plane distance of 15 lies between the 0.3 near and 30 far clip planes, so the canvas
        // is inside the camera's range.
        canvas.planeDistance = 15;

        canvasScaler = canvasObj.AddComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(ReferenceScreenWidth, ReferenceScreenHeight);

        var ray = canvasObj.AddComponent<GraphicRaycaster>();

        var eventObj = new GameObject("EventSystem");
        eventObj.transform.SetParent(globalUI.transform, false);
        eventSystem = eventObj.AddComponent<EventSystem>();
        eventObj.AddComponent<StandaloneInputModule>();

        // One child per UILayer value, in ascending value order; later siblings draw on top, so
        // the enum values decide which layer covers which.
        foreach(UILayer l in System.Enum.GetValues(typeof(UILayer))) {
            var layerObj = new GameObject(l.ToString());
            layerObj.transform.SetParent(canvasObj.transform, false);
            var rt = layerObj.AddComponent<RectTransform>();
            layerObj.layer = LayerMask.NameToLayer("UI");

            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            // Anchors 0..1 with zero size delta stretch each container over the full canvas.
            rt.sizeDelta = Vector2.zero;

            layerMap.Add(l, layerObj.transform);
        }
    }

    void calculatematchRatio() {
        var ratio = 1.0f * Screen.width / Screen.height;
        // Example: 1920x1080 gives 1.78 and matches height (1); 1024x768 gives 1.33 and matches
        // width (0); 1440x1000 gives 1.44 and blends at 0.5. Only init calls this, so the match
        // stays as set at first access.
        if(ratio > 1.5) {//如果大于1920x1080
            canvasScaler.matchWidthOrHeight = 1;
        } else if (ratio < 1.40) {//小于1024x768
            canvasScaler.matchWidthOrHeight = 0;
        } else {
            canvasScaler.matchWidthOrHeight = 0.5f;
        }
    }

    void calculateScaleFactor() {
        // Example at 1920x1080: W = 960/1920 = 0.5, H = 640/1080 ≈ 0.593.
        mScaleFactorW = ReferenceScreenWidth / Screen.width;
        mScaleFactorH = ReferenceScreenHeight / Screen.height;
    }

	private T create<T>(string resName, string insName = "", string scriptName = "") where T : BaseWindow
    {
        // The instance name defaults to the resource name, so one prefab can be open several times
        // only under distinct instance names.
        if (string.IsNullOrEmpty(insName))
        {
            insName = resName;
        }

        BaseWindow win;
        windows.TryGetValue(insName, out win);
        // A duplicate instance name yields null and leaves the existing window untouched.
        if (win != null)
        {
            //已经存在
            Debuger.Err("已经存在同样实例名字的窗口，返回旧的窗口:" + insName);
            return null;
        }

        GameObject prefab = null;

        if (null == prefab)
        {
            // Loads from Resources under _Prefab/UI, so resName is a path relative to that folder.
            prefab = Resources.Load<GameObject>("_Prefab/UI/" + resName);
        }

        if (prefab == null)
        {
            Debug.LogError(">>>不能找到窗口资源:" + resName);
            return null;
        }

        GameObject wObj = GameObject.Instantiate(prefab) as GameObject;
        wObj.name = insName;
        T w = wObj.GetOrAddComponent<T>();

        wObj.GetOrAddComponent<WindowHolder>().Window = w;

        // The window is registered before the caller parents it or calls its create, so GetWindow
        // already finds it during those steps.
        windows[insName] = w;
        return w;
    }

    /// <summary>
    /// 获取窗口实例
    /// </summary>
    /// <param name="insName"></param>
    /// <returns></returns>
    public BaseWindow GetWindow(string insName)
    {
        BaseWindow win;
        windows.TryGetValue(insName, out win);
        return win;
    }

    public GameObject GetWindowObject(string insName)
    {
        BaseWindow win;
        if(windows.TryGetValue(insName,out win))
        {
            // A registered window is returned even when it is not open.
            return win.gameObject;
        }
        return null;
    }

    /// <summary>
    /// 给指定的窗口发送消息，引发窗口执行相应操作
    /// </summary>
    /// <param name="insName"></param>
    /// <param name="msgId"></param>
    public void SendMessage(string insName, int msgId, params System.Object[] data)
    {
        BaseWindow win = GetWindow(insName);
        if (win != null)
        {
            // For unknown names the message is dropped after the warning.
            win.OnRecieveMessage(msgId, data);
        }
        else
        {
            Debuger.Wrn("无法发送消息，窗口不存在：", insName);
        }
    }

    public void Open(string name, UILayer layer = UILayer.Popup, string insName = "", bool asRoot = false)
    {
        this.Open<BaseWindow>(name, layer, insName, asRoot);
    }

    public T Open<T>(string name, UILayer layer = UILayer.Popup, string insName = "", bool asRoot = false, string luaScriptName = "") where T : BaseWindow
    {
        if (string.IsNullOrEmpty(insName))
        {
            insName = name;
        }

        BaseWindow win;
        windows.TryGetValue(insName, out win);
        // An existing instance is returned as it is, even if closed or registered on another
        // layer; the as cast gives null when it is not a T.
        if (win != null)
        {
            //已经存在
			Debuger.Wrn("已经存在同样实例名字的窗口，返回旧的窗口:" + insName);
            return win as T;
        }

        //创建
        var newWin = create<T>(name, insName, luaScriptName);
        if (newWin == null)
        {
            return null;
        }
        Transform parent = null;
        layerMap.TryGetValue(layer, out parent);
        if (parent != null)
        {
            newWin.transform.SetParent(parent, false);
            // As root, the window replaces the layer's previous root, which is first closed if
            // still open.
            if (asRoot)
            {
                if (layerRootMap.ContainsKey(layer))
                {
                    if(layerRootMap[layer] != null && layerRootMap[layer].IsOpen)
                        Close(layerRootMap[layer].WinName);
                    layerRootMap.Remove(layer);
                }
                layerRootMap.Add(layer, newWin);
            }
           
        }else
        {
            // A missing container only logs; the window stays unparented but is still set up
            // below.
            Debuger.Err("对应层级的transform不存在:" + layer.ToString());
        }

        // Layer is set before the window's create runs, so both create and CloseLayer see it.
        newWin.Layer = layer;
        newWin.create(insName);
        return newWin;
    }

    public void Close(string insName)
    {
        // Unknown or already closed names are ignored; the entry stays in windows until removeRef.
        if (windows.ContainsKey(insName) && windows[insName].IsOpen)
        {
            windows[insName].Close();
        }
    }

    internal void removeRef(string insName)
    {
        if (windows.ContainsKey(insName))
        {
            windows.Remove(insName);
        }
    }

    /// <summary>
    /// 是否显示UI
    /// </summary>
    /// <param name="value"></param>
    public void ToggleAllUI(bool value)
    {
        if (globalUI != null)
        {
            // Hides or shows the whole root, camera and event system included, without closing any
            // window.
            globalUI.SetActive(value);
        }
    }

    public void CloseAllExceptSpecialWindows()
    {
        // With no names passed, every open window is closed.
        this.CloseAllExcept();
    }

    public void CloseAllExcept(params string[] winds)
    {
        toClearList.Clear();
        // Open windows are gathered first so the closes below do not run while windows is being
        // enumerated.
        foreach (var item in windows.Values)
        {
            if (item != null && item.IsOpen)
            {
                toClearList.Add(item);
            }

        }

        var safeWinds = new List<string>(winds);
        for (int i = 0; i < toClearList.Count; i++)
        {
            // Names are compared with WinName using case-sensitive string equality.
            if (!safeWinds.Contains(toClearList[i].WinName))
            {
                Close(toClearList[i].WinName);
            }
        }
    }

    /// <summary>
    /// 关闭指定层级的窗口
    /// </summary>
    /// <param name="layer"></param>
    public void CloseLayer(UILayer layer)
    {
        foreach (var item in windows.Values)
        {
            if (item != null && item.IsOpen)
            {
                // Windows are matched by the Layer value set in Open, not by their current parent.
                if (item.Layer == layer)
                {
                    Close(item.WinName);
                }
            }
        }
    }

    public void AddToLayer(UILayer layer,GameObject obj)
    {
        // Null objects and layers without a container are ignored; the object keeps its local
        // position, rotation and scale.
        if (obj == null) return;
        if(layerMap.ContainsKey(layer) && layerMap[layer] != null)
        {
            obj.transform.SetParent(layerMap[layer], false);
        }
    }

    public bool HasWindowLayer(UILayer layer) {
        // True when the container has any child, open or closed, including objects added through
        // AddToLayer.
        return layerMap.ContainsKey(layer) && layerMap[layer] != null && layerMap[layer].childCount > 0;
    }

    /// <summary>
    /// 屏幕坐标转UI坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector2 ScreenToUIPoint(Vector2 pos)
    {
        // The factors are refreshed so a resolution change since init shows up; the match value
        // does not change here.
        calculateScaleFactor();

        // The per-axis factors are blended by the match value, and the origin moves from the
        // bottom-left corner to the screen centre. At 1920x1080 with match 1 the factor is 0.593,
        // so pixel (1920, 1080) maps to (568.9, 320).
        pos.x = (pos.x - Screen.width * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);

        return pos;
    }

    /// <summary>
    /// UI坐标转屏幕坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector2 UIPointToScreen(Vector2 pos)
    {
        calculateScaleFactor();
        // Inverse of ScreenToUIPoint: divides by the same blended factor and shifts back, so UI y
        // 320 at 1920x1080 gives 320 / 0.593 + 540 = 1080.
        pos.x = pos.x / ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH) + Screen.width * 0.5f;
        pos.y = pos.y / ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH) + Screen.height * 0.5f;
        return pos;
    }

    /// <summary>
    /// world坐标转屏幕坐标
    /// </summary>
    /// <param name="wPos"></param>
    /// <returns></returns>
    public Vector2 WorldToScreenPoint(Vector3 wPos,Camera camera = null) 
    {
        if(camera == null)
        {
            // Without a camera argument Camera.main is used; when neither exists the result is
            // Vector2.zero, the same value as the screen centre in these units.
            camera = Camera.main;
        }
        if (camera == null)
        {
           return Vector2.zero;
        }
        
        calculateScaleFactor();

        var pos = (Vector2)camera.WorldToScreenPoint(wPos);
        // The result is in the centred canvas units of ScreenToUIPoint, not pixels; the Vector2
        // cast drops the camera depth.
        pos.x = (pos.x - Screen.width * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);

        return pos;
    }
}
