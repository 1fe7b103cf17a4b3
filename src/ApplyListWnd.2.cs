using System.Collections.Generic;
using Data.Beans;
using Tower;
using Tower.StaticParam;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Window listing incoming friend requests; each row gets the shared apply entry plus this window
/// so it can look up profession icons.
/// </summary>
public class ApplyListWnd : MonoBehaviour
{
    ZUIList m_friendList;
    GameObject m_Prefab;

    ZUIButton m_btnagreeAll;
    ZUIButton m_btnrefuseAll;

    private int m_id = -1;
    /// <summary>
    /// 存储职业Icon 的字典
    /// </summary>
    private Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    private string m_atlasName = string.Empty;

    void Awake()
    {
        // The prefab is only a template for ZUIList cells, so it is hidden once found and never
        // shown itself.
        m_Prefab = transform.FindChild("WindowContent/friendList/Content/Prefab").gameObject;
        m_friendList = transform.FindChild("WindowContent/friendList").GetComponent<ZUIList>();
        m_btnagreeAll = transform.FindChild("WindowContent/imgxiaMian/btnagreeAll").GetComponent<ZUIButton>();
        m_btnrefuseAll = transform.FindChild("WindowContent/imgxiaMian/btnrefuseAll").GetComponent<ZUIButton>();
        // Clearing listeners first keeps a repeated Awake from stacking handlers that would send
        // the request twice.
        m_btnagreeAll.onClick.RemoveAllListeners();
        m_btnagreeAll.onClick.AddListener(_OnYes);
        m_btnrefuseAll.onClick.RemoveAllListeners();
        m_btnrefuseAll.onClick.AddListener(_OnNo);
        
        m_Prefab.SetActive(false);
    }

    /// <summary>
    /// 全部同意
    /// </summary>
    void _OnYes()
    {
        // With no pending requests no request is sent at all, not even an empty one.
        if (FriendsService.GetInstance().GetApplyList().Count == 0)
        {
            return;
        }
        // Role ids are copied into a new list so the request carries a snapshot, not the service's
        // live apply list.
        List<string> m_lisRole = new List<string>();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            m_lisRole.Add(FriendsService.GetInstance().GetApplyList()[i].roleId);
        }
        FriendsService.GetInstance().ReqHandleApply(true, m_lisRole);
        // The list is rebuilt straight after the request, so it shows whatever the service holds
        // at that moment.
        RefreshList();
    }
    /// <summary>
    /// 全部拒绝
    /// </summary>
    void _OnNo()
    {
        if (FriendsService.GetInstance().GetApplyList().Count == 0)
        {
            return;
        }
        List<string> m_lisRole = new List<string>();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            m_lisRole.Add(FriendsService.GetInstance().GetApplyList()[i].roleId);
        }
        FriendsService.GetInstance().ReqHandleApply(false, m_lisRole);
        RefreshList();
    }

    public void Init(int id)
    {
        m_id = id;
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
        // Builds the profession id to avatar map; a repeated id keeps its first avatar.
        var m_businessBean = ConfigBean.getAllBean<t_jobBean>();
        if (m_businessBean != null)
        {
            for (int itemLen = 0; itemLen < m_businessBean.Count; itemLen++)
            {
                if (!m_ProfessionalIcon.ContainsKey(m_businessBean[itemLen].t_id))
                {
                    m_ProfessionalIcon.Add(m_businessBean[itemLen].t_id, m_businessBean[itemLen].t_avatar);
                }
            }
            // Every portrait is drawn from the atlas of the first job entry; an empty non-null
            // list would throw here.
            m_atlasName = m_businessBean[0].t_atlas_name;
        }
        RefreshList();
    }

    public void RefreshList()
    {
        // Reset clears all cells so a refresh never duplicates rows; Reposition then lays out the
        // new set.
        m_friendList.Reset();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            m_friendList.AddCell<ApplyListItem>(m_Prefab, new object[]{FriendsService.GetInstance().GetApplyList()[i],this});
        }
        m_friendList.Reposition();
    }
    /// <summary>
    /// 获取职业Icon
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }
    /// <summary>
    /// IconAtlas
    /// </summary>
    /// <returns></returns>
    public string GetAtlasName()
    {
        return m_atlasName;
    }

    /// <summary>
    /// Only the close event carrying this window's id unhooks it; other windows closing are
    /// ignored.
    /// </summary>
    void _CloseWnd(IParam obj)
    {
        CloseWndParam msg = obj as CloseWndParam;
        if (m_id != msg.m_id)
        {
            return;
        }
        // Removes every listener this object registered, not just the close handler.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
