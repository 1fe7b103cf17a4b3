/*
 * A clickable on/off box whose state is the active flag of Target when Target is set, and a
 * serialized bool otherwise. Setting isOn writes both, then lets the owning group veto or
 * rebalance the change. Only when the group accepts it are the group's and the box's
 * OnValueChanged raised.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class ZUICheckBox : MonoBehaviour, IPointerClickHandler {
    public Graphic Target; //渲染库物件, 触发Check时激活或取消激活
    public ZUICheckBoxGroup Group;
    public Action<bool> OnValueChanged;
    
    [SerializeField]
    [ExecuteInEditMode]
    [SetProperty("isOn")]
    //设计成与Target联动，避免出现Target肉眼看不出来的情况
        bool isValueOn;
    public bool isOn {
        get {
            if (Target != null) {
                //有Target时以Target物件的激活状态作为开关状态
                return Target.gameObject.activeSelf;
            }
            return isValueOn;
        }
        set {
            // The bool is written even when Target exists so that the serialized value follows
            // Target, but the getter reads Target's activeSelf.
            isValueOn = value;
            if (Target != null) {
                Target.gameObject.SetActive(value);
            }
            bool check = true;
            if (Group != null) {
                // NotifyBoxChange may set isOn back through this setter; when it returns false,
                // this outer call raises no change events.
                check = Group.NotifyBoxChange(this);
                if (check && Group.OnValueChanged != null) {
                    Group.OnValueChanged(this, value);
                }
            }
            if (check && OnValueChanged != null) {
                OnValueChanged(value);
            }
        }
    }

    void Awake() {
        if (Group != null) {
            // Registering forces the box off, because AddCheckBox sets isOn to false.
            Group.AddCheckBox(this);
        }
    }

    void Start() {

    }

    #region UI Event Trigger
    public void OnPointerClick(PointerEventData eventData) {
        isOn = !isOn;
        UISoundPlayOption.PlaySound(gameObject, "snd_ui_click");
    }
    #endregion
}
