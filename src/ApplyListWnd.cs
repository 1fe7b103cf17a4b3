/*
 * Lists pending friend applications and offers agree-all and refuse-all. Awake caches the list,
 * its hidden template cell and the two buttons. Init stores the window id, subscribes to
 * UpdateApplyFriendList and CloseWnd, builds the job-to-avatar map and draws the list. RefreshList
 * rebuilds every cell from FriendsService's apply list and hands each cell this window, which the
 * cell uses for icon lookups and to trigger the next rebuild. The bulk buttons send every pending
 * role id in a single ReqHandleApply call and then rebuild.
 */
using System.Collections.Generic;
using Data.Beans;
using Tower;
using static Tower.StaticParam;
using UnityEngine;
using UnityEngine.Events;
using Message;

public class ApplyListWnd : MonoBehaviour
{
    ZUIList m_friendList;
    /// <summary>
    /// Hidden template cell; AddCell creates ApplyListItem rows from it.
    /// </summary>
    GameObject m_Prefab;

    ZUIButton m_btnagreeAll;
    ZUIButton m_btnrefuseAll;

    /// <summary>
    /// Window id set by Init; it stays -1 until then, and CloseWnd events carrying other ids are
    /// ignored.
    /// </summary>
    private int m_id = -1;
    /// <summary>
    /// 存储职业Icon 的字典
    /// </summary>
    private Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    private string m_atlasName = string.Empty;

    void Awake()
    {
        m_Prefab = transform.FindChild("WindowContent/friendList/Content/Prefab").gameObject;
        m_friendList = transform.FindChild("WindowContent/friendList").GetComponent<ZUIList>();
        m_btnagreeAll = transform.FindChild("WindowContent/imgxiaMian/btnagreeAll").GetComponent<ZUIButton>();
        m_btnrefuseAll = transform.FindChild("WindowContent/imgxiaMian/btnrefuseAll").GetComponent<ZUIButton>();
        m_btnagreeAll.onClick.RemoveAllListeners();
        m_btnagreeAll.onClick.AddListener(_OnYes);
        m_btnrefuseAll.onClick.RemoveAllListeners();
        m_btnrefuseAll.onClick.AddListener(_OnNo);
        
        // The template stays hidden so only the cells made from it are seen.
        m_Prefab.SetActive(false);
    }

    /// <summary>
    /// 全部同意
    /// </summary>
    void _OnYes()
    {
        // Nothing is sent when there are no applications.
        if (FriendsService.GetInstance().GetApplyList().Count == 0)
        {
            return;
        }
        // All pending role ids go out in one request, then the list is rebuilt from the service.
        List<string> m_lisRole = new List<string>();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            m_lisRole.Add(FriendsService.GetInstance().GetApplyList()[i].roleId);
        }
        FriendsService.GetInstance().ReqHandleApply(true, m_lisRole);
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
        // Same batch as agree-all, sent with false to refuse every application.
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
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateApplyFriendList, _OnApplyListUpdate, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
        var m_businessBean = ConfigBean.getAllBean<t_jobBean>();
        if (m_businessBean != null)
        {
            for (int itemLen = 0; itemLen < m_businessBean.Count; itemLen++)
            {
                // Ids already present are skipped, so repeated Init does not throw on Add.
                if (!m_ProfessionalIcon.ContainsKey(m_businessBean[itemLen].t_id))
                {
                    m_ProfessionalIcon.Add(m_businessBean[itemLen].t_id, m_businessBean[itemLen].t_avatar);
                }
            }
            // Every icon uses the atlas of the first job row.
            m_atlasName = m_businessBean[0].t_atlas_name;
        }
        RefreshList();
    }

    void _OnApplyListUpdate(IParam param)
    {
        RefreshList();
    }

    /// <summary>
    /// Online applicants first, then offline ones, each group ordered by offlineTime with the
    /// largest first.
    /// </summary>
    public void RefreshList()
    {
        List<FriendData> onlineFriends = new List<FriendData>();//在线
        List<FriendData> offlineFriends = new List<FriendData>();//不在线
        List<FriendData> applyList = FriendsService.GetInstance().GetApplyList();
        for (int i = 0; i < applyList.Count; i++)
        {
            // Any non-zero onlineState counts as online here.
            if (applyList[i].onlineState != 0)
            {
                onlineFriends.Add(applyList[i]);
            }
            else
            {
                offlineFriends.Add(applyList[i]);
            }
        }
        onlineFriends.Sort(SortApplyValue);
        offlineFriends.Sort(SortApplyValue);

        // Old cells are cleared before re-adding, and Reposition lays the cells out once all are
        // added.
        m_friendList.Reset();
        for (int i = 0; i < onlineFriends.Count; i++)
        {
            // The object array order must match ApplyListItem.Show, which reads the FriendData
            // first and this window second.
            m_friendList.AddCell<ApplyListItem>(m_Prefab, new object[]{onlineFriends[i],this});
        }
        for (int i = 0; i < offlineFriends.Count; i++)
        {
            m_friendList.AddCell<ApplyListItem>(m_Prefab, new object[]{offlineFriends[i],this});
        }
        m_friendList.Reposition();
    }

    /// <summary>
    /// Descending by offlineTime (a millisecond time in a string; unreadable counts as 0); equal
    /// values keep no guaranteed order since List.Sort is not stable.
    /// </summary>
    int SortApplyValue(FriendData item1, FriendData item2)
    {
        long time1, time2;
        // Example: offlineTime values "500" and "200" put the 500 entry first; equal parsed values
        // return 0.
        long.TryParse(item1.offlineTime, out time1);
        long.TryParse(item2.offlineTime, out time2);
        if (time1 > time2)
            return -1;
        else if (time1 < time2)
            return 1;
        return 0;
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

    void _CloseWnd(IParam obj)
    {
        CloseWndParam msg = obj as CloseWndParam;
        // Only a CloseWnd for this window's own id removes its listeners.
        if (m_id != msg.m_id)
        {
            return;
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
