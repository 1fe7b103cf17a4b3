/*
 * Makes a tab title respond to pointer events. For each of click, enter, exit, down and up, the
 * event runs Select when it matches SelectType and the unselect path when it matches UnSelectType.
 * Select makes this title the owner's CurrentTitle, keeps the earlier one in LastTitle, and runs
 * OnSelect. The unselect path calls UnSelect on LastTitle, which runs OnUnselect and, unless the
 * owner's lockView is set, moves the owner's index and panels to CurrentTitle and raises its
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class ZUITableTitle : MonoBehaviour, IPointerUpHandler, IPointerClickHandler, IPointerDownHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler {
    public ZUITable Owner;
    public System.Action OnSelect;
    public System.Action OnUnselect;
    public ButtonTrigger SelectType = ButtonTrigger.PointerDown;
    public ButtonTrigger UnSelectType = ButtonTrigger.PointerUp;

    bool mSelectAble = true;
    public bool SelectAble {
        get {
            return mSelectAble;
        }
        set {
            mSelectAble = value;
        }
    }

    void Awake() {
        if(Owner==null) {
            Owner = GetComponentInParent<ZUITable>();
        }
    }

    void Start() {

    }

    #region UI Event Trigger
    public void OnPointerClick(PointerEventData eventData) {
        // Only pointer ids of 0 or below are handled. Unity gives mouse buttons negative ids and
        // numbers touches from 0, so only the first touch or a mouse button counts.
        if (mSelectAble && eventData.pointerId <= 0) { //只响应单指点击
            if (SelectType == ButtonTrigger.PointerClick) {
                onSelect();
            }
            if (UnSelectType == ButtonTrigger.PointerClick) {
                onUnselect();
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData) {
        if (mSelectAble && eventData.pointerId <= 0) { //只响应单指点击
            if (SelectType == ButtonTrigger.PointerEnter) {
                onSelect();
            }
            if (UnSelectType == ButtonTrigger.PointerEnter) {
                onUnselect();
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData) {
        if (mSelectAble && eventData.pointerId <= 0) { //只响应单指点击
            if (SelectType == ButtonTrigger.PointerExit) {
                onSelect();
            }
            if (UnSelectType == ButtonTrigger.PointerExit) {
                onUnselect();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (mSelectAble && eventData.pointerId <= 0) { //只响应单指点击
            if (SelectType == ButtonTrigger.PointerDown) {
                onSelect();
            }
            if (UnSelectType == ButtonTrigger.PointerDown) {
                onUnselect();
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (mSelectAble && eventData.pointerId <= 0) { //只响应单指点击
            if (SelectType == ButtonTrigger.PointerUp) {
                onSelect();
            }
            if (UnSelectType == ButtonTrigger.PointerUp) {
                onUnselect();
            }
        }
    }

    private void onSelect() {
        Select();
    }

    private void onUnselect() {
        // With the default triggers, if tab A is current and B is pressed, Select sets LastTitle
        // to A and CurrentTitle to B. The release then runs A.UnSelect, which moves the table to
        // B, and LastTitle becomes B.
        UnSelectLast();
        UISoundPlayOption.PlaySound(gameObject, "snd_ui_click");
    }
    #endregion

    public virtual void Select() {
        if (Owner == null) { return; }
        // LastTitle is filled only when empty, so across several Select calls it keeps the title
        // that was current before the first one, until UnSelectLast uses it.
        if (Owner.LastTitle == null) {
            Owner.LastTitle = Owner.CurrentTitle;
        }
        Owner.CurrentTitle = this;
        if (OnSelect != null) {
            OnSelect();
        }
    }

    public virtual void UnSelect() {
        if (Owner == null) { return; }
        if (OnUnselect != null) {
            OnUnselect();
        }
        // SetViewByIndex sets lockView, so its bulk UnSelect calls run only the handlers.
        if (Owner.lockView) { return; }
        if (Owner.CurrentTitle != null) {
            // Although this runs on the old title, it moves the table to the newly selected
            // CurrentTitle.
            Owner.SetCurrentTitle(Owner.CurrentTitle);
        }
        Owner.SetViewOfPanel();
        if (Owner.ChangeIndexCallback!=null) {
            Owner.ChangeIndexCallback(Owner.CurrentIndex);
        }
    }

    protected virtual void UnSelectLast() {
        if (Owner == null) { return; }
        // Nothing is unselected when there was no earlier title or when the current tab was
        // pressed again. Afterwards, LastTitle holds the current title for the next switch.
        if (Owner.LastTitle != null && Owner.LastTitle != Owner.CurrentTitle) {
            Owner.LastTitle.UnSelect();
        }
        Owner.LastTitle = Owner.CurrentTitle;
    }

    protected virtual void OnDestroy() {
        Owner = null;
        OnSelect = null;
        OnUnselect = null;
    }
}
