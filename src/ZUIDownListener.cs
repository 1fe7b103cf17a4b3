/*
 * Forwards pointer-down events from the event system to ZUIEventListener's sendEvent.
 */
using UnityEngine.EventSystems;

public class ZUIDownListener : ZUIEventListener, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        sendEvent(eventData);
    }
}
