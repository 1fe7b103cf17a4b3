// Stand-in for Unity 5's UnityEngine.EventSystems.ExecuteEvents (UnityEngine.UI.dll): sends an event to
// every enabled component of a GameObject that implements the handler interface.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler
        {
            get { return (h, e) => h.OnPointerEnter((PointerEventData)e); }
        }

        public static EventFunction<IPointerExitHandler> pointerExitHandler
        {
            get { return (h, e) => h.OnPointerExit((PointerEventData)e); }
        }

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return (h, e) => h.OnPointerDown((PointerEventData)e); }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler
        {
            get { return (h, e) => h.OnPointerUp((PointerEventData)e); }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return (h, e) => h.OnPointerClick((PointerEventData)e); }
        }

        public static EventFunction<IBeginDragHandler> beginDragHandler
        {
            get { return (h, e) => h.OnBeginDrag((PointerEventData)e); }
        }

        public static EventFunction<IDragHandler> dragHandler
        {
            get { return (h, e) => h.OnDrag((PointerEventData)e); }
        }

        public static EventFunction<IEndDragHandler> endDragHandler
        {
            get { return (h, e) => h.OnEndDrag((PointerEventData)e); }
        }

        public static EventFunction<IDropHandler> dropHandler
        {
            get { return (h, e) => h.OnDrop((PointerEventData)e); }
        }

        // Returns whether any component handled the event.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler
        {
            List<T> handlers = GetHandlers<T>(target);
            foreach (T handler in handlers)
                functor(handler, eventData);
            return handlers.Count > 0;
        }

        // The nearest object, from target up through its parents, that has a handler for T.
        public static GameObject GetEventHandler<T>(GameObject target) where T : IEventSystemHandler
        {
            Transform t = target == null ? null : target.transform;
            while (t != null)
            {
                if (GetHandlers<T>(t.gameObject).Count > 0)
                    return t.gameObject;
                t = t.parent;
            }
            return null;
        }

        // Like Execute, on the nearest object that handles T; returns that object or null.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null)
                Execute(handler, eventData, functor);
            return handler;
        }

        private static List<T> GetHandlers<T>(GameObject target) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy)
                return new List<T>();
            return target.EnabledComponents<T>();
        }
    }
}
