/*
 * A Toggle that plays the "snd_ui_click" sound after the base click handling on every pointer
 * click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIToggle", 8)]
public class ZUIToggle : Toggle
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        UISoundPlayOption.PlaySound(this.gameObject, "snd_ui_click");
    }
}
