/*
 * A Button that ignores clicks arriving too soon after the last accepted one. Instead of clicking,
 * it logs a warning and runs an optional callback.
 */
using System;
using System.Diagnostics;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[UnityEngine.AddComponentMenu("ZUI/OverSystem/ZUIButton", 1)]
public class ZUIButton : Button
{
    /// <summary>
    /// Milliseconds; DateTime ticks are 100 ns each, so the value is multiplied by 10000 (100 ms
    /// gives 1,000,000 ticks).
    /// </summary>
    public int ColdTime = 100;
    private long lastClickTime = 0;
    private Action coldCB = null;
    public static int GlobalCoolTime = 50;

    public override void OnPointerClick(PointerEventData eventData)
    {
        var time = lastClickTime;
        var cur = DateTime.Now.Ticks;
        var span = cur - time;
        if (span < ColdTime * 10000)
        {
            UnityEngine.Debug.LogWarning(string.Format("{0}.ZUIButton尚未冷却:{1}",name,span));

            if (coldCB != null)
                coldCB();
        }
        else if (span < GlobalCoolTime * 10000)
        {
            UnityEngine.Debug.LogWarning(string.Format("{0}.ZUIButton尚未全局冷却:{1}",name,span));

            if (coldCB != null)
                coldCB();
        }
        else
        {
            // Only accepted clicks restart the timer, so rejected clicks do not lengthen the wait.
            lastClickTime = cur;
            base.OnPointerClick(eventData);
        }
    }

    /// <summary>
    /// Returns the milliseconds elapsed since the last accepted click, capped at int.MaxValue.
    /// </summary>
    public int GetCDLeftTime()
    {
        var cur = DateTime.Now.Ticks;
        var span = cur - lastClickTime;
        return (int) Math.Min((cur - lastClickTime)/10000, int.MaxValue);
    }

    public void SetNotColdCallBack(Action callback)
    {
        coldCB = callback;
    }

    public void SetInteractableWithGray(bool interact)
    {
        interactable = interact;
        var img = this.GetComponent<ZUIImage>();
        if (img != null)
        {
            img.Gray = !interact;
        }
    }
}
