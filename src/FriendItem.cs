/*
 * Shows one friend row: name, level, online state, offline time, red dot and profession icon. It
 * also links the row's check box to the window's selection. Show reads the FriendChatData, an int
 * type and the window from datas[0..2]. Rows of type 2 hide online details, and request rows
 * refuse to be checked. m_isResetting stops Show's own unchecking from clearing the window's
 * selection. Clicking the head opens the window's menu for this role.
 */
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 好友Item
/// </summary>
public class FriendItem : ZUIListCellView
{
    ZUIText m_txtfriendName;
    ZUIText m_txtfriendLevel;
    ZUIText m_txtfight;
    ZUIText m_txtactive;
    ZUIImage m_imghead;
    private FriendChatData m_data;
    private FriendsWnd m_friendsWnd;
    /// <summary>
    /// 类型 ：1好友，2申请，3追踪，4我的营地,5聊天5 
    /// </summary>
    private int m_type;
    private ZUICheckBox m_chekeBox;
    /// <summary>
    /// 底图
    /// </summary>
    private ZUIImage m_backGround;
    private GameObject m_imgredDian;
    private bool m_isResetting;
    public override void Show()
    {
        base.Show();
        m_data = datas[0] as FriendChatData;
        // Unboxed directly, so datas[1] must hold an int.
        m_type = (int)datas[1];
        m_friendsWnd = datas[2] as FriendsWnd;
        m_txtfriendName.text = m_data.m_friendData.roleName;
        
        // For example, transLevel 2 and level 50 give "2转50级".
        m_txtfriendLevel.text = m_data.m_friendData.transLevel + "转" + m_data.m_friendData.level + "级";
        if (m_type == 2)
        {
            m_txtfight.text = string.Empty;
            m_txtactive.gameObject.SetActive(false);
        }
        else
        {
            // The fight text field is reused to show online or offline. The offline form is
            // colored grey.
            m_txtfight.text =m_data.m_friendData.onlineState == (int)EOnlineState.EOnline?"在线":"<color=#A9A7A0>离线</color>";
            // The offline-time text appears only when onlineState is 0.
            m_txtactive.gameObject.SetActive(m_data.m_friendData.onlineState == 0);
        }
        // The gray background and the offline delta follow the visibility set just above. Type 2
        // rows hide the text, so they are never grayed.
        if (m_txtactive.gameObject.activeSelf)
        {
            m_backGround.Gray = true;
            m_txtactive.text = EntityToLuaTools.CalculateDelta(m_data.m_friendData.offlineTime);
        }
        else
        {
            m_backGround.Gray = false;
        }
        // Assigned before isOn is changed below, so any notification those writes raise reaches
        // _OnValueChanged.
        m_chekeBox.OnValueChanged = _OnValueChanged;
        if (m_friendsWnd.GetSelectRoleId() == m_data.m_friendData.roleId)
        {
            m_chekeBox.isOn = true;
        }
        else
        {
            // The flag surrounds the uncheck, so this programmatic change cannot clear the
            // window's selection of another row.
            m_isResetting = true;
            m_chekeBox.isOn = false;
            m_isResetting = false;
        }
        // The red dot follows m_isReading on the data. Selecting the row hides it.
        m_imgredDian.SetActive(m_data.m_isReading);
        LuaUITools.SetImageSprite(m_imghead, m_friendsWnd.GetProfessionalIcon(m_data.m_friendData.profession), m_friendsWnd.GetAtlasName(), true, true);
        UIExtension.OverWriteEventListener(m_imghead.gameObject, ZUIEventType.Click, _OpenMenu);
    }
    void _OnValueChanged(bool obj)
    {
        // A request row that becomes checked is unchecked at once and does not select anything.
        if (m_type == (int)EFriendState.Request)
        {
            if (obj)
            {
                m_chekeBox.isOn = false;
                return;
            }
        }
        if (obj)
        {
            // Reports this row's list Index and data as the window's selection.
            m_friendsWnd.SetSelectID(Index,m_data);
            m_imgredDian.SetActive(false);
        }
        else if (!m_isResetting && m_friendsWnd.m_checkBoxGroup.GetOnBoxLen() == 0)
        {
            m_friendsWnd.SetSelectID(-1,null);
        }
        
    }
    void _OpenMenu(GameObject arg1, PointerEventData arg2)
    {
        m_friendsWnd.OpenMenu(m_data.m_friendData.roleId, m_type,m_data.m_friendData.roleName);
    }
    public override void CacheComponents()
    {
        base.CacheComponents();
        m_backGround = getChild("BackGround").GetComponent<ZUIImage>();
        m_txtfriendName = getChild("txtfriendName").GetComponent<ZUIText>();
        m_txtfriendLevel = getChild("txtfriendLevel").GetComponent<ZUIText>();
        m_txtfight = getChild("txtfight").GetComponent<ZUIText>();
        m_txtactive= getChild("txtactive").GetComponent<ZUIText>();
        m_imghead = getChild("imghead").GetComponent<ZUIImage>();
        m_imgredDian = getChild("imgredDian").gameObject;
        // The check box sits on the cell's root object, not on a child.
        m_chekeBox = ShowObj.GetComponent<ZUICheckBox>();
    }
    public override void ClearComponents()
    {
        base.ClearComponents();
    }
    public override void Refresh()
    {
        base.Refresh();
    }
    
}
