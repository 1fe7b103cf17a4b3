/*
 * Turns a held pointer into repeated callbacks, plus an optional one-shot long-press action.
 * OnPointerDown resets the counters, can fire the callback at once, and schedules the long-press
 * action through Invoke. While the press lasts, FixedUpdate adds up fixed-step time and fires the
 * callback every SpaceTime seconds until LoopCount repeats have run. OnPointerUp, or FixedUpdate
 * finding neither mouse button 0 nor any touch held, stops the repeats; only OnPointerUp and
 * OnDestroy cancel the pending long-press Invoke.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZUIButtonLongPress : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IEventSystemHandler {
    public bool CallOnPointerDown = true;
    public float SpaceTime = 0.25f;
    /// <summary>
    /// A negative value repeats without limit; 0 leaves only the optional immediate call on pointer
    /// down.
    /// </summary>
    public int LoopCount = -1;

    private System.Action callback;
    private float mPressedTime = 0;
    private int mLooped = 0;
    private bool mDown;
    private System.Action longTriggerAction;
    /// <summary>
    /// Zero or below disables the long-press; it stays -1 until SetLongPressTrigger sets it.
    /// </summary>
    private float longTriggerTime = -1;

    public void OnPointerDown(PointerEventData eventData) {
        mDown = true;
        mLooped = 0;
        mPressedTime = 0;
        if(CallOnPointerDown) {
            Respond();
        }
        if(longTriggerTime > 0) {
            Invoke("triggerLongPress", longTriggerTime);
        }
    }

    private void triggerLongPress() {
        if(longTriggerAction != null)
            longTriggerAction();
    }

    public void OnPointerUp(PointerEventData eventData) {
        mDown = false;
        mLooped = 0;
        mPressedTime = 0;
        CancelInvoke("triggerLongPress");
    }

    /// <summary>
    /// 设置长按触发的方法
    /// </summary>
    public void SetLongPressTrigger(System.Action trigger, float time) {
        longTriggerTime = time;
        longTriggerAction = trigger;
    }

    public void SetCallBack(System.Action cb) {
        callback = cb;
    }

    void FixedUpdate() {
        if(mDown) {
            if(mLooped < LoopCount || LoopCount < 0) {
                mPressedTime += Time.fixedDeltaTime;
                if(mPressedTime >= SpaceTime) {
                    // Subtracting keeps the leftover time instead of dropping it. For example,
                    // with SpaceTime 0.25 and steps of 0.02, the callback fires after 13 steps at
                    // 0.26 and keeps 0.01 toward the next repeat.
                    mPressedTime -= SpaceTime;
                    mLooped++;
                    Respond();
                }
            }

            if(!Input.GetMouseButton(0) && Input.touchCount == 0) {
                mDown = false;
            }
        }
    }
    /// <summary>
    /// 响应
    /// </summary>
    private void Respond() {
        if(callback != null)
            callback();
    }

    void OnDestroy() {
        CancelInvoke("triggerLongPress");
    }
}
