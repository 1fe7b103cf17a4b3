/*
 * Forwards pointer clicks from the event system to ZUIEventListener's sendEvent.
 */
using UnityEngine.EventSystems;

public class ZUIClickListener : ZUIEventListener, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        sendEvent(eventData);
    }
}
