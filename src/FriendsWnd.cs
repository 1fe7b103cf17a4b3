/*
 * Drives a friends window with three collapsible groups (friends, strangers, blacklist), a chat
 * pane for the selected role, emoji insertion, hold-to-record voice messages and a context menu of
 * role actions. Awake finds the child widgets and wires buttons, and Init loads icon tables from
 * config, subscribes to friend and chat events and builds the first list. InitFriendList rebuilds
 * the whole left list from FriendsService whenever an event fires or a group is toggled.
 * SetSelectID and UpdateChatMsg fill the right pane through _AddItemShow, and m_friendRoleId
 * decides whose messages are shown and where sends go. _CloseWnd removes every event listener when
 * the matching window id closes.
 */
using Data.Beans;
using LuaInterface;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using YouMe;

/// <summary>
/// 好友界面入口
/// </summary>
public class FriendsWnd : MonoBehaviour
{
    private ZUIButton m_btnBiaoqing;
    private ZUIInputField m_intchat;
    private ZUIButton m_btnSent;
    private ZUIButton m_btnAdd;
    private GameObject m_btnyuyin;
    private ZUIList m_contentList;
    private ZUIText m_contenName;
    private ZUIList m_friendList;
    private ZUIRichText m_txt;
    private RectTransform m_txtRect;

    private GameObject m_Myvoicechat;
    private GameObject m_wordchat;
    private GameObject m_voicechat;
    private GameObject m_Mywordchat;
    private GameObject m_emoji;
    private GameObject m_imgClose;
    private GameObject m_Prefab;
    private GameObject m_btn1;
    private GameObject m_imgotherDropDown;
    private GameObject m_imgdropDown;
    private ZUIButton m_btnseeOther;
    private ZUIButton m_btnseeOther1;
    private ZUIImage m_imgredDian;

    private ZUIButton m_btnaddFriend2;
    private ZUIButton m_btnmoveOut;
    private ZUIButton m_btnblacklist;
    private ZUIButton m_btnenemy;
    private ZUIButton m_btnaddFriend;
    private ZUIButton m_btnsendGift;
    private ZUIButton m_btnteamInvite;
    private ZUIButton m_btndelete;
    private ZUIFrameAnimation m_anyuyin;
    private ZUIText m_texyuyin;

    private bool m_talkMuteState;

    public int m_id;
    /// <summary>
    /// Chat bubble sprite names keyed by bubble config id; filled in Init and read through
    /// GetBubbleIcon.
    /// </summary>
    private Dictionary<int, string> m_BubbleIcon = new Dictionary<int, string>();
    private bool mHasMicroPhonePermission;
    private string mDeviceName;
    private bool mHasMicroPhone;
    private AudioClip mAudioClip;
    /// <summary>
    /// Longest recording in seconds; Update ends the recording once the elapsed time passes this
    /// value.
    /// </summary>
    public int mLengthSec = 10;
    public int mFrequency = 8000;
    /// <summary>
    /// Seconds elapsed since the current recording started, added to every frame while mFlag is
    /// set.
    /// </summary>
    private float mCostTime;
    /// <summary>
    /// True only while a voice recording is running; set in _OnVoiceDown and cleared in _OnVoiceUp,
    /// which returns early when it is already false.
    /// </summary>
    private bool mFlag;
    /// <summary>
    /// Last whole second written to the countdown label, so the label text changes at most once a
    /// second.
    /// </summary>
    private int mDisplayTime;
    public bool mLoop = false;
    private string m_atlasName = string.Empty;
    private string m_chatBubbleAtlasName = string.Empty;
    /// <summary>
    /// Pairs of (rich emoji markup, bracketed token) for each emoji put in the input; _OnTextSend
    /// swaps the tokens back to markup and then clears the list.
    /// </summary>
    private List<ChatData> m_templist = new List<ChatData>();
    /// <summary>
    /// Starts at 50 and is replaced in Init by the config value, which is also applied to the input
    /// field.
    /// </summary>
    private int m_characterLimit = 50;


    private CanvasScaler canvasScaler;

    /// <summary>
    /// Expanded state of each group header; InitFriendList adds member rows only for the groups
    /// whose flag is true.
    /// </summary>
    private bool m_isFriendOpen = false;
    private bool m_isStranger = false;
    private bool m_isBlackListOpen = false;
    public ZUICheckBoxGroup m_checkBoxGroup;

    private int m_selectedType;

    /// <summary>
    /// Header labels and title templates; the title text shown in the chat pane comes from language
    /// config in SetSelectID, not from these strings.
    /// </summary>
    private string m_friendName = "好友";
    private string m_stranger = "陌生人";
    private string m_blacklist = "黑名单";
    private string m_selectDes = "与{0}聊天";
    private string m_unSelectDes = "请选择一个好友";

    /// <summary>
    /// The voice cell playing right now, so that starting a recording or closing the window can
    /// stop it.
    /// </summary>
    private FriendChatVoice m_lastChatVoice = null;
    private bool m_isPlayVoice = false;

    /// <summary>
    /// Design resolution divided by screen resolution, set once in Awake and used by
    /// ScreenToUIPoint; -1 means not yet computed.
    /// </summary>
    private float mScaleFactorW = -1;
    private float mScaleFactorH = -1;

    private Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    /// <summary>
    /// Index of the selected chat entry, -1 when nothing is selected.
    /// </summary>
    private int m_curSelect = -1;
    /// <summary>
    /// Role that the open context menu acts on. It is separate from m_friendRoleId, so opening a
    /// menu does not change the chat target.
    /// </summary>
    private string m_selectedRoleId = string.Empty;
    private string m_selectedRoleName = string.Empty;
    /// <summary>
    /// Extra height added to the measured text height of each text chat cell, leaving room for the
    /// bubble around it.
    /// </summary>
    private float m_bubbleOffset = 90f;
    /// <summary>
    /// Role id of the open conversation; sends go to this role, and incoming messages for it redraw
    /// the chat pane.
    /// </summary>
    private string m_friendRoleId = string.Empty;

    /// <summary>
    /// Finds every widget by its path under WindowContent and binds the handlers, so a renamed or
    /// moved child makes the FindChild lookup fail here.
    /// </summary>
    void Awake()
    {
        m_btnBiaoqing = transform.FindChild("WindowContent/Down/btnBiaoqing").GetComponent<ZUIButton>();
        m_intchat = transform.FindChild("WindowContent/Down/intchat").GetComponent<ZUIInputField>();
        m_btnSent = transform.FindChild("WindowContent/Down/btnSent").GetComponent<ZUIButton>();
        m_btnAdd = transform.FindChild("WindowContent/Down/btnAdd").GetComponent<ZUIButton>();
        m_btnyuyin = transform.FindChild("WindowContent/Down/btnyuyin").gameObject;
        m_contentList = transform.FindChild("WindowContent/right/contentList").GetComponent<ZUIList>();
        m_contenName = transform.FindChild("WindowContent/right/nameBag/contenName").GetComponent<ZUIText>();

        m_friendList = transform.FindChild("WindowContent/friendList").GetComponent<ZUIList>();
        m_emoji = transform.FindChild("WindowContent/imgBg").gameObject;
        m_imgClose = transform.FindChild("WindowContent/imgBg/btnClose").gameObject;
        m_Myvoicechat = transform.FindChild("WindowContent/Myvoicechat").gameObject;
        m_wordchat = transform.FindChild("WindowContent/wordchat").gameObject;
        m_voicechat = transform.FindChild("WindowContent/voicechat").gameObject;
        m_Mywordchat = transform.FindChild("WindowContent/Mywordchat").gameObject;
        m_Prefab = transform.FindChild("WindowContent/friendList/Content/Prefab").gameObject;
        m_btn1 = transform.FindChild("WindowContent/friendList/Content/btn1").gameObject;
        m_imgotherDropDown = transform.FindChild("WindowContent/imgotherDropDown").gameObject;
        m_imgdropDown = transform.FindChild("WindowContent/imgdropDown").gameObject;
        var imgMask = transform.FindChild("WindowContent/imgBg/imgBg/imgMask").gameObject;
         m_imgredDian = transform.FindChild("WindowContent/Down/btnAdd/imgredDian").GetComponent<ZUIImage>();
        m_checkBoxGroup = m_friendList.GetComponent<ZUICheckBoxGroup>();
        m_anyuyin = transform.FindChild("WindowContent/anyuyin").GetComponent<ZUIFrameAnimation>();
        m_texyuyin = transform.FindChild("WindowContent/anyuyin/texyuyin").GetComponent<ZUIText>();

        // Emoji cells are looked up by name as cellBiaoqing1, cellBiaoqing2 and so on, one for
        // each child of the mask, so the number of children and the naming have to match.
        for (int i = 0; i < imgMask.transform.childCount; i++)
        {
            var go = imgMask.transform.FindChild("cellBiaoqing" + (i + 1)).gameObject;
            go.gameObject.OverWriteEventListener(ZUIEventType.Click, _OnClickEmoji);
        }

        m_txt = transform.FindChild("WindowContent/txt").GetComponent<ZUIRichText>();
        m_btnseeOther = transform.FindChild("WindowContent/imgotherDropDown/btnseeOther").GetComponent<ZUIButton>();
        m_btnaddFriend2 = transform.FindChild("WindowContent/imgotherDropDown/btnaddFriend2").GetComponent<ZUIButton>();
        m_btnmoveOut = transform.FindChild("WindowContent/imgotherDropDown/btnmoveOut").GetComponent<ZUIButton>();
        m_btnblacklist = transform.FindChild("WindowContent/imgdropDown/btnblacklist").GetComponent<ZUIButton>();
        m_btnenemy = transform.FindChild("WindowContent/imgdropDown/btnenemy").GetComponent<ZUIButton>();
        m_btnaddFriend = transform.FindChild("WindowContent/imgdropDown/btnaddFriend").GetComponent<ZUIButton>();
        m_btnsendGift = transform.FindChild("WindowContent/imgdropDown/btnsendGift").GetComponent<ZUIButton>();
        m_btnteamInvite = transform.FindChild("WindowContent/imgdropDown/btnteamInvite").GetComponent<ZUIButton>();
        m_btndelete = transform.FindChild("WindowContent/imgdropDown/btndelete").GetComponent<ZUIButton>();
        m_btnseeOther1 = transform.FindChild("WindowContent/imgdropDown/btnseeOther").GetComponent<ZUIButton>();

        m_txtRect = m_txt.GetComponent<RectTransform>();

        m_imgotherDropDown.OverWriteEventListener(ZUIEventType.Click, _OnCloseMenu);
        m_imgdropDown.OverWriteEventListener(ZUIEventType.Click, _OnCloseMenu);

        // Clears any listeners already on the menu buttons before adding them, so each click runs
        // its handler only once if Awake runs on an object that already has bindings.
        m_btnseeOther.onClick.RemoveAllListeners();
        m_btnseeOther1.onClick.RemoveAllListeners();
        m_btnaddFriend2.onClick.RemoveAllListeners();
        m_btnmoveOut.onClick.RemoveAllListeners();
        m_btnblacklist.onClick.RemoveAllListeners();
        m_btnenemy.onClick.RemoveAllListeners();
        m_btnaddFriend.onClick.RemoveAllListeners();
        m_btnteamInvite.onClick.RemoveAllListeners();
        m_btndelete.onClick.RemoveAllListeners();
        m_btnsendGift.onClick.RemoveAllListeners();

        m_btnseeOther1.onClick.AddListener(_OnSeeOther);

        m_btnseeOther.onClick.AddListener(_OnSeeOther);
        m_btnaddFriend2.onClick.AddListener(_OnBlacklistAddFriend);
        m_btnmoveOut.onClick.AddListener(_OnRemove);

        m_btnblacklist.onClick.AddListener(_OnBlackList);
        m_btnenemy.onClick.AddListener(_OnAddEnemy);
        m_btnaddFriend.onClick.AddListener(_OnAddFriend);
        m_btnteamInvite.onClick.AddListener(_OnTeamInvite);
        m_btndelete.onClick.AddListener(_OnDelete);
        m_btnsendGift.onClick.AddListener(_OnSendGift);

        // Uses the screen size at the moment Awake runs; a later resolution change is not picked
        // up.
        calculateScaleFactor();

        m_Myvoicechat.SetActive(false);
        m_Mywordchat.SetActive(false);
        m_wordchat.SetActive(false);
        m_voicechat.SetActive(false);
        m_Prefab.SetActive(false);
        m_btn1.SetActive(false);

        m_btnyuyin.OverWriteEventListener(ZUIEventType.Down, _OnVoiceDown);
        m_btnyuyin.OverWriteEventListener(ZUIEventType.Up, _OnVoiceUp);
        // aniArr and mAtlas are field initializers, so they are already set when Awake runs.
        m_anyuyin.Initialize(aniArr, mAtlas, _OnSetImage, 3.33f, true);
        m_imgClose.OverWriteEventListener(ZUIEventType.Click, _CloseEmoji);
        m_btnBiaoqing.onClick.AddListener(_OnBiaoQing);
        m_btnAdd.onClick.AddListener(_OnOpenAddFriend);
        m_btnSent.onClick.AddListener(_OnTextSend);

        // The microphone flags and the device name are only recorded here; the voice handlers
        // check ChatTools.GetIsSpeak instead.
        if (Application.HasUserAuthorization(UserAuthorization.Microphone))
        {
            mHasMicroPhonePermission = true;
            if (Microphone.devices.Length > 0)
            {
                mDeviceName = Microphone.devices[0];
                mHasMicroPhone = true;
            }
            else
            {
                mHasMicroPhone = false;
            }
        }
        else
        {
            mHasMicroPhonePermission = false;
        }
    }

    //动画资源名字
    string[] aniArr = new string[] { "UI_Chat_donghua1", "UI_Chat_donghua2", "UI_Chat_donghua3", "UI_Chat_donghua4", "UI_Chat_donghua5" };

    //动画图片所在图集
    string mAtlas = "ui_expression";

    //动画图片的设置
    private void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
    }
    /// <summary>
    /// 打开赠送窗口
    /// </summary>
    private void _OnSendGift()
    {
        m_imgdropDown.SetActive(false);

        // Opens the gift window for the role chosen in the context menu, not for the open chat.
        LuaBrigde.GetInstance().OpenGivingWnd(m_selectedRoleId, m_selectedRoleName);
    }

    /// <summary>
    /// 黑名单里面的添加好友
    /// </summary>
    private void _OnBlacklistAddFriend()
    {
        FriendsService.GetInstance().ReqApplyAddFriend(m_selectedRoleId);
        m_imgotherDropDown.SetActive(false);
    }

    void _OnCloseMenu(GameObject go, PointerEventData arg2)
    {
        go.SetActive(false);
    }
    //陌生人/好友 删除
    void _OnDelete()
    {
        // m_selectedType 1 removes the role as a stranger; any other value removes it as a friend.
        if (m_selectedType == 1)
        {
            FriendsService.GetInstance().ReqRemoveStranger(m_selectedRoleId);
        }
        else
        {
            FriendsService.GetInstance().ReqRemoveFriend(m_selectedRoleId, true);
        }

        m_imgdropDown.SetActive(false);
    }
    /// <summary>
    /// 队伍邀请
    /// </summary>
    private void _OnTeamInvite()
    {
        ChatService.GetInstance().ReqInviteTeam(m_selectedRoleId);

        m_imgdropDown.SetActive(false);
    }
    /// <summary>
    /// 添加仇人
    /// </summary>
    private void _OnAddEnemy()
    {
        LuaBrigde.GetInstance().ReqAddEnemy(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }
    //添加黑名单
    void _OnBlackList()
    {
        FriendsService.GetInstance().ReqAddBlacklist(m_selectedRoleId, true);
        m_imgdropDown.SetActive(false);
    }
    //移除黑名单
    void _OnRemove()
    {
        FriendsService.GetInstance().ReqRemoveBlacklist(m_selectedRoleId);
        m_imgotherDropDown.SetActive(false);
    }
    /// <summary>
    /// 添加好友
    /// </summary>
    private void _OnAddFriend()
    {
        FriendsService.GetInstance().ReqApplyAddFriend(m_selectedRoleId);
        m_imgdropDown.SetActive(false);
    }
    /// <summary>
    /// 查看
    /// </summary>
    private void _OnSeeOther()
    {
        m_imgdropDown.SetActive(false);
        LuaBrigde.GetInstance().LookOtherPlayer(m_selectedRoleId,0);
    }

    void Update()
    {
        // Recording timer: it counts only while mFlag is set and touches the label when the
        // whole-second value goes up.
        if (mFlag)
        {
            mCostTime += Time.deltaTime;
            // Example: at mCostTime 2.3 the cast gives 2, which is more than mDisplayTime 1, so
            // the label becomes "2s〃" and mDisplayTime becomes 2.
            if ((int)mCostTime > mDisplayTime)
            {
                mDisplayTime = (int)mCostTime;
                m_texyuyin.text = string.Format("{0}s〃", (int)mCostTime);
                // The length check sits inside the whole-second branch, so it runs once a second;
                // with mLengthSec 10 the recording ends on the tick where the time first goes past
                // 10 s.
                if (mCostTime > mLengthSec)
                {
                    _OnVoiceUp(null, null);
                }
            }

        }

    }
    /// <summary>
    /// Must run after Awake, because it writes to widgets that Awake looked up. It loads the lookup
    /// tables, subscribes to events and builds the list, and it can open the chat with roleId when
    /// that role is known to FriendsService.
    /// </summary>
    public void Init(int id, CanvasScaler _canvasScaler ,string roleId)
    {
        m_id = id;
        m_isFriendOpen = true;
        m_friendRoleId = String.Empty;

        canvasScaler = _canvasScaler;

        // For a duplicate job id the later entry overwrites the earlier one; the atlas name is
        // taken from the first entry only.
        var professionaBeanList = ConfigBean.getAllBean<t_jobBean>();
        if (professionaBeanList != null)
        {
            for (int i = 0; i < professionaBeanList.Count; ++i)
            {
                if (m_ProfessionalIcon.ContainsKey(professionaBeanList[i].t_id))
                {
                    m_ProfessionalIcon[professionaBeanList[i].t_id] = professionaBeanList[i].t_avatar;
                }
                else
                {
                    m_ProfessionalIcon.Add(professionaBeanList[i].t_id, professionaBeanList[i].t_avatar);
                }
            }
            m_atlasName = professionaBeanList[0].t_atlas_name;
        }

        var bubbleIconBeanList = ConfigBean.getAllBean<t_chat_bubbleBean>();
        if (bubbleIconBeanList != null)
        {
            for (int i = 0; i < bubbleIconBeanList.Count; ++i)
            {
                if (m_BubbleIcon.ContainsKey(bubbleIconBeanList[i].t_id))
                {
                    m_BubbleIcon[bubbleIconBeanList[i].t_id] = bubbleIconBeanList[i].t_bubble_name;
                }
                else
                {
                    m_BubbleIcon.Add(bubbleIconBeanList[i].t_id, bubbleIconBeanList[i].t_bubble_name);
                }
            }
            m_chatBubbleAtlasName = bubbleIconBeanList[0].t_bubble_tuji;
        }

        // Starts with an empty chat pane and the "no selection" title before the list is built.
        SetSelectID(-1);
        var list = FriendsService.GetInstance().GetApplyList();
        m_imgredDian.gameObject.SetActive(list.Count > 0);
        // All these listeners are registered with this as owner, so the single
        // RemoveEventListenerOfObj call in _CloseWnd removes all of them.
        Global.g_eventDispatcher.AddEventListener(EEventID.AddFriend, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.RemoveFriend, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateFriendData, InitFriendList, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateChat, UpdateChatMsg, this);

        // Reads the input character limit from global config and copies it to the input field, so
        // typing and emoji insertion share the same limit.
        t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10105);
        m_characterLimit = bean.t_int_param;
        m_intchat.characterLimit = m_characterLimit;
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
        // With a role id, the group that holds the role (0 friend, 1 stranger) is expanded and the
        // role becomes the chat target, so later UpdateChat events for it fill the pane.
        if (!String.IsNullOrEmpty(roleId))
        {
            FriendChatData data = FriendsService.GetInstance().FindRoleId(roleId);
            if (data != null)
            {
                if (data.m_type == 0)
                {
                    m_isFriendOpen = true;
                }
                else if (data.m_type == 1)
                {
                    m_isStranger = true;
                }
                m_friendRoleId = roleId;
            }
            m_curSelect = -1;
            InitFriendList(null);
        }
        else
        {
            InitFriendList(null);
            if (!m_isFriendOpen && !m_isStranger)
            {
                SetSelectID(-1);
            }
        }

        // Registered last, after the red-dot badge already has its starting state.
        Global.g_eventDispatcher.AddEventListener(EEventID.FriendPrompt, _OnFriendPrompt, this);
    }

    private void _OnFriendPrompt(IParam obj)
    {

        // Only prompts of type 2 refresh the badge on the add button, which is shown while the
        // pending friend-application list is not empty.
        StaticParam.PromptParam prompt = obj as StaticParam.PromptParam;
        if (prompt != null)
        {
            if (prompt.m_type == 2)
            {
                m_imgredDian.gameObject.SetActive(FriendsService.GetInstance().GetApplyList().Count > 0);
            }
        }
    }

    /// <summary>
    /// 聊天消息更新
    /// </summary>
    /// <param name="obj"></param>
    void UpdateChatMsg(IParam obj)
    {
        // A direct cast: a parameter that is not FriendChatData throws here instead of becoming
        // null.
        FriendChatData msg = (FriendChatData)obj;
        if (msg != null)
        {
            InitFriendList(null);
            // Only a message for the open conversation rebuilds the chat pane; the friend list is
            // rebuilt for every message.
            if (msg.m_friendData.roleId == m_friendRoleId)
            {
                m_friendRoleId = msg.m_friendData.roleId;
                msg.m_isReading = false;
                if (!FriendsService.GetInstance().IsPrompt())
                {
                    StaticParam.sPromptParam.m_type = 1;
                    StaticParam.sPromptParam.m_isPrompt = false;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
                }

                // Rebuilds every cell of the conversation rather than adding the new one, so the
                // pane always matches msg.m_chatList.
                m_contentList.Reset();
                for (int i = 0; i < msg.m_chatList.Count; ++i)
                {
                    _AddItemShow(msg.m_chatList[i]);
                }
                m_contentList.Reposition();
            }

            // Scrolls to the newest cell; this also runs when the message belongs to a different
            // role.
            if (m_contentList.GetCellLength() > 0)
            {
                m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);

            }
        }

    }
    /// <summary>
    /// 初始化 列表数据
    /// </summary>
    private void InitFriendList(IParam obj)
    {
        // When the changed entry is the open conversation, the pane is cleared first, so a removed
        // friend does not leave a stale chat.
        FriendChatData friendChatData = obj as FriendChatData;
        if (friendChatData != null)
        {
            if (friendChatData.m_friendData.roleId == m_friendRoleId)
            {
                SetSelectID(-1);
            }
        }

        m_friendList.Reset();
        // Header text is "online/total"; for example 3 online and 5 offline friends give "3/8".
        var str = string.Format("{0}/{1}", FriendsService.GetInstance().GetOnlineList().Count, FriendsService.GetInstance().GetOnlineList().Count + FriendsService.GetInstance().GetOfflineList().Count);
        m_friendList.AddCell<FriendListItem>(m_btn1, m_friendName, str, m_isFriendOpen, 0, this);
        if (m_isFriendOpen)
        {

            // Rows are added from the end of each service list to the start, online entries before
            // offline ones, and each row carries its group type (0, 1 or 2).
            for (int i = FriendsService.GetInstance().GetOnlineList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOnlineList()[i], 0, this);
            }

            for (int i = FriendsService.GetInstance().GetOfflineList().Count - 1; i >= 0; i--)
            {

                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOfflineList()[i], 0, this);
            }
        }

        str = string.Format("{0}/{1}", FriendsService.GetInstance().GetOnlineStrangerList().Count, FriendsService.GetInstance().GetOnlineStrangerList().Count + FriendsService.GetInstance().GetOfflineStrangerList().Count);
        m_friendList.AddCell<FriendListItem>(m_btn1, m_stranger, str, m_isStranger, 1, this);
        if (m_isStranger)
        {
            for (int i = FriendsService.GetInstance().GetOnlineStrangerList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOnlineStrangerList()[i], 1, this);
            }

            for (int i = FriendsService.GetInstance().GetOfflineStrangerList().Count - 1; i >= 0; i--)
            {

                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOfflineStrangerList()[i], 1, this);
            }
        }

        // The blacklist header shows only the total count, with no online/offline split.
        str = string.Format("{0}", FriendsService.GetInstance().GetOnlineBlackList().Count + FriendsService.GetInstance().GetOfflineBlackList().Count);
        m_friendList.AddCell<FriendListItem>(m_btn1, m_blacklist, str, m_isBlackListOpen, 2, this);
        if (m_isBlackListOpen)
        {
            for (int i = FriendsService.GetInstance().GetOnlineBlackList().Count - 1; i >= 0; i--)
            {
                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOnlineBlackList()[i], 2, this);
            }

            for (int i = FriendsService.GetInstance().GetOfflineBlackList().Count - 1; i >= 0; i--)
            {

                m_friendList.AddCell<FriendItem>(m_Prefab, FriendsService.GetInstance().GetOfflineBlackList()[i], 2, this);
            }
        }
        m_friendList.Reposition();
        m_friendList.Reposition();
    }

    /// <summary>
    /// 打开菜单
    /// </summary>
    /// <param name="roleId">临时GUID</param>
    public void OpenMenu(string roleId, int type, string roleName)
    {
        // Remembers the target for the menu button handlers, which read m_selectedRoleId after the
        // menu closes.
        m_selectedRoleId = roleId;
        m_selectedRoleName = roleName;
        // Type 0 (friend) shows Delete and hides Add Friend; type 1 (stranger) does the reverse;
        // every other type opens the second menu at the mouse position.
        if (type == 0)
        {
            m_imgdropDown.SetActive(true);
            m_btnaddFriend.gameObject.SetActive(false);
            m_btndelete.gameObject.SetActive(true);

        }
        else if (type == 1)
        {
            m_imgdropDown.SetActive(true);
            m_btnaddFriend.gameObject.SetActive(true);
            m_btndelete.gameObject.SetActive(false);

        }
        else
        {
            m_imgotherDropDown.SetActive(true);
            m_imgotherDropDown.GetComponent<RectTransform>().anchoredPosition = ScreenToUIPoint(Input.mousePosition);
        }
    }
    /// <summary>
    /// Links one piece of rich markup to the short token that is shown in the input field in its
    /// place.
    /// </summary>
    private struct ChatData
    {
        public string m_oldStr;
        public string m_newStr;
    };
    void _OnClickEmoji(GameObject arg1, PointerEventData arg2)
    {
        var img = arg1.GetComponent<ZUIImage>();
        // The input gets the short "[spriteName]" token, and the markup from
        // ChatTools.CreateChatImage is kept for sending.
        CreateRichText(string.Format("{0}", ChatTools.CreateChatImage(img.sprite.name)), string.Format("[{0}]", img.sprite.name));
        m_emoji.gameObject.SetActive(false);
    }

    public void CreateRichText(string str, string temp)
    {
        // Inserts nothing when the token would push the text past the limit; with limit 50, 47
        // typed characters and a five-character token, 52 > 50 so the emoji is dropped.
        if (temp.Length + m_intchat.text.Length > m_characterLimit)
        {
            return;
        }
        ChatData data = new ChatData();
        data.m_oldStr = str;
        data.m_newStr = temp;
        m_templist.Add(data);
        m_intchat.text = m_intchat.text + temp;
    }

    void _CloseEmoji(GameObject arg1, PointerEventData arg2)
    {
        m_emoji.SetActive(false);
    }


    //发送聊天文字按钮
    void _OnTextSend()
    {
        if (string.IsNullOrEmpty(m_intchat.text))
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(114019).t_content);
            return;
        }


        if (string.IsNullOrEmpty(m_friendRoleId))
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(121043).t_content);
            return;
        }


        // Each recorded token is replaced by its markup, then filtered words are processed, before
        // the send request goes out with the chat target.
        var content = m_intchat.text;
        for (int i = 0; i < m_templist.Count; i++)
        {
            content = content.Replace(m_templist[i].m_newStr, m_templist[i].m_oldStr);
        }
        content = ChatTools.ConvertToFilterWords(content);
        ChatService.GetInstance().ReqSendData(5, 1, content, null, m_friendRoleId);

        // Clearing the list along with the text keeps old tokens from being replaced in a later
        // message.
        m_intchat.text = string.Empty;
        m_templist.Clear();
    }
    private void _OnOpenAddFriend()
    {
        LuaBrigde.GetInstance().OpenWindow("Friends/AddFriendRootWnd", "wnd_addFriendDT", null);
    }

    //语音录制结束
    private void _OnVoiceUp(GameObject arg1, PointerEventData arg2)
    {
        // Game audio is restored at the start, before the early returns, so it runs on every
        // pointer-up even when no recording is active.
        CAudioManager.GetInstance()._SetVolume(-1f);

        if (!mFlag)
        {
            return;
        }

        mFlag = false;

        // If speaking became unavailable during recording, the flag is cleared and no send or
        // cancel is issued.
        if (!ChatTools.GetIsSpeak())
        {
            return;
        }

        m_anyuyin.gameObject.SetActive(false);

        // Recordings of 1.5 seconds or less are cancelled in the IM SDK instead of sent; the voice
        // channel is resumed on this path as well.
        if (mCostTime <= 1.5f)
        {
            YoumeIMManager.GetInstance().CancleAudioMessage();
            YoumeTalkService.GetInstance().ResumeChannel();
            var des = "语音时间过短，发送语音消息失败";
            var lastStr = ConfigBean.getBean<t_languageBean, int>(116248);
            if (lastStr != null)
            {
                des = lastStr.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(1, des);
            return;
        }
        ChatService.GetInstance().ReqSendData(5, 2, string.Empty, null, m_friendRoleId);
        YoumeTalkService.GetInstance().ResumeChannel();
    }
    //语音录制开始
    private void _OnVoiceDown(GameObject arg1, PointerEventData arg2)
    {
        // Refuses to record when ChatTools says speaking is not available, and shows a tip from
        // language config or the built-in text.
        if (!ChatTools.GetIsSpeak())
        {
            var des = "无法发送语音，请确认是否已连接设备或拥有权限";
            var lastStr = ConfigBean.getBean<t_languageBean, int>(114044);
            if (lastStr != null)
            {
                des = lastStr.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(1, des);

            Debug.Log("无法发送语音，请确认是否已连接设备或拥有权限 chatWnd");
            return;
        }

        // Stops any voice message playing so that it is not recorded and does not overlap the
        // recording.
        if (GetChatVoice() != null)
        {
            GetChatVoice().SotpPlay(false);

        }

        // Mutes game audio while recording; _OnVoiceUp restores it.
        CAudioManager.GetInstance()._SetVolume(0.0f);

        m_texyuyin.text = string.Format("{0}s〃", 0);
        m_anyuyin.gameObject.SetActive(true);
        mCostTime = 0;
        mFlag = true;
        mDisplayTime = 0;
        // The live voice channel is paused before recording starts and resumed when the recording
        // is sent or cancelled.
        YoumeTalkService.GetInstance().PauseChannel();
        YoumeIMManager.GetInstance().SendAudioMessage(5, 2, string.Empty, m_friendRoleId);
    }

    /// <summary>
    /// 表情
    /// </summary>
    private void _OnBiaoQing()
    {
        m_emoji.SetActive(true);
    }

    /// <summary>
    /// Type 0 changes the friends group, 1 the strangers group and every other value the blacklist;
    /// the list is rebuilt at once so rows appear or disappear.
    /// </summary>
    public void SetOpenState(bool isOpen, int tpye)
    {
        if (tpye == 0)
        {
            m_isFriendOpen = isOpen;
        }
        else if (tpye == 1)
        {
            m_isStranger = isOpen;
        }
        else
        {
            m_isBlackListOpen = isOpen;
        }

        InitFriendList(null);
    }

    public bool GetFriendOpenState()
    {
        return m_isFriendOpen;
    }

    public bool GetStrangerState()
    {
        return m_isStranger;
    }

    private void RefreshStrangerList()
    {
        RefreshStranger();
    }

    private void RefreshFriendList()
    {
        RefreshFriend();
        RefreshStranger();
    }

    /// <summary>
    /// Sets the selection and redraws the chat pane. With id -1 the pane stays empty under the
    /// unselected title; data is needed whenever id is not -1, because the title reads its role
    /// name.
    /// </summary>
    public void SetSelectID(int id,FriendChatData data = null)
    {
        m_curSelect = id;
        m_contentList.Reset();

        if (m_curSelect != -1)
        {
            m_contenName.text = string.Format(ConfigBean.getBean<t_languageBean, int>(121010).t_content, data.m_friendData.roleName);
        }
        else
        {
            m_contenName.text = ConfigBean.getBean<t_languageBean, int>(121022).t_content;
        }

        // Opening a conversation marks it read and, when the service reports no pending prompt,
        // sends a prompt event that clears the unread indicator.
        if (data != null)
        {
            data.m_isReading = false;
            if (!FriendsService.GetInstance().IsPrompt())
            {
                StaticParam.sPromptParam.m_type = 1;
                StaticParam.sPromptParam.m_isPrompt = false;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
            }

            // The chosen role becomes the send target and its saved messages are added in order,
            // then the view scrolls to the last one.
            m_friendRoleId = data.m_friendData.roleId;
            for (int i = 0; i < data.m_chatList.Count; ++i)
            {
                _AddItemShow(data.m_chatList[i]);
            }
            m_contentList.Reposition();
            if (m_contentList.GetCellLength() > 0)
            {
                m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
            }

        }
    }

    void _AddItemShow(CChatParam msg)
    {
        // Message type 1 adds a text cell and type 2 a voice cell, each built from the local
        // player's template or the other party's, chosen by sender id.
        if (msg.m_chatData.msgType == 1)
        {
            if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
            {
                m_contentList.AddCell<FriendChatText>(m_Mywordchat, msg, this);
            }
            else
            {
                m_contentList.AddCell<FriendChatText>(m_wordchat, msg, this);
            }
            // The hidden rich text widget is used only to measure: the message is parsed into it
            // and its height sizes the new cell.
            m_txt.parseRichDefaultString(msg.m_chatData.strContent);
            // Cell height is the measured text height plus m_bubbleOffset; text 60 units tall
            // gives a 150-unit cell. -1 is passed for the width argument.
            m_contentList.SetCellSize(m_contentList.GetCellLength() - 1, -1, m_txtRect.sizeDelta.y + m_bubbleOffset);
        }
        else if (msg.m_chatData.msgType == 2)
        {
            if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
            {
                m_contentList.AddCell<FriendChatVoice>(m_Myvoicechat, msg, this);
            }
            else
            {
                m_contentList.AddCell<FriendChatVoice>(m_voicechat, msg, this);
            }
        }
    }

    public void OnClike(string data)
    {
        // Link data is '+'-separated with the type first: "1+map+x+y+z" moves to a position and
        // "2+type+id+instance" opens an item view.
        var str = data.Split('+');
        var a = int.Parse(str[0]);
        if (a == 1)
        {
            var pos = new Vector3(float.Parse(str[2]), float.Parse(str[3]), float.Parse(str[4]));
            int mapid = int.Parse(str[1]);
            // On the current map a single move event goes straight to the position.
            if (mapid == CMap.GetInstance().GetMapID())
            {
                CAIMoveParam rms = CClassCacheManager.New<CAIMoveParam>(null);
                rms.evtId = EEventID.InputMoveEvent;
                rms.moveType = 1;
                rms.targetPos = pos;
                rms.showTranfor = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, rms);
            }
            else
            {

                // On another map a Lua function returns the waypoints between the maps; the target
                // position is added to them as the last point of the cross-map route.
                var result = LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", new object[] { CMap.GetInstance().GetMapID(), mapid, pos });

                LuaInterface.LuaTable arr = result as LuaInterface.LuaTable;
                // When the returned table is empty, no move is sent; the table is disposed either
                // way.
                if (arr.Length > 0)
                {
                    object[] o = arr.ToArray();

                    List<Vector3> temp = new List<Vector3>();
                    for (int i = 0; i < o.Length; ++i)
                    {
                        temp.Add((Vector3)o[i]);
                    }
                    temp.Add(pos);
                    CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
                    param.list = temp;
                    param.mapId = mapid;
                    param.pos = pos;
                    param.evtId = EEventID.InputCrossMapMoveEvent;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputCrossMapMoveEvent, param);
                }
                arr.Dispose();

            }
        }
        else if (a == 2)
        {
            // Reuses a shared static parameter object, so its values are overwritten on every
            // click.
            StaticParam.sChatPropsParam.m_type = double.Parse(str[1]);
            StaticParam.sChatPropsParam.m_id = double.Parse(str[2]);
            StaticParam.sChatPropsParam.m_instance = str[3];
            Global.g_eventDispatcher.DispatchEvent(EEventID.OpenProps, StaticParam.sChatPropsParam);
        }
        else
        {
            Debuger.Wrn("不支持类型");
        }
    }

    public int GetSelectID()
    {
        return m_curSelect;
    }

    public string GetSelectRoleId()
    {
        return m_friendRoleId;
    }

    public void SetChatVoice(FriendChatVoice chatVoice)
    {
        m_lastChatVoice = chatVoice;
    }

    public FriendChatVoice GetChatVoice()
    {
        return m_lastChatVoice;
    }

    public void SetIsVoice(bool isPlayVoice)
    {
        m_isPlayVoice = isPlayVoice;
    }

    public bool GetIsVoice()
    {
        return m_isPlayVoice;
    }

    /// <summary>
    /// Returns an empty string for an unknown bubble id, so callers get no sprite name instead of
    /// an exception.
    /// </summary>
    public string GetBubbleIcon(int id)
    {
        if (m_BubbleIcon.ContainsKey(id))
        {
            return m_BubbleIcon[id];
        }

        return String.Empty;
    }

    public string GetBubbleAtlasName()
    {
        return m_chatBubbleAtlasName;
    }

    /// <summary>
    /// Same lookup as GetBubbleIcon, for job avatars loaded from the job config in Init.
    /// </summary>
    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }

        return string.Empty;
    }

    private void RefreshFriend()
    {
        // Refreshes cells by index in place without rebuilding the list; the index positions
        // assume the order in which InitFriendList added the rows.
        if (m_isFriendOpen)
        {
            for (int i = 0; i < FriendsService.GetInstance().GetOnlineList().Count; ++i)
            {
                m_friendList.RefreshView(i);
            }

            for (int i = 0; i < FriendsService.GetInstance().GetOfflineList().Count; ++i)
            {

                m_friendList.RefreshView(i + FriendsService.GetInstance().GetOnlineList().Count);
            }
        }
    }

    private void RefreshStranger()
    {
        if (m_isStranger)
        {
            // Stranger indices start after the friend rows, at the number of online and offline
            // friends plus one.
            int offset = FriendsService.GetInstance().GetOnlineList().Count + FriendsService.GetInstance().GetOfflineList().Count + 1;
            for (int i = 0; i < FriendsService.GetInstance().GetOnlineStrangerList().Count; ++i)
            {
                m_friendList.RefreshView(i + offset);
            }

            for (int i = 0; i < FriendsService.GetInstance().GetOfflineStrangerList().Count; ++i)
            {

                m_friendList.RefreshView(i + offset + FriendsService.GetInstance().GetOnlineStrangerList().Count);
            }
        }
    }

    public string GetAtlasName()
    {
        return m_atlasName;
    }
    #region 右键菜单视图转换
    /// <summary>
    /// Maps a screen pixel to anchored UI coordinates measured from the screen centre, mixing the
    /// width and height factors by the scaler's matchWidthOrHeight.
    /// </summary>
    public Vector2 ScreenToUIPoint(Vector2 pos)
    {
        // Example on a 1920x1080 screen: both factors are 1280/1920 = 720/1080 ≈ 0.667, so a mouse
        // x of 1920 becomes (1920 - 960) * 0.667 = 640.
        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        return pos;
    }

    private void calculateScaleFactor()
    {
        //用设计分辨率除以屏幕分辨率
        mScaleFactorW = 1280f / Screen.width;
        mScaleFactorH = 720f / Screen.height;
    }
    #endregion

    void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam param = obj as StaticParam.CloseWndParam;
        // Every window gets the close event, so only the one whose id equals the id given in Init
        // tears down.
        if (m_id != param.m_id)
        {
            return;
        }

        // Removes every listener registered in Init, then stops any voice message still playing.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        if (m_lastChatVoice != null)
        {
            m_lastChatVoice.SotpPlay(false);
        }
    }

}
