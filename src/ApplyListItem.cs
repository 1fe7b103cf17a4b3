/*
 * Draws one pending friend application as a list cell. Show reads the FriendData from datas[0] and
 * the owning ApplyListWnd from datas[1], the order in which ApplyListWnd.RefreshList passes them.
 * It fills name, level, online state and avatar into the widgets CacheComponents looks up. The
 * agree and refuse buttons each send ReqHandleApply for this one role id and then ask the owning
 * window to rebuild its list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Tower;
using Message;
public class ApplyListItem : ZUIListCellView
{
    ZUIButton m_btnagree;
    ZUIButton m_btnrefuse;

    FriendData m_data;

    ZUIImage m_imgplayerTouXiang;
    ZUIText m_txtplayerName;
    ZUIText m_txtplayerOnline;
    ZUIText m_txtplayerLevel;
    ZUIText m_txtplayerTime;

    ApplyListWnd m_applyListWnd;
    
    public override void Show()
    {
        base.Show();
        m_data = datas[0] as FriendData;
        m_applyListWnd = datas[1] as ApplyListWnd;

        m_txtplayerName.text = m_data.roleName;
        // Level text joins transLevel and level with the two unit characters, so 2 and 45 give
        // 2转45级.
        m_txtplayerLevel.text = m_data.transLevel + "转" + m_data.level + "级";
        // Only onlineState 1 reads as online; any other value gets the grey offline text, while
        // the time text below appears only for state 0.
        m_txtplayerOnline.text = m_data.onlineState != 1 ? "<color=#A9A7A0>离线</color>" : "在线";
        m_txtplayerTime.gameObject.SetActive(m_data.onlineState == 0);

        //头像
        LuaUITools.SetImageSprite(m_imgplayerTouXiang, m_applyListWnd.GetProfessionalIcon(m_data.profession), m_applyListWnd.GetAtlasName(), true, true);

        // Listeners are cleared first, so repeated Show calls on one cell leave a single handler
        // per button.
        m_btnagree.onClick.RemoveAllListeners();
        m_btnagree.onClick.AddListener(_OnYes);

        m_btnrefuse.onClick.RemoveAllListeners();
        m_btnrefuse.onClick.AddListener(_OnNo);
    }

    void _OnNo()
    {
        // A one-item list, because ReqHandleApply takes a batch of role ids.
        List<string> roleids = new List<string>();
        roleids.Add(m_data.roleId);

        FriendsService.GetInstance().ReqHandleApply(false, roleids);

        // The rebuild reads the service's apply list straight after the request is sent.
        m_applyListWnd.RefreshList();
    }

    void _OnYes()
    {
        List<string> roleids = new List<string>();
        roleids.Add(m_data.roleId);
        FriendsService.GetInstance().ReqHandleApply(true, roleids);
        m_applyListWnd.RefreshList();
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        
        //按钮
        m_btnagree = getChild("Listcontent/btnagree").GetComponent<ZUIButton>();
        m_btnrefuse = getChild("Listcontent/btnrefuse").GetComponent<ZUIButton>();
        //显示
        m_imgplayerTouXiang = getChild("Listcontent/imgbatchListDT/imgplayerTouXiangDT/imgplayerTouXiang").GetComponent<ZUIImage>();
        m_txtplayerName = getChild("Listcontent/imgbatchListDT/txtplayerName").GetComponent<ZUIText>();
        m_txtplayerOnline = getChild("Listcontent/imgbatchListDT/txtplayerOnline").GetComponent<ZUIText>();
        m_txtplayerLevel = getChild("Listcontent/imgbatchListDT/txtplayerLevel").GetComponent<ZUIText>();
        m_txtplayerTime = getChild("Listcontent/imgbatchListDT/txtplayerTime").GetComponent<ZUIText>();
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
    }
}
