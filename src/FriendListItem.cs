/*
 * Draws a collapsible group header in the friends list: a name, a count, an open or closed image,
 * and a toggle button. Show reads the name, count, open flag, type and window from datas[0..4]. A
 * click flips the local open flag and passes it, with the type, to the window. The images are set
 * only from Show's data.
 */
using UnityEngine;

/// <summary>
/// 好友界面y-item
/// </summary>
public class FriendListItem : ZUIListCellView
{
    GameObject m_imgDown;
    GameObject m_imgNormal;
    ZUIText m_btnName;
    ZUIText m_btnNum;
    ZUIButton m_btnMy;
    /// <summary>
    /// 类型 ：1好友，2申请，3追踪，4我的营地,5聊天5 
    /// </summary>
    private int m_type;
    private FriendsWnd m_wnd;
    /// <summary>
    /// 是否打开
    /// </summary>
    private bool m_isOpen = false;
   
    public override void Show()
    {
        
        base.Show();
        m_btnName.text = (string) datas[0];
        m_btnNum.text = (string)datas[1];
        m_isOpen = (bool)datas[2];
        SetOpenState(m_isOpen);
        m_type = (int) datas[3];
        m_wnd = datas[4] as FriendsWnd;
        // Clearing listeners first stops a reused cell from stacking handlers from earlier Show
        // calls.
        m_btnMy.onClick.RemoveAllListeners();
        m_btnMy.onClick.AddListener(_OnSetOpenState);
    }

    void _OnSetOpenState()
    {
        // Changes only the local flag and notifies the window. The images stay as they are until
        // Show runs again with a new datas[2].
        m_isOpen = !m_isOpen;
        m_wnd.SetOpenState(m_isOpen,m_type);
    }
    // 设置展开状态
    private void SetOpenState(bool isOpen)
    {
        // Exactly one of the two images is visible: imgDown when open, imgNormal when closed.
        if (isOpen)
        {
            m_imgDown.SetActive(true);
            m_imgNormal.SetActive(false);
        }
        else
        {
            m_imgDown.SetActive(false);
            m_imgNormal.SetActive(true);
        }
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_imgDown = getChild("imgDown").gameObject;
        m_imgNormal = getChild("imgNormal").gameObject;
        m_btnName = getChild("btnName").GetComponent<ZUIText>();
        m_btnNum = getChild("btnNum").GetComponent<ZUIText>();
        // The button is the cell's root object itself.
        m_btnMy = ShowObj.GetComponent<ZUIButton>();
    }

    /// <summary>
    /// Drops the cached child references. The window reference is replaced on the next Show.
    /// </summary>
    public override void ClearComponents()
    {
        base.ClearComponents();
        m_btnMy = null;
        m_imgDown = null;
        m_imgNormal = null;
        m_btnName = null;
        m_btnNum = null;
    }
}
