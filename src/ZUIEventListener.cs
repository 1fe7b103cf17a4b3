using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the per-event listener components (ZUIClickListener, ZUIDownListener, ZUIUpListener): one component
/// per event type on a GameObject, holding the callbacks that its handler passes to sendEvent. The
/// statics are what UIExtension's GameObject extensions call; they find (or add) the listener for
/// an event type. Killing a listener disables it (the event system skips disabled components) or
/// destroys it; setting a callback again makes it alive.
/// </summary>
public abstract class ZUIEventListener : MonoBehaviour
{
    private Action<GameObject, PointerEventData> callBack;

    /// <summary>
    /// Called by the subclass's pointer handler; passes this GameObject and the event on.
    /// </summary>
    protected void sendEvent(PointerEventData eventData)
    {
        if (callBack != null)
        {
            callBack(gameObject, eventData);
        }
    }

    /// <summary>
    /// Replaces every callback of this listener with callback.
    /// </summary>
    public void overWriteCallBack(Action<GameObject, PointerEventData> callback)
    {
        callBack = callback;
        enabled = true;
    }

    /// <summary>
    /// The listener component class for an event type, or null when the type has none.
    /// </summary>
    private static Type getListenerType(ZUIEventType evtType)
    {
        switch (evtType)
        {
            case ZUIEventType.Click:
                return typeof(ZUIClickListener);
            case ZUIEventType.Down:
                return typeof(ZUIDownListener);
            case ZUIEventType.Up:
                return typeof(ZUIUpListener);
        }
        return null;
    }

    private static ZUIEventListener getListener(GameObject obj, ZUIEventType evtType, bool add)
    {
        if (obj == null)
        {
            return null;
        }
        Type type = getListenerType(evtType);
        if (type == null)
        {
            Debuger.Wrn("ZUIEventListener: no listener for event type ", evtType, " on ", obj.name);
            return null;
        }
        ZUIEventListener listener = obj.GetComponent(type) as ZUIEventListener;
        if (listener == null && add)
        {
            listener = obj.AddComponent(type) as ZUIEventListener;
        }
        return listener;
    }

    public static void AddCallback(GameObject obj, Action<GameObject, PointerEventData> callback, ZUIEventType evtType)
    {
        ZUIEventListener listener = getListener(obj, evtType, true);
        if (listener != null)
        {
            listener.callBack += callback;
            listener.enabled = true;
        }
    }

    public static void RemoveCallBack(GameObject obj, Action<GameObject, PointerEventData> callback, ZUIEventType evtType)
    {
        ZUIEventListener listener = getListener(obj, evtType, false);
        if (listener != null)
        {
            listener.callBack -= callback;
        }
    }

    public static void OverWriteCallBack(GameObject obj, Action<GameObject, PointerEventData> callback, ZUIEventType evtType)
    {
        ZUIEventListener listener = getListener(obj, evtType, true);
        if (listener != null)
        {
            listener.overWriteCallBack(callback);
        }
    }

    public static void ClearCallBack(GameObject obj, ZUIEventType evtType)
    {
        ZUIEventListener listener = getListener(obj, evtType, false);
        if (listener != null)
        {
            listener.callBack = null;
        }
    }

    public static void ClearAll(GameObject obj)
    {
        if (obj == null) return;
        foreach (ZUIEventListener listener in obj.GetComponents<ZUIEventListener>())
        {
            listener.callBack = null;
        }
    }

    /// <summary>
    /// destroy removes the component; otherwise it is only disabled and keeps its callbacks.
    /// </summary>
    public static void KillEventListener(GameObject obj, ZUIEventType evtType, bool destroy)
    {
        kill(getListener(obj, evtType, false), destroy);
    }

    public static void KillAllEventListeners(GameObject obj, bool destroy)
    {
        if (obj == null) return;
        foreach (ZUIEventListener listener in obj.GetComponents<ZUIEventListener>())
        {
            kill(listener, destroy);
        }
    }

    private static void kill(ZUIEventListener listener, bool destroy)
    {
        if (listener == null) return;
        if (destroy)
        {
            GameObject.Destroy(listener);
        }
        else
        {
            listener.enabled = false;
        }
    }

    public static void AliveEventListener(GameObject obj, ZUIEventType evtType)
    {
        ZUIEventListener listener = getListener(obj, evtType, false);
        if (listener != null)
        {
            listener.enabled = true;
        }
    }

    public static void AliveAllEventListeners(GameObject obj)
    {
        if (obj == null) return;
        foreach (ZUIEventListener listener in obj.GetComponents<ZUIEventListener>())
        {
            listener.enabled = true;
        }
    }
}
