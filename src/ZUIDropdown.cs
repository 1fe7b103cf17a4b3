/*
 * A dropdown built from scene objects: a label that toggles a list panel, rows cloned from a
 * template, and a highlight that follows the hovered row. Start reads the row height from the
 * template and hides the list. If the Inspector list has entries, Start also selects entry 0 and
 * builds the rows; SetItemList rebuilds them later. SetList lays the rows out below or above the
 * label, depending on m_type, and sizes the background to fit. Clicks go through
 * UGUIEventListener, where each row carries its index. Update closes the open list when a mouse
 * press lands outside both the background and the label.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ZUIDropdown : MonoBehaviour
{
    public enum UISelectListType
    {
        Up,
        Down
    }
    UnityAction<int> OnChange;
    UnityAction OnClick;

    public ZUIText m_curText;
    public RectTransform m_listPanel;
    public RectTransform m_listBg;
    public Transform m_content;
    public GameObject m_item;
    /// <summary>
    /// Read once in Start from the template's sizeDelta and truncated to int. Every layout formula
    /// uses it, so rows built before Start runs get a height of 0.
    /// </summary>
    int m_itemHeight;

    /// <summary>
    /// The highlight marker placed on the hovered row; Show resets it to the first row.
    /// </summary>
    public Transform m_itemBag;
    public UISelectListType m_type = UISelectListType.Down;

    public float m_listBgOffset = 4;
    public float m_startOffset = 10;
    public float m_spacing = 4;


    /// <summary>
    /// A raycast buffer that is cleared and reused, so a new list is not allocated on every click.
    /// </summary>
    List<RaycastResult> results = new List<RaycastResult>();
    /// <summary>
    /// -1 means nothing is selected yet, which lets the first SetText(0) in Start actually apply
    /// and fire OnChange.
    /// </summary>
    int m_curIndex = -1;
    public List<string> m_list = new List<string>();
    List<GameObject> m_ItemGameList = new List<GameObject>();

    void Start()
    {
        m_item.SetActive(false);
        m_itemHeight = (int)(m_item.GetComponent<RectTransform>().sizeDelta.y);
        Hide();
        UGUIEventListener.Get(m_curText.gameObject).onClick = OnClickBtn;

        // An empty Inspector list leaves m_curIndex at -1 and builds no rows.
        if (m_list.Count == 0)
        {
            m_curText.text = string.Empty;
        }
        else
        {
            // OnChange is still null here unless SetChangge was called before Start.
            SetText(0);
            m_ItemGameList = SetList(m_list);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

            // Only presses made while the list is open are checked. A press on the label returns
            // early here and leaves the toggling to OnClickBtn.
            if (m_listPanel.gameObject.activeSelf)
            {

                if (EventSystem.current == null)
                {
                    return;
                }
                if (eventDataCurrentPosition == null)
                {
                    eventDataCurrentPosition = new PointerEventData(EventSystem.current);
                }
                eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);


                results.Clear();
                EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
                for (int i = 0; i < results.Count; i++)
                {
                    // Matching is by object name, so any hit object that shares the background's
                    // or the label's name also keeps the list open.
                    if (results[i].gameObject.name.Equals(m_listBg.name) || results[i].gameObject.name.Equals(m_curText.name))
                        return;
                }
                Hide();
            }

        }

    }

    PointerEventData eventDataCurrentPosition;


    public void SetChangge(UnityAction<int> onChange)
    {
        this.OnChange = onChange;
    }
    public void SetClick(UnityAction click)
    {
        this.OnClick = click;
    }
    public void Show()
    {
        if (m_ItemGameList.Count > 0)
            m_itemBag.localPosition = m_ItemGameList[0].transform.localPosition;
        m_listBg.gameObject.SetActive(true);
        m_listPanel.gameObject.SetActive(true);
    }
    public void Hide()
    {
        m_listBg.gameObject.SetActive(false);

        m_listPanel.gameObject.SetActive(false);
    }
    public void SetText(int index)
    {
        // Choosing the current index again does nothing, so OnChange fires only on a real change.
        if (m_curIndex == index)
            return;

        m_curIndex = index;
        // index must be within m_list; no range check is made.
        m_curText.text = m_list[index];
        if (OnChange != null)
            OnChange(m_curIndex);

    }

    public int GetIndex()
    {
        return m_curIndex;
    }

    /// <summary>
    /// This field hides Behaviour.enabled, so setting it does not disable the component. It only
    /// stops the label from opening the list, and Update keeps running.
    /// </summary>
    public bool enabled = true;


    public void SetItemList(string[] list)
    {
        // Null or empty input is rejected with an error, and the current list and rows are kept.
        if (list == null || list.Length == 0)
        {
            Debug.LogError("[ZUIDropdown]:SetItemList list is null");
            return;
        }
        this.m_list = list.ToList();
        // The label text and m_curIndex are reset to entry 0; OnChange is not called.
        m_curIndex = 0;
        m_curText.text = m_list[0];
        m_ItemGameList = SetList(m_list);
    }
    public List<GameObject> SetList(List<string> list)
    {
        List<GameObject> obj = new List<GameObject>();
        m_list = list;
        int mCount = list.Count;
        for (int i = 0; i < mCount; i++)
        {
            obj.Add(CretaItme(i));
        }
        // Hides leftover rows by name until a name is missing; e.g. going from 5 rows to 3 hides
        // rows "3" and "4".
        for (int i = mCount; m_content.FindChild(i.ToString()) != null; i++)
        {
            m_content.FindChild(i.ToString()).gameObject.SetActive(false);
        }
        // For example, with row height 30, spacing 4, start offset 10 and 3 rows, the height is
        // 3*33+20 = 119. A single row gets 30+4 = 34.
        if (obj.Count == 1)
        {
            m_listBg.sizeDelta = new Vector2(m_listBg.sizeDelta.x, (mCount) * (m_itemHeight + m_spacing));
        }
        else
        {
            m_listBg.sizeDelta = new Vector2(m_listBg.sizeDelta.x, (mCount) * (m_itemHeight + m_spacing - 1) + m_startOffset * 2);
        }
        if (m_type == UISelectListType.Down)
        {
            m_listBg.pivot = new Vector2(0.5f, 1);
            // Down: the pivot sits on the top edge, half a row plus the offset below the label's
            // centre. The list panel shares this position so the rows line up with the background.
            m_listBg.anchoredPosition = new Vector2(m_listBg.anchoredPosition.x, -(m_listBgOffset + m_itemHeight * 0.5f));
            m_listPanel.anchoredPosition = m_listBg.anchoredPosition;

        }
        else
        {
            m_listBg.pivot = new Vector2(0.5f, 0);
            // Up: the pivot sits on the bottom edge, a full row plus half the offset above; e.g.
            // height 30 and offset 4 give y = 32.
            m_listBg.anchoredPosition = new Vector2(m_listBg.anchoredPosition.x, m_itemHeight + m_listBgOffset * 0.5f);
            m_listPanel.anchoredPosition = m_listBg.anchoredPosition;

        }
        return obj;
    }
    GameObject CretaItme(int index)
    {
        // Items are reused by child name; extra children left from a longer list are hidden.
        Transform mObj = m_content.FindChild(index.ToString());
        if (mObj == null)
        {
            mObj = Instantiate(m_item).transform;
            mObj.SetParent(m_content.transform, false);
            mObj.name = index.ToString();
            mObj.localScale = Vector3.one;
            mObj.gameObject.SetActive(true);
        }
        mObj.gameObject.SetActive(true);
        if (mObj.childCount > 0)
        {
            mObj.GetChild(0).GetComponent<Text>().text = m_list[index];
        }
        else
        {
            mObj.GetComponent<Text>().text = m_list[index];
        }
        // Down, with height 30, spacing 4 and start offset 10: row 0 sits at y = -25, row 1 at -59
        // and row 2 at -93, each 34 apart.
        if (m_type == UISelectListType.Down)
        {
            if (index == 0)
            {
                mObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -(index * m_itemHeight + m_startOffset + m_itemHeight * 0.5f));
            }
            else
            {
                mObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -(index * (m_itemHeight + m_spacing) + m_startOffset + m_itemHeight * 0.5f));
            }
        }
        else if (m_type == UISelectListType.Up)
        {
            // Up mirrors Down with positive y, giving 25, 59 and 93 for the same numbers.
            if (index == 0)
            {
                mObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, index * m_itemHeight + m_startOffset + m_itemHeight * 0.5f);
            }
            else
            {
                // Up items after the first add half the height, like item 0.
                mObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, index * (m_itemHeight + m_spacing) + m_startOffset + m_itemHeight * 0.5f);
            }
        }
        UGUIEventListener g = UGUIEventListener.Get(mObj.gameObject);
        g.onHover = OnHoverItem;
        g.onClick = OnClickItem;
        // OnClickItem reads this index back. A reused row simply has its handlers and index
        // reassigned.
        g.parameter = index;
        return mObj.gameObject;
    }
    void RefreshItem()
    {

    }
    void OnClickBtn(GameObject go)
    {
        // OnClick fires even while the dropdown's enabled flag is false.
        if (OnClick != null)
            OnClick();
        if (!enabled)
            return;
        if (m_listPanel.gameObject.activeSelf)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }
    void OnHoverItem(GameObject go, bool isHover)
    {
        // Hover-out is ignored, so the highlight stays on the last hovered row.
        if (isHover)
        {
            m_itemBag.localPosition = go.transform.localPosition;
        }
    }
    void OnClickItem(GameObject go)
    {
        // parameter holds a boxed int, set in CretaItme.
        int index = (int)UGUIEventListener.Get(go).parameter;
        SetText(index);
        Hide();
    }


}
