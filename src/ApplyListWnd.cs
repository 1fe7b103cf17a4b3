using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Tower;
using Message;
using Data.Beans;
/// <summary>
/// Friend-request list: online applicants first, then offline ones, each group ordered by
/// offlineTime with the largest first.
/// </summary>
public class ApplyListWnd : MonoBehaviour
{
    ZUIList m_list;                 //好友列表
    ZUIButton m_btnAiligeAdd;       //爱莉格添加

    int m_id;
    List<FriendData> m_friendApplyList = new List<FriendData>();

    Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    string m_atlasName = string.Empty;

    void Awake()
    {
        m_list = transform.FindChild("WindowContent/imgapplyListDT/Scrollar_list").GetComponent<ZUIList>();
        m_btnAiligeAdd = transform.FindChild("WindowContent/top/btnaddAiligeTrue").GetComponent<ZUIButton>();

        m_btnAiligeAdd.onClick.AddListener(_AddAiligeFriend);
    }

    public void Init(int id)
    {
        m_id = id;
        List<t_jobBean> tmpList = ConfigBean.getAllBean<t_jobBean>();
        if (tmpList != null)
        {
            for (int i = 0; i < tmpList.Count; i++)
            {
                if (!m_ProfessionalIcon.ContainsKey(tmpList[i].t_id))
                {
                    m_ProfessionalIcon.Add(tmpList[i].t_id, tmpList[i].t_avatar);
                }
            }

            m_atlasName = tmpList[0].t_atlas_name;
        }

        _RefreshList();     //刷新好友列表
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateApplyFriendList, _OnApplyListUpdate, this);
        
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
    }

    void _OnApplyListUpdate(IParam param)
    {
        _RefreshList();
    }

    void _RefreshList()     //刷新申请列表
    {
        m_friendApplyList.Clear();

        Dictionary<string, FriendData> dicApply = FriendsService.GetInstance().GetApplyFriendList();
        List<FriendData> onlineFriends = new List<FriendData>();//在线
        List<FriendData> offlineFriends = new List<FriendData>();//不在线

        //遍历
        foreach (var item in dicApply)
        {
            // Any non-zero onlineState counts as online here.
            if (item.Value.onlineState != 0)
            {
                onlineFriends.Add(item.Value);
            }
            else
            {
                offlineFriends.Add(item.Value);
            }
        }
        onlineFriends.Sort(SortApplyValue);
        offlineFriends.Sort(SortApplyValue);

        //加排列
        m_friendApplyList.AddRange(onlineFriends);
        m_friendApplyList.AddRange(offlineFriends);

        //加载数据
        _LoadListData(m_friendApplyList.Count);
    }

    /// <summary>
    /// Descending by offlineTime; equal values keep no guaranteed order since List.Sort is not
    /// stable.
    /// </summary>
    int SortApplyValue(FriendData item1, FriendData item2)
    {
        if (item1.offlineTime > item2.offlineTime)
            return -1;
        else if (item1.offlineTime < item2.offlineTime)
            return 1;
        return 0;
    }

    void _LoadListData(int count)
    {
        int nLength = count;

        if (nLength > 0)
        {
            if (m_list == null)
            {
                CUserInterface.GetInstance().CloseUserWnd(upsys.UPSYS_FIRENDS);
            }

            m_list.onItemVisiable = OnItemVisiable;
            m_list.onItemSelected = OnItemSelected;
            m_list.onPopulateCellView = _OnPopulateCellView;
            m_list.SetTotalCount(nLength);
        }
        else
        {
            m_list.CachedItems.Clear();
            m_list.foreachItem(f =>
            {
                return true;           
            });
        }

    }

    void _OnPopulateCellView(ZUIListCellView view)
    {

    }

    void OnItemVisiable(ZUIListItemDisplayer displayer, ZUIListCellView view)
    {
        if ((view as ApplyListItem) == null)
        {
            return;
        }


        // Each cell gets its data and this window, which it uses for icons and to refresh after a
        // reply.
        object[] datas = new object[2] { m_friendApplyList[displayer.index], this };
        (view as ApplyListItem).SetItemDatas(datas);
    }

    void OnItemSelected(int nIndex, ZUIListCellView view, bool isSelected)
    {

    }

    int SortFriendValue(FriendData item1, FriendData item2)
    {
        if (item1.offlineTime > item2.offlineTime)
        {
            //item1在前面
            return -1;
        }
        else if(item1.offlineTime < item2.offlineTime)
        {
            //item2在前面
            return 1;
        }
        //无关紧要的
        return 0;
    }

    void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam param = obj as StaticParam.CloseWndParam;

        if (m_id != param.m_id)
        {
            //不是本体关闭的
            return;
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    public void RefreshList()
    {
        _RefreshList();
    }

    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }

    public string GetAtlasName()
    {
        return m_atlasName;
    }

    void _AddAiligeFriend()
    {
        // Accepts all pending applications at once, then redraws.
        FriendsService.GetInstance().ReqHandleApply(true);
        _RefreshList();
    }
}
