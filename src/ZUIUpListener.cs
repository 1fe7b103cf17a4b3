using UnityEngine.EventSystems;

/// <summary>
/// Passes each pointer release to the base listener's sendEvent.
/// </summary>
public class ZUIUpListener : ZUIEventListener, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        sendEvent(eventData);
    }
}
