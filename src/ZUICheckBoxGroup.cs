/*
 * Keeps the number of switched-on boxes in a group between MinOnLen and MaxOnLen. Boxes register
 * through AddCheckBox, which turns them off first. After that, each isOn change calls
 * NotifyBoxChange, which switches another box off to make room, reverts the change, or accepts it.
 * OnEnable corrects the limits, then walks boxList from the front, turning boxes off or on until
 * the count fits.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[DisallowMultipleComponent]
public class ZUICheckBoxGroup : MonoBehaviour {

    [Header("MaxOnLen必须大于等于MinOnLen")]
    public int MaxOnLen = 1;
    public int MinOnLen = 0;
    public bool CanOverWirte = true;
    public Action<ZUICheckBox,bool> OnValueChanged;
    private List<ZUICheckBox> boxList = new List<ZUICheckBox>();

    void OnEnable() {
        MinOnLen = Mathf.Max(0, MinOnLen);
        if(MaxOnLen < MinOnLen) {
            MaxOnLen = MinOnLen;
        }
        int i = 0;
        // Boxes are switched off from index 0 upward, and the loop stops if the list runs out. For
        // example, with MaxOnLen 1 and boxes 0 and 2 on, box 0 goes off and box 2 stays on.
        while(GetOnBoxLen() > MaxOnLen) {
            if(i >= boxList.Count) {
                break;
            }
            boxList[i].isOn = false;
            i++;
        }
        i = 0;
        while(GetOnBoxLen() < MinOnLen) {
            if(i >= boxList.Count) {
                break;
            }
            boxList[i].isOn = true;
            i++;
        }
    }

    internal bool NotifyBoxChange(ZUICheckBox box) {
        if(box.isOn) {
            // The count already includes box. With MaxOnLen 1, turning on a second box gives 2, so
            // the first other box that is on is switched off; without CanOverWirte, box itself is
            // turned back off.
            if(GetOnBoxLen() > MaxOnLen) {
                if(CanOverWirte) {
                    foreach(ZUICheckBox b in boxList) {
                        if(b!=box && b.isOn) {
                            b.isOn = false;
                            break;
                        }
                    }
                } else {
                    box.isOn = false;
                    return false;
                }
            }

        } else {
            // Below the minimum the box is forced back on, so with MinOnLen 1 the last box that is
            // on cannot be unchecked.
            if(GetOnBoxLen() < MinOnLen) {
                box.isOn = true;
                return false;
            }
        }
        return true;
    }

    public void AddCheckBox(ZUICheckBox checkBox) {
        if (boxList.Contains(checkBox)) { return; }
        // Group is cleared before the box is forced off so that this change skips NotifyBoxChange
        // and its minimum check; the box is linked to this group afterwards.
        checkBox.Group = null;
        checkBox.isOn = false;
        checkBox.Group = this;
        boxList.Add(checkBox);
    }

    public int GetOnBoxLen() {
        int len = 0;
        foreach(ZUICheckBox box in boxList) {
            if(box.isOn) {
                len++;
            }
        }
        return len;
    }

    public int GetOffBoxLen() {
        return boxList.Count - GetOnBoxLen();
    }

    public void checkAll() {
        foreach(ZUICheckBox box in boxList) {
            box.isOn = true;
        }
    }

    public void UncheckAll() {
        foreach(ZUICheckBox box in boxList) {
            box.isOn = false;
        }
    }

    public List<ZUICheckBox> getAllChecked() {
        List<ZUICheckBox> list = new List<ZUICheckBox>();
        foreach(ZUICheckBox box in boxList) {
            if(box.isOn) {
                list.Add(box);
            }
        }
        return list;
    }

    public ZUICheckBox[] GetAllCheckedArr() {
        return getAllChecked().ToArray();
    }
}
