/*
 * Makes a UI element a drop target that reports ZUIDrag drags entering it, leaving it and being
 * dropped on it. Each pointer event resolves the ZUIDrag behind the event's pointerDrag object.
 * The matching callback runs only when that ZUIDrag has a live proxy, so hovering and clicking
 * without a drag are ignored. These events reach the target because ZUIDrag turns off raycasts on
 * its proxy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// 拖放目标控件
/// </summary>
[DisallowMultipleComponent]
public class ZUIDrop : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDropHandler
{

    /// <summary>
    /// Each handler receives the source ZUIDrag, whose DraggingObj and CustomData identify what is
    /// being moved. Set replaces the handler; Add chains another one.
    /// </summary>
    private System.Action<ZUIDrag> onDrop;
    private System.Action<ZUIDrag> onDragEnter;
    private System.Action<ZUIDrag> onDragExit;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// 设置被拖拽到对象回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetOnDropCallBack(System.Action<ZUIDrag> callback)
    {
        onDrop = callback;
    }
    /// <summary>
    /// 添加被拖拽到对象回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddOnDropCallBack(System.Action<ZUIDrag> callback)
    {
        onDrop += callback;
    }
    /// <summary>
    /// 设置被拖拽对象进入区域感应回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetOnDragEnterCallBack(System.Action<ZUIDrag> callback)
    {
        onDragEnter = callback;
    }

    /// <summary>
    /// 添加被拖拽对象进入区域感应回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddOnDragEnterCallBack(System.Action<ZUIDrag> callback)
    {
        onDragEnter += callback;
    }
    /// <summary>
    /// 设置被拖拽对象离开区域感应回调
    /// </summary>
    /// <param name="callback"></param>
    public void SetOnDragExitCallBack(System.Action<ZUIDrag> callback)
    {
        onDragExit = callback;
    }
    /// <summary>
    /// 添加被拖拽对象离开区域感应回调
    /// </summary>
    /// <param name="callback"></param>
    public void AddOnDragExitCallBack(System.Action<ZUIDrag> callback)
    {
        onDragExit += callback;
    }

    public void OnDrop(PointerEventData data)
    {


        // The drag lookup is skipped entirely when no handler is registered.
        if (onDrop != null)
        {
            var drag = getDrag(data);
            if (drag != null)
            {
                onDrop(drag);
            }
        }
    }
    public void OnPointerEnter(PointerEventData data)
    {
        if (onDragEnter != null)
        {
            var drag = getDrag(data);
            if (drag != null)
            {
                onDragEnter(drag);
            }
        }

    }

    public void OnPointerExit(PointerEventData data)
    {
        if (onDragExit != null)
        {
            var drag = getDrag(data);
            if (drag != null)
            {
                onDragExit(drag);
            }
        }

    }
    /// <summary>
    /// 获取拖动对象
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private ZUIDrag getDrag(PointerEventData data)
    {
        // pointerDrag is the object that received the drag begin, not the proxy under the pointer.
        var dragObj = data.pointerDrag;
        if (dragObj == null)
        {
            return null;
        }

        var drag = dragObj.GetComponent<ZUIDrag>();
        // Falls back to the first active ZUIDrag under the parent, the parent itself included.
        // When several siblings carry one, the first in hierarchy order wins.
        if (drag == null && dragObj.transform.parent != null)
        {
            drag = dragObj.transform.parent.GetComponentInChildren<ZUIDrag>();

        }
        if (drag == null)
        {
            return null;
        }
        // A ZUIDrag without a proxy has no drag running, for example when ZUIDragDirection kept it
        // disabled, so no callback fires.
        if (drag.DraggingObj == null)
        {
            return null;
        }
        return drag;
    }
}
