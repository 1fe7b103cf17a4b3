/*
 * A ScrollRect listed in the ZUI menu; its drag-start override only forwards to the base
 * behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIScrollRect",8)]
public class ZUIScrollRect : ScrollRect
{

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }

}
