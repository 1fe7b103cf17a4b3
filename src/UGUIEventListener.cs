using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Older per-GameObject listener: Get adds it once, and each pointer handler calls the matching
/// delegate when one is set. parameter carries a caller's value (an index, a role id) to a shared
/// handler.
/// </summary>
public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IEndDragHandler
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    /// <summary>
    /// true on enter, false on exit.
    /// </summary>
    public BoolDelegate onHover;
    public VectorDelegate onBeginDrag;
    public VectorDelegate onEndDrag;

    public object parameter;

    public static UGUIEventListener Get(GameObject go)
    {
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UGUIEventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onHover != null) onHover(gameObject, true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onHover != null) onHover(gameObject, false);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null) onBeginDrag(gameObject, eventData.delta);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject, eventData.delta);
    }
}
