/*
 * Lets a UI element be dragged by showing a floating proxy that follows the pointer over the
 * parent canvas. When a drag begins, the proxy comes from GetDragingObjFunc or, failing that, from
 * a clone of this object. The proxy is reparented to the canvas, drawn on top, and made
 * transparent to raycasts, so drop targets beneath it still receive pointer events. OnDrag moves
 * the proxy on each pointer move, and OnEndDrag destroys it and fires the end callback. Disabling,
 * destroying or pausing also destroys any live proxy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// 拖动控件
/// </summary>
[DisallowMultipleComponent]
public class ZUIDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{

    ///<summary>
    /// 拖动对象
    ///</summary>
    public GameObject DraggingObj { get; private set; }

    ///<summary>
    /// 可拖动控件委托
    ///</summary>
    public delegate GameObject GetDragObjDelegate();
    /// <summary>
    /// Consulted only at drag begin and only while DraggingObj is null; returning null falls back
    /// to cloning this object.
    /// </summary>
    public GetDragObjDelegate GetDragingObjFunc;   //委托GetDragingObjFunc

    //拖动的面板
    private RectTransform draggingOnPlane;

    /// <summary>
    /// 自定义数据，不一定使用，也许你用于回调 
    /// </summary>
    [HideInInspector]
    public object CustomData;

    /// <summary>
    /// The Set methods replace any earlier handler, while the Add methods chain another handler
    /// onto the same delegate.
    /// </summary>
    private System.Action actBeginDrag;
    private System.Action actEndDrag;

    void Start()
    {
    }
    /// <summary>
    /// 设置拖曳开始回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetBeginDragCallBack(System.Action callback)
    {
        actBeginDrag = callback;
    }

    /// <summary>
    /// 添加拖曳开始回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddBeginDragCallBack(System.Action callback)
    {
        actBeginDrag += callback;
    }
    /// <summary>
    /// 设置拖曳结束回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetEndDragCallBack(System.Action callback)
    {
        actEndDrag = callback;
    }
    /// <summary>
    /// 添加拖曳结束回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddEndDragCallBack(System.Action callback)
    {
        actEndDrag += callback;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Event callbacks still arrive while the component is disabled, so this check is what lets
        // ZUIDragDirection veto a drag by toggling enabled.
        if (!enabled)
        {
            return;
        }
        //判断拖动的UI是否属于UICanvas
        Canvas parentCanvas = GetComponentInParent<Canvas>();
        // Without a Canvas ancestor there is nowhere to parent the proxy. The drag is ignored,
        // DraggingObj stays null, and OnDrag and OnEndDrag then do nothing.
        if (parentCanvas == null)
        {
            return;
        }
        //主动获取拖拽对象
        if (GetDragingObjFunc != null && DraggingObj == null)
        {
            DraggingObj = GetDragingObjFunc();

        }
        //没有拖拽对象时实例化自己的副本
        if (DraggingObj == null)
        {
            // Instantiate copies the whole GameObject with its components; the name prefix makes
            // the proxy recognisable in the hierarchy.
            DraggingObj = (GameObject)Instantiate(this.gameObject);
            DraggingObj.name = "_drag_obj_" + this.name;
        }

        //将生成物设为Canvas的子体
        DraggingObj.transform.SetParent(parentCanvas.transform, false);
        // Last sibling renders after, and so above, every other child of the canvas.
        DraggingObj.transform.SetAsLastSibling();//置顶

        //设置DraggingObj组件  被拖拽对象不响应点击事件 
        var group = DraggingObj.AddComponent<CanvasGroup>();
        // With blocksRaycasts off, the pointer sees through the proxy, so pointerEnter and drop
        // events reach the UI underneath it.
        group.blocksRaycasts = false;
        draggingOnPlane = parentCanvas.transform as RectTransform;

        //拖拽调用相关回调
        if (actBeginDrag != null)
        {
            actBeginDrag();
        }
        // Places the proxy under the pointer at once instead of waiting for the first OnDrag.
        setObjPosition(eventData);
    }
    public void OnDrag(PointerEventData data)
    {

        if (!enabled)
        {
            return;
        }
        if (DraggingObj != null)
        {
            setObjPosition(data);
        }
    }
    /// <summary>
    /// 设置拖拽对象的位置
    /// </summary>
    /// <param name="data"></param>
    private void setObjPosition(PointerEventData data)
    {
        if (!enabled)
        {
            return;
        }
        // Tracks the element under the pointer, so the proxy takes on that element's plane and
        // rotation, for example on a tilted world-space panel.
        if (data.pointerEnter != null && (data.pointerEnter.transform as RectTransform) != null)
        {
            draggingOnPlane = data.pointerEnter.transform as RectTransform;
        }

        var rt = DraggingObj.GetComponent<RectTransform>();

        Vector3 globalMousePos;
        // Projects the screen point onto the plane of draggingOnPlane. If the ray misses that
        // plane, the proxy keeps its last position and rotation.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(draggingOnPlane, data.position, data.pressEventCamera,
            out globalMousePos))
        {
            rt.position = globalMousePos;
            rt.rotation = draggingOnPlane.rotation;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Returns when no proxy exists, for example when OnBeginDrag bailed out for lack of a
        // Canvas, so the end callback fires only for drags that produced a proxy.
        if (!enabled || DraggingObj == null)
        {
            return;
        }
        Destroy(DraggingObj);

        //回调
        if (actEndDrag != null)
            actEndDrag();
    }
    /// <summary>
    /// Besides removing the proxy, this drops both callbacks so the component keeps no references
    /// to handlers.
    /// </summary>
    void OnDestroy()
    {
        if (DraggingObj != null)
        {
            Destroy(DraggingObj);
        }
        draggingOnPlane = null;
        DraggingObj = null;
        actBeginDrag = null;
        actEndDrag = null;
    }

    /// <summary>
    /// Unlike OnDestroy and OnApplicationPause, this keeps the callbacks and fires no end callback,
    /// so a drag cut short by disabling ends silently.
    /// </summary>
    void OnDisable()
    {

        if (DraggingObj != null)
        {
            Destroy(DraggingObj);
        }

        draggingOnPlane = null;
        DraggingObj = null;

    }

    //切出、切入回调/
    void OnApplicationPause(bool paused)
    {
        // Only a pause during a drag matters here; the end callback fires so that listeners see
        // the drag finish.
        if (paused && DraggingObj != null)
        {
            if (DraggingObj != null)
            {
                Destroy(DraggingObj);
            }

            draggingOnPlane = null;
            DraggingObj = null;
            //拖拽调用相关回调
            if (actEndDrag != null)
            {
                actEndDrag();
            }
        }
    }
}
