/*
 * Shows up to four recommended players and lets the user apply to add one of them, all of them, or
 * someone found by name. It can also refresh the recommendations, which starts a short countdown.
 * Awake caches the widgets and binds the buttons. Init takes a window id, resets the countdown,
 * builds a job-to-avatar map from t_jobBean config, draws or requests the recommendations and
 * subscribes to the update and close events. Requests go through FriendsService, whose
 * recommendation list is re-read on every use, and the UpdateFriendRecommended event redraws the
 * slots. A CloseWnd event carrying this window's id stops the timer and removes this object's
 * listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using Tower;
using Message;
using Data.Beans;
public class AddFriendsWnd : MonoBehaviour
{
    ZUIButton m_btnbatch;               //批量
    ZUIButton m_btnaddAll;              //全部添加
    ZUIInputField m_inputName;          //查询名字
    ZUIButton m_btnpreciseAdd;          //按名字搜索

    /// <summary>
    /// Window id handed to Init; CloseWnd events carrying any other id are ignored.
    /// </summary>
    int m_id;
    int m_countTime;                    //倒计时
    /// <summary>
    /// Handle of the refresh countdown timer; 0 means none was started, so _CloseWnd skips removing
    /// it.
    /// </summary>
    ulong m_timeId;
    ZUIText m_txtCD;                    //刷新时间
    GameObject m_imgCD;                 //显示启动

    /// <summary>
    /// Four recommendation slots at indices 0 to 3, matching scene nodes imgrecommendDT1 to
    /// imgrecommendDT4; the add button inside each slot is named btnadd with the same 1-based
    /// number.
    /// </summary>
    List<GameObject> m_recommendFriendList = new List<GameObject>(4);   //推荐玩家信息

    /// <summary>
    /// Job id to avatar sprite name, taken from t_jobBean rows; ids already present are skipped, so
    /// a second Init does not throw on Add.
    /// </summary>
    Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    string m_atlasName = string.Empty;

    void Awake()
    {
        //按钮
        m_btnbatch = transform.FindChild("WindowContent/imgxiaMian/btnbatch").GetComponent<ZUIButton>();
        m_btnaddAll = transform.FindChild("WindowContent/imgxiaMian/btnaddAll").GetComponent<ZUIButton>();

        //输入框
        m_inputName = transform.FindChild("WindowContent/middle/inputName").GetComponent<ZUIInputField>();
        m_btnpreciseAdd = transform.FindChild("WindowContent/middle/btnpreciseAdd").GetComponent<ZUIButton>();

        //倒计时
        m_txtCD = transform.FindChild("WindowContent/imgxiaMian/imgCD/txtCD").GetComponent<ZUIText>();
        m_imgCD = transform.FindChild("WindowContent/imgxiaMian/imgCD").gameObject;
        for(int i = 1; i < 5; i++)
        {
            GameObject recommen = transform.FindChild("WindowContent/imglistDT/imgrecommendDT" + i).gameObject;               
            m_recommendFriendList.Add(recommen);
        }

        m_btnbatch.onClick.AddListener(_OnBatch);
        m_btnaddAll.onClick.AddListener(_OnAddAll);
        m_btnpreciseAdd.onClick.AddListener(_OnPreciseAdd);
    }

    public void Init(int id)
    {
        m_id = id;
        m_timeId = 0;
        m_countTime = 0;
        m_imgCD.SetActive(false);

        // Every slot starts hidden until recommendation data is drawn.
        for (int i = 0; i < m_recommendFriendList.Count; i++)
        {
            m_recommendFriendList[i].SetActive(false);
        }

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

            // Every avatar is looked up in the atlas named by the first job row.
            m_atlasName = tmpList[0].t_atlas_name;
        }

        // The server is asked only when the service holds no recommendations; otherwise the cached
        // list is drawn at once, and the null argument is fine because the handler ignores it.
        if (FriendsService.GetInstance().GetRecList().Count < 1)
        {
            FriendsService.GetInstance().ReqFriendsRecommended();
        }
        else
        {
            _OnUpdateFriendRecommended(null);
        }
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateFriendRecommended, _OnUpdateFriendRecommended, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
    }

    /// <summary>
    /// Fills slots in the service's list order: with two recommendations, slots 0 and 1 are shown
    /// and the second loop hides slots 2 and 3.
    /// </summary>
    void _OnUpdateFriendRecommended(IParam obj)
    {
        //隐藏 + 刷新
        for (int i = 0; i < FriendsService.GetInstance().GetRecList().Count; i++)
        {
            m_recommendFriendList[i].SetActive(true);
            ZUIText txtplayerName = m_recommendFriendList[i].transform.FindChild("txtplayerName").GetComponent<ZUIText>();
            ZUIText txtplayerLevel = m_recommendFriendList[i].transform.FindChild("txtplayerLevel").GetComponent<ZUIText>();
            ZUIImage imgplayerTouXiang = m_recommendFriendList[i].transform.FindChild("imgplayerTouXiangDT/imgplayerTouXiang").GetComponent<ZUIImage>();

            FriendData itemdata = FriendsService.GetInstance().GetRecList()[i];
            txtplayerName.text = itemdata.roleName;
            txtplayerLevel.text = itemdata.transLevel + "转" + itemdata.level + "级";

            LuaUITools.SetImageSprite(imgplayerTouXiang, GetProfessionalIcon(itemdata.profession), m_atlasName);

            GameObject btnObj = m_recommendFriendList[i].transform.FindChild("btnadd" + (i + 1)).gameObject;

            // The role id rides on the button's listener as its parameter, so the single
            // OnClickItem handler serves all four buttons and reads it back as a string.
            UGUIEventListener listener = UGUIEventListener.Get(btnObj);
            listener.onClick = OnClickItem;
            listener.parameter = FriendsService.GetInstance().GetRecList()[i].roleId;
        }

        for (int i = FriendsService.GetInstance().GetRecList().Count; i < 4; i++)
        {
            m_recommendFriendList[i].SetActive(false);
        }
    }

    void OnClickItem(GameObject go)
    {
        UGUIEventListener listener = UGUIEventListener.Get(go);
        FriendsService.GetInstance().ReqApplyAddFriend((string)listener.parameter);
    }

    void _OnPreciseAdd()    //按名字搜索
    {
        // An empty name shows tip text from language row 114041, when that row exists, instead of
        // sending a request; after a request the field is cleared.
        if (string.IsNullOrEmpty(m_inputName.text))
        {
            //搜索条件不能为空
            t_languageBean tmpBean = ConfigBean.getBean<t_languageBean, int>(114041);
            if (tmpBean != null)
            {
                LuaBrigde.GetInstance().ShowTip(1, tmpBean.t_content);
            }           
            
        }
        else
        {
            FriendsService.GetInstance().ReqApplyAddFriendByName(m_inputName.text);
            m_inputName.text = string.Empty;
        }
    }

    void _OnAddAll()        //全部添加
    {
        // One apply request per recommended player, then a new recommendation request whose result
        // comes back through UpdateFriendRecommended and redraws the slots.
        for (int i = 0; i < FriendsService.GetInstance().GetRecList().Count; i++)
        {
            FriendsService.GetInstance().ReqApplyAddFriend(FriendsService.GetInstance().GetRecList()[i].roleId);
        }
        //刷新
        FriendsService.GetInstance().ReqFriendsRecommended();
    }

    void _OnBatch()         //批量	
    {
        // A refresh is allowed only once the countdown has run out; it then sets the count to 4,
        // shows the countdown image and starts a one-second timer that calls _OnCountTime.
        if (m_countTime <= 0)
        {
            FriendsService.GetInstance().ReqFriendsRecommended();

            m_countTime = 4;

            m_imgCD.SetActive(true);
            // The timer handle is kept so _CloseWnd can remove the timer if the window closes
            // mid-countdown.
            m_timeId = CTimerManager.GetInstance().AddTimer(0.0f, 1.0f, m_countTime, this, _OnCountTime);
        }
    }

    void _OnCountTime(IParam obj)
    {
        // Each tick decrements the count: the text shows 3, 2, 1, and at 0 the image is hidden and
        // the text cleared, which lets _OnBatch run again.
        m_countTime--;
        if (m_countTime == 0)
        {
            m_imgCD.SetActive(false);
            m_txtCD.text = string.Empty;
        }
        else
        {
            m_txtCD.text = m_countTime.ToString();
        }
    }

    string GetProfessionalIcon(int id)
    {
        // Unknown job ids give an empty sprite name.
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }

    void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam param = obj as StaticParam.CloseWndParam;

        // CloseWnd is heard for every window, so only a matching id stops the timer and drops this
        // object's global listeners.
        if (m_id != param.m_id)
        {
            //不是本体关闭的
            return;
        }

        if (m_timeId != 0)
        {
            CTimerManager.GetInstance().RemoveId(m_timeId);
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
