/*
 * Runs a chat window: channel tabs, a scrolling message list, a text input with emoji tokens,
 * position links, a paid laba broadcast, hold-to-record voice messages and a right-click-style
 * player menu. Awake finds every child widget and wires the handlers, and Init must follow before
 * use, because it loads config tables, sets the CanvasScaler and subscribes to incoming messages.
 * Switching tabs rebuilds the list from ChatService, and incoming messages are appended when they
 * match the current tab. Outgoing text, voice and position messages all pass the same channel and
 * level checks, and the All tab always sends on World. Clear undoes the subscription from Init and
 * stops any playing voice cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Tower;
using Data.Beans;
using UnityEngine.EventSystems;
using Debugger = Tower.Debugger;
using DG.Tweening;

/// <summary>
/// The window keeps per-session state in its fields: the current tab type, the emoji token list
/// built while typing, and the role id chosen in the menu. Cells created in the list receive this
/// window so they can call back into it.
/// </summary>
public class ChatWnd : MonoBehaviour
{
    private RectTransform m_imgcaidan;              // 菜单
    private ZUIButton m_btnzudui;                    // 菜单：组队按钮
    private GameObject m_imgcaidandi;                  // 菜单
    private GameObject m_Myvoicechat;                   // 自身语音聊天
    private GameObject m_texsystembiao;                   // 文本聊天单元格
    private GameObject m_wordchat;                   // 文本聊天
    private GameObject m_voicechat;                 // 语音聊天
    private GameObject m_Mywordchat;               // 自身文本聊天
    private ZUIButton m_btnZuobiao;                      // 坐标发送按钮
    private ZUIButton m_btnBiaoqing;                     // 表情按钮
    private ZUIInputField m_intchat;                   // 聊天输入框
    private ZUIButton m_btnSent;                    // 发送按钮
    private ZUITable m_table;
    private ZUIRichText m_txt;                // 富文本
    private ZUIRichText m_xitongtxt;                // 富文本
    private RectTransform m_txtRect;                // 富文本
    private RectTransform m_xitongtxtRect;                // 富文本
    private ZUIList m_contentList;                  // 文本内容列表
    private ZUIButton m_btnsiliao;                      // 菜单：私聊
    private ZUIButton m_btnfriend;                      // 菜单：组好友
    private ZUIButton m_btnheimingdan;                  // 菜单：加入黑名单
    private ZUIButton m_btnxinxi;                    // 菜单：查看信息
    private GameObject m_texsystembiaoqian;                // 系统提示
    private ZUIButton m_btnclose;
    private GameObject m_btnyuyin;                   // 语音按钮
    private GameObject m_emoji;                     // 表情窗口
    private GameObject m_tips;                // 喇叭购买提示
    private ZUIText m_txtTips;
    private ZUIButton m_btnYes;
    private ZUIButton m_btnNo;
    private GameObject m_imgClose;             // 关闭 表情窗口按钮
    /// <summary>
    /// Window id given to Init and passed back to LuaBrigde.CloseWindw when the close button is
    /// pressed.
    /// </summary>
    private int m_id;
    /// <summary>
    /// Channel display names loaded in Init, indexed by position. Missing language entries are
    /// skipped, so later names shift down one index.
    /// </summary>
    List<string> m_channel = new List<string>(6);
    Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);            // 职业头像
    /// <summary>
    /// Each entry pairs the text shown in the input field, such as "[name]", with the markup it
    /// stands for. TextSend swaps them back before sending and clears the list only on a normal
    /// text send.
    /// </summary>
    List<ChatData> m_templist = new List<ChatData>();           // 文本 输入临时储存
    /// <summary>
    /// Maps a tab index from m_table to its channel type. Indices not in this map leave the current
    /// type unchanged.
    /// </summary>
    Dictionary<int, EChannelType> m_channelTypeMap = new Dictionary<int, Tower.EChannelType>();
    Dictionary<string, string> m_chatRecord = new Dictionary<string, string>();
    /// <summary>
    /// Drives every send and receive decision. It starts at the enum default until a tab change
    /// sets it.
    /// </summary>
    private EChannelType m_currentType;
    string m_promptContent = string.Empty;              // 禁言提示
    /// <summary>
    /// Set by OpenMenu and read by every menu button handler, so a button acts on whichever role
    /// opened the menu last.
    /// </summary>
    string m_selectedRoleId = string.Empty;             // 选中ID 菜单用到的
    // 【录音】-----------  -----------  -----------  -----------  -----------  -----------  -----------  -----------
    bool mHasMicroPhonePermission;          // 是否有权限
    string mDeviceName;
    public int mLengthSec = 10;             // 最大录音时间 s
    public int mFrequency = 8000;          // 频率
    bool mHasMicroPhone;
    /// <summary>
    /// Seconds since the voice button was pressed, advanced in Update only while mFlag is set.
    /// </summary>
    float mCostTime;
    /// <summary>
    /// True between a successful _OnVoiceDown and the next _OnVoiceUp. It guards _OnVoiceUp against
    /// running its send logic twice.
    /// </summary>
    private bool mFlag = false;
    /// <summary>
    /// Last whole second written to the timer text, so the label changes once per second and not
    /// every frame.
    /// </summary>
    private int mDisplayTime;
    private string m_atlasName = string.Empty;                 // 职业头像图集名字
    private string m_chatBubbleAtlasName = string.Empty;         // 聊天气泡
    private Dictionary<int, string> m_BubbleIcon = new Dictionary<int, string>();              // 聊天气泡
    public bool mLoop = false;              // 循环
    AudioClip mAudioClip;
    /// <summary>
    /// Ratio of the 1280 reference width to the screen width, and the 720 reference height to the
    /// screen height below. calculateScaleFactor fills both in Awake.
    /// </summary>
    float mScaleFactorW = -1f;             // 缩放因子宽
    float mScaleFactorH = -1f;             // 缩放因子高
    public CanvasScaler canvasScaler;
    // 聊天气泡偏移量
    float m_bubbleOffset = 80f;
    /// <summary>
    /// Default input limit. Init replaces it with the value from global config 10105 and applies it
    /// to both input fields.
    /// </summary>
    int m_characterLimit = 50;
    /// <summary>
    /// Minimum role level for World and All text, voice and position sends. Init replaces it from
    /// config and uses 0 when the entry is missing.
    /// </summary>
    int m_limitLevel = 20;

    ZUIButton m_btnlaba;
    GameObject m_labaSentWindow;                        // 喇叭窗口
    ZUIButton m_btnLabaYes;
    ZUIButton m_btnLabaNo;
    ZUIInputField m_intchatLaba;
    ZUIText m_txetishi;                          // 喇叭聊天窗口文本提示

    // 动画播放
    string[] aniArr = new string[5] { "UI_Chat_donghua1", "UI_Chat_donghua2", "UI_Chat_donghua3", "UI_Chat_donghua4", "UI_Chat_donghua5" };
    private string mAtlas = "ui_expression";
    private GameObject m_imgzhezhao;
    private ZUIFrameAnimation m_anyuyin;
    private ZUIText m_texyuyin;             // 语音文本提示

    private ChatVoice m_lastChatVoice;      // 正在播放的语音对象
    private bool m_isPlayVoice = false ;     // 是否播放的语音 （Pc 无法播放，而且自动发送消息 因此有此属性）
    /// <summary>
    /// Format for the placeholder that echoes the last sent text. Init overwrites it with language
    /// entry 114030, so that entry must contain a {0} slot.
    /// </summary>
    private string m_color = "<color=#FF2929FF>{0}</color>";            // 富文本颜色
    private ZUIButton m_btnrubang;                       // 菜单： 请求加入公会
    /// <summary>
    /// Initial microphone and widget setup runs here, so Init can rely on every widget field being
    /// assigned.
    /// </summary>
    private bool m_talkMuteState;                   
    #region unity
    void Awake()
    {
        // 先申请权限
        IOSExtend.applySpeakAuth();

        // Every lookup below uses a fixed hierarchy path. If a child is renamed, the matching
        // FindChild returns null and the chained call throws, which stops Awake.
        m_btnclose = transform.FindChild("WindowContent/btnclose").GetComponent<ZUIButton>();
        m_imgcaidan = transform.FindChild("imgcaidandi/imgcaidan").GetComponent<RectTransform>();
        m_imgcaidandi = transform.FindChild("imgcaidandi").gameObject;
        m_Myvoicechat = transform.FindChild("WindowContent/Myvoicechat").gameObject;
        m_texsystembiaoqian = transform.FindChild("WindowContent/texsystembiaoqian").gameObject;
        m_wordchat = transform.FindChild("WindowContent/wordchat").gameObject;
        m_voicechat = transform.FindChild("WindowContent/voicechat").gameObject;
        m_Mywordchat = transform.FindChild("WindowContent/Mywordchat").gameObject;
        m_btnZuobiao = transform.FindChild("WindowContent/btnZuobiao").GetComponent<ZUIButton>();
        m_btnBiaoqing = transform.FindChild("WindowContent/btnbiaoqing").GetComponent<ZUIButton>();
        m_intchat = transform.FindChild("WindowContent/intchat").GetComponent<ZUIInputField>();
        m_btnSent = transform.FindChild("WindowContent/btnSent").GetComponent<ZUIButton>();
        m_table = transform.FindChild("WindowContent/table").GetComponent<ZUITable>();
        m_txt = transform.FindChild("WindowContent/txt").GetComponent<ZUIRichText>();
        m_txtRect = m_txt.GetComponent<RectTransform>();
        m_xitongtxt = transform.FindChild("WindowContent/txtsystemcontent").GetComponent<ZUIRichText>();
        m_xitongtxtRect = m_xitongtxt.GetComponent<RectTransform>();
        m_contentList = transform.FindChild("WindowContent/contentList").GetComponent<ZUIList>();
        m_btnsiliao = transform.FindChild("imgcaidandi/imgcaidan/btnsiliao").GetComponent<ZUIButton>();
        m_btnfriend = transform.FindChild("imgcaidandi/imgcaidan/btnfriend").GetComponent<ZUIButton>();
        m_btnheimingdan = transform.FindChild("imgcaidandi/imgcaidan/btnheimingdan").GetComponent<ZUIButton>();
        m_btnxinxi = transform.FindChild("imgcaidandi/imgcaidan/btnxinxi").GetComponent<ZUIButton>();
        m_btnzudui = transform.FindChild("imgcaidandi/imgcaidan/btnzudui").GetComponent<ZUIButton>();
        m_btnrubang = transform.FindChild("imgcaidandi/imgcaidan/btnrubang").GetComponent<ZUIButton>();
        m_btnyuyin = transform.FindChild("WindowContent/btnyuyin").gameObject;
        m_emoji = transform.FindChild("imgbiaoqing").gameObject;
        // The child name in this path and in the four laba lookups below ends with a space, so the
        // lookup only matches a child named that way.
        m_labaSentWindow = transform.FindChild("labaSentWindow ").gameObject;
        m_tips = transform.FindChild("labaWindow").gameObject;
        m_txtTips = transform.FindChild("labaWindow/imgBg/listTips/Content/Prefab/txtTips").GetComponent<ZUIText>();
        m_btnYes = transform.FindChild("labaWindow/btnYes").GetComponent<ZUIButton>();
        m_btnNo = transform.FindChild("labaWindow/btnNo").GetComponent<ZUIButton>();
        m_btnlaba = transform.FindChild("WindowContent/btnlaba").GetComponent<ZUIButton>();
        // The scale factors use the screen size at Awake time, so ScreenToUIPoint reflects the
        // resolution when the window was created.
        calculateScaleFactor();

        // m_txt stays hidden. It is only a measuring surface: _AddItemShow parses each message
        // into it and reads its height to size the cell.
        m_txt.gameObject.SetActive(false);
        
        m_txetishi = transform.FindChild("labaSentWindow /txetishi").GetComponent<ZUIText>();
        m_btnLabaYes = transform.FindChild("labaSentWindow /btnYes").GetComponent<ZUIButton>();
        m_btnLabaNo = transform.FindChild("labaSentWindow /btnNo").GetComponent<ZUIButton>();
        m_intchatLaba = transform.FindChild("labaSentWindow /intchat").GetComponent<ZUIInputField>();
        m_imgzhezhao = transform.FindChild("WindowContent/imgzhezhao").gameObject;
        m_imgClose = transform.FindChild("imgbiaoqing/btnClose").gameObject;

        m_anyuyin = transform.FindChild("WindowContent/anyuyin").GetComponent<ZUIFrameAnimation>();
        m_texyuyin = transform.FindChild("WindowContent/anyuyin/texyuyin").GetComponent<ZUIText>();

        GameObject imgMask = transform.FindChild("imgbiaoqing/imgBg/imgMask").gameObject;
        // Emoji cells are looked up as cellBiaoqing1 up to cellBiaoqingN, where N is the mask's
        // child count, so every child must follow that naming. _OnClickEmoji reads a ZUIImage
        // sprite from each one.
        for(int i = 0 ;i< imgMask.transform.childCount;i++)
        {
            GameObject goTemp = imgMask.transform.FindChild("cellBiaoqing" + (i+1)).gameObject;
            UIExtension.OverWriteEventListener(goTemp.gameObject, ZUIEventType.Click, _OnClickEmoji);
        }
        
        // 富文本图片
        m_txt.SetSetImageDelegate(_OnRichText);
        m_txt.SetClick(OnClike);
        m_btnBiaoqing.onClick.AddListener(_OnBiaoQing);
        m_btnZuobiao.onClick.AddListener(_OnPosSend);
        m_btnSent.onClick.AddListener(_OnTextSend);// 发送
        m_btnclose.onClick.AddListener(_CloseWnd);
        m_btnsiliao.onClick.AddListener(_OnOpenPrivateChat);
        m_btnfriend.onClick.AddListener(_OnAddFriend);
        m_btnheimingdan.onClick.AddListener(_OnBlacklist);
        m_btnxinxi.onClick.AddListener(_OnInfo);
        m_btnzudui.onClick.AddListener(_OnTeam);
        m_btnrubang.onClick.AddListener(_OnYaoqingJoinGuild);
        m_btnlaba.onClick.AddListener(_OnLaba);
        m_btnLabaYes.onClick.AddListener(_OnLabaYes);
        m_btnLabaNo.onClick.AddListener(_OnLabaNo);

        // Voice recording uses separate press and release listeners. Update can also end a
        // recording by calling the release handler itself.
        UIExtension.OverWriteEventListener(m_btnyuyin, ZUIEventType.Down, _OnVoiceDown);
        UIExtension.OverWriteEventListener(m_btnyuyin, ZUIEventType.Up, _OnVoiceUp);
        m_anyuyin.Initialize(aniArr, mAtlas, _OnSetImage, 3.33f, true, false,true);
        UIExtension.OverWriteEventListener(m_imgcaidandi, ZUIEventType.Click, _CloseMenu);
        UIExtension.OverWriteEventListener(m_imgClose, ZUIEventType.Click, _CloseEmoji);

        // A tab change is the only path that sets m_currentType and fills the list, so the list
        // stays empty until the table reports an index.
        m_table.AddChangeIndexCallback(_OnTypeChange);
        m_btnYes.onClick.AddListener(_OnYes);
        m_btnNo.onClick.AddListener(_OnNo);

        // 频道
        m_channelTypeMap.Add(0, EChannelType.All);
        m_channelTypeMap.Add(1, EChannelType.World);
        m_channelTypeMap.Add(2, EChannelType.Team);
        m_channelTypeMap.Add(3, EChannelType.Party);
        m_channelTypeMap.Add(4, EChannelType.System);


        // 录音初始化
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

    /// <summary>
    /// Sends a guild join invitation to the role chosen in the menu, then hides the menu.
    /// </summary>
    void _OnYaoqingJoinGuild()
    {
        LuaBrigde.GetInstance().YaoqingJoinGuild(m_selectedRoleId);
        m_imgcaidandi.SetActive(false);
    }

    /// <summary>
    /// Frame loader for the recording animation. The atlas name and sprite name arrive in the
    /// opposite order to SetImageSprite's parameters, so arg3 and arg2 are swapped on the way
    /// through.
    /// </summary>
    void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
    }

    /// <summary>
    /// Cancelling the laba window also clears its input, so the next opening starts empty.
    /// </summary>
    void _OnLabaNo()
    {
        m_labaSentWindow.SetActive(false);
        m_intchatLaba.text = string.Empty;
    }

    /// <summary>
    /// Sends the laba input through TextSend in mode 2, which checks the item and sends on the
    /// Trumpet channel.
    /// </summary>
    void _OnLabaYes()
    {
        TextSend(2);
    }

    void _OnLaba()
    {
        m_labaSentWindow.SetActive(true);
    }

    void _OnNo()
    {
        m_tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// Buys one of the item whose id comes from global config 10126. TextSend reads the same id
    /// when it checks whether a laba send is allowed.
    /// </summary>
    void _OnYes()
    {
        int itemId = ConfigBean.getBean<t_globalBean>(10126).t_int_param;
        LuaBrigde.GetInstance().ReqBuyItem(itemId, 1);
        m_tips.gameObject.SetActive(false);
    }

    #endregion

    /// <summary>
    /// While recording, shows the elapsed whole seconds and stops at mLengthSec. With the default
    /// 10, a frame at 10.02 s raises the integer from 9 to 10, updates the label and, since 10.02
    /// &gt; 10, calls _OnVoiceUp to finish the recording.
    /// </summary>
    void Update()
    {
        if (mFlag == true)
        {
            mCostTime += Time.deltaTime;
            // The limit is checked only when the whole-second value rises. A frame landing exactly
            // on 10.0 therefore waits until 11 s before stopping.
            if ((int) mCostTime > mDisplayTime)
            {
                mDisplayTime = (int)mCostTime;
                m_texyuyin.text = string.Format("{0}s〃", (int)mCostTime);
                if (mCostTime > mLengthSec)
                {
                    _OnVoiceUp(null, null);
                }
            }
        }
    }

    /// <summary>
    /// 创建富文本
    /// </summary>
    /// <param name="str"> 比如 {url = 01}</param>
    /// <param name="temp"> {表情1}</param>
    public void CreateRichText(string str, string temp)
    {
        // 大于X字 不允许发送
        if (temp.Length + m_intchat.text.Length > m_characterLimit)
            return;

        // 记录替换数据
        ChatData temData = new ChatData();
        temData.m_oldStr = str;
        temData.m_newStr = temp;
        m_templist.Add(temData);
        // Only the short token goes into the input field. The full markup is restored from
        // m_templist at send time.
        m_intchat.text = string.Format("{0}{1}", m_intchat.text, temp);
    }

    // 表情点击
    void _OnClickEmoji(GameObject arg1, PointerEventData arg2)
    {
        // The emoji's sprite name drives both the markup from ChatTools.CreateChatImage and the
        // "[name]" token shown in the field, so each cell needs a sprite set.
        ZUIImage zuiImage = arg1.GetComponent<ZUIImage>();
        CreateRichText(string.Format("{0}", ChatTools.CreateChatImage(zuiImage.sprite.name)), string.Format("[{0}]", zuiImage.sprite.name));  // 表情针对文本处理
        m_emoji.gameObject.SetActive(false);
    }

    void _CloseEmoji(GameObject arg1, PointerEventData arg2)
    {
        m_emoji.SetActive(false);
    }

    // 抬起录音
    void _OnVoiceUp(GameObject arg1, PointerEventData arg2)
    {
        // Runs before the mFlag check so that any release, even without an active recording, calls
        // _SetVolume(-1), undoing the _SetVolume(0) from _OnVoiceDown.
        CAudioManager.GetInstance()._SetVolume(-1);
        if (!mFlag)
            return;

        mFlag = false;

        // Returning here, after mFlag is cleared, stops the timer but leaves the animation visible
        // and the talk channel paused.
        if (!ChatTools.GetIsSpeak())
            return;

        // 喇叭判断
        if (m_currentType == EChannelType.Trumpet)
        {
            LuaBrigde.GetInstance().ShowTip(1,ConfigBean.getBean<t_languageBean>(114020).t_content);
            return;
        }else if (m_currentType == EChannelType.System)
        {
            LuaBrigde.GetInstance().ShowTip(1, m_promptContent);
            return;
        }

        
        // Below the level limit the release does nothing further. _OnVoiceDown normally blocks
        // this case before recording starts.
        if(CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < m_limitLevel )
            return;

        m_anyuyin.gameObject.SetActive(false);
        
        // Recordings of 1.5 s or less are cancelled in the IM SDK instead of sent, and the talk
        // channel paused in _OnVoiceDown is resumed. The earlier returns after mFlag is cleared
        // skip ResumeChannel.
        if (mCostTime <= 1.5f)
        {
            YoumeIMManager.GetInstance().CancleAudioMessage();
            YoumeTalkService.GetInstance().ResumeChannel();
            string str = "语音时间过短，发送语音消息失败";
            t_languageBean temp = ConfigBean.getBean<t_languageBean>(116248);
            if (temp != null)
                str = temp.t_content;
            LuaBrigde.GetInstance().ShowTip(1, str);
            return;
        }


        // All maps to World, but the channel check below uses the raw m_currentType. For All it
        // falls through to true.
        EChannelType type = m_currentType == EChannelType.All ? EChannelType.World : m_currentType;
        // 频道判断
        if (!IsChannelChat(m_currentType))
        {
            YoumeIMManager.GetInstance().CancleAudioMessage();
            YoumeTalkService.GetInstance().ResumeChannel();
            LuaBrigde.GetInstance().ShowTip(1,m_promptContent);
            return;
        }

        // Voice in private chat goes only through the IM SDK message started on press. Other
        // channels also post an empty voice entry through ChatService on the target channel.
        if (m_currentType != EChannelType.PrivateChat)
        {
            // 世界
            ChatService.GetInstance().ReqSendData((int)type, 2, string.Empty, null, "-1", string.Empty);
        }

        YoumeTalkService.GetInstance().ResumeChannel();
    }

    // 按下
    void _OnVoiceDown(GameObject arg1, PointerEventData arg2)
    {
        // 喇叭判断
        if (m_currentType == EChannelType.Trumpet || m_currentType == EChannelType.System)
        {
            return;
        }

        if (CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < m_limitLevel)
        {

            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean>(121100).t_content);
            return;
        }

        // 音频设备可用
        if (!ChatTools.GetIsSpeak())
        {
            string str = "无法发送语音，请确认是否已连接设备或拥有权限";
            t_languageBean temp = ConfigBean.getBean<t_languageBean>(114044);
            if (temp != null)
                str = temp.t_content;
            LuaBrigde.GetInstance().ShowTip(1, str);
            Debug.Log("无法发送语音，请确认是否已连接设备或拥有权限 chatWnd");
            return;
        }

        // Stops whichever voice cell is playing so its audio does not overlap the recording.
        if (GetChatVoice() != null)
        {
            GetChatVoice().SotpPlay(false);
        }


        // Mutes game audio through CAudioManager for the length of the recording. _OnVoiceUp
        // restores it with -1.
        CAudioManager.GetInstance()._SetVolume(0);
        m_texyuyin.text = string.Format ("{0}s〃", 0);
        m_anyuyin.gameObject.SetActive(true);
        // Resetting the timer and mDisplayTime before setting mFlag makes Update count from zero
        // with the label at 0s.
        mCostTime = 0f;
        mFlag = true;
        mDisplayTime = 0;

        EChannelType type = m_currentType == EChannelType.All ? EChannelType.World : m_currentType;
        // The talk channel is paused for the recording. Each outcome in _OnVoiceUp that gets past
        // the level check resumes it.
        YoumeTalkService.GetInstance().PauseChannel();
        YoumeIMManager.GetInstance().SendAudioMessage((int)type, 2, string.Empty, string.Empty);
    }

    #region 消息接收
    /// <summary>
    /// 消息接收
    /// </summary>
    /// <param name="obj"></param>
    void _OnChatMsgReceive(IParam obj)
    {
        // Messages are shown only when the All tab is open or when their channel number equals the
        // current type's enum value. Others are left for ChatService to return when their tab is
        // opened.
        CChatParam param = obj as CChatParam;

        if(m_currentType== EChannelType.All || (int)m_currentType == param.m_chatData.channel)
        {
            _AddItemShow(param);
            // The list must reposition after a cell is added and before it scrolls, so it jumps to
            // the newly added last cell.
            m_contentList.Reposition();
            if (m_contentList.GetCellLength() > 0)
            {
                m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
            }
        }

    }
    /// <summary>
    /// 菜单: 打开菜单
    /// </summary>
    public void OpenMenu(string roleId)
    {
        // Remembers the target role for the menu buttons, then places the menu at the mouse. Its y
        // is clamped to ±150 UI units, so a click at UI y 240 puts the menu at 150.
        m_selectedRoleId = roleId;
        m_imgcaidandi.SetActive(true);
        // Input.mousePosition is used even for touch input, which makes the menu follow the last
        // pointer position.
        Vector3 tempPos = (Vector3)ScreenToUIPoint(Input.mousePosition);
        if (tempPos.y >= 150)
        {
            tempPos.y = 150;
        }
        else if (tempPos.y <= -150)
        {
            tempPos.y = -150;
        }

        m_imgcaidan.anchoredPosition = tempPos;
    }
    void _CloseMenu(GameObject arg1, PointerEventData arg2)
    {
        m_imgcaidandi.SetActive(false);
    }
    /// <summary>
    /// 菜单：组队
    /// </summary>
    void _OnTeam()
    {
        // Hides the menu and asks ChatService for a team invite to the chosen role.
        m_imgcaidandi.SetActive(false);
        ChatService.GetInstance().ReqInviteTeam(m_selectedRoleId);
    }
    /// <summary>
    /// 菜单：查看信息
    /// </summary>
    void _OnInfo()
    {
        m_imgcaidandi.SetActive(false);
        // The 0 second argument is passed straight to the Lua bridge's player lookup.
        LuaBrigde.GetInstance().LookOtherPlayer(m_selectedRoleId, 0);
    }
    /// <summary>
    /// 菜单：加入黑名单
    /// </summary>
    void _OnBlacklist()
    {
        // The true flag is forwarded to FriendsService with the chosen role id.
        FriendsService.GetInstance().ReqAddBlacklist(m_selectedRoleId, true);
        m_imgcaidandi.SetActive(false);
    }
    /// <summary>
    /// 菜单：组好友
    /// </summary>
    void _OnAddFriend()
    {
        FriendsService.GetInstance().ReqApplyAddFriend(m_selectedRoleId);
        m_imgcaidandi.SetActive(false);
    }
    /// <summary>
    /// 菜单：私聊
    /// </summary>
    void _OnOpenPrivateChat()
    {
        // Private chat starts by adding the chosen role as a stranger through FriendsService, with
        // the flag set to true.
        FriendsService.GetInstance().ReqAddStranger(m_selectedRoleId, true);
        m_imgcaidandi.SetActive(false);
    }
    void _CloseWnd()
    {
        // Closes through the Lua bridge using the id from Init. The remaining arguments are passed
        // through unchanged.
        LuaBrigde.GetInstance().CloseWindw(m_id, false, true, 100);
    }

    /// <summary>
    /// 清除内容
    /// </summary>
    public void Clear()
    {
        // Removes every dispatcher listener owned by this object, including the ChatMsgReceive
        // subscription from Init.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);

        if (m_lastChatVoice != null)
        {
            m_lastChatVoice.SotpPlay(false);
        }
    }
    #endregion

    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="id"></param>
    public void Init(int id, CanvasScaler _canvasScaler)
    {
        // Must run after Awake and before the window opens: it sets the scaler used by
        // ScreenToUIPoint and fills the lookup maps that the cells query through the getters at
        // the end of the class.
        m_id = id;
        canvasScaler = _canvasScaler;

        // 加载职业
        List<Data.Beans.t_jobBean> tempList = ConfigBean.getAllBean<t_jobBean>();
        if (tempList != null)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                // Later rows with a repeated job id overwrite earlier ones. The atlas name comes
                // only from the first row, so all avatars must share one atlas.
                if (m_ProfessionalIcon.ContainsKey(tempList[i].t_id))
                {
                    m_ProfessionalIcon[tempList[i].t_id] = tempList[i].t_avatar;
                }
                else
                {
                    m_ProfessionalIcon.Add(tempList[i].t_id, tempList[i].t_avatar);
                }
            }

            // Indexes row 0 without checking the count, so an empty job table throws here.
            m_atlasName = tempList[0].t_atlas_name;
        }

        // 加载气泡表
        List<Data.Beans.t_chat_bubbleBean> bubbleList = ConfigBean.getAllBean<t_chat_bubbleBean>();
        if (bubbleList != null)
        {
            for (int i = 0; i < bubbleList.Count; i++)
            {
                // Same overwrite rule as the job table. The bubble atlas also comes from the first
                // row.
                if (m_BubbleIcon.ContainsKey(bubbleList[i].t_id))
                {
                    m_BubbleIcon[bubbleList[i].t_id] = bubbleList[i].t_bubble_name;
                }
                else
                {
                    m_BubbleIcon.Add(bubbleList[i].t_id, bubbleList[i].t_bubble_name);
                }
            }
            m_chatBubbleAtlasName = bubbleList[0].t_bubble_tuji;
        }


        // 按钮列表
        for (int n = 114006; n < 114013; n++)
        {
            t_languageBean tempBean = ConfigBean.getBean<t_languageBean>(n);
            if (tempBean != null)
                m_channel.Add(tempBean.t_content);
        }
        // 富文本颜色
        m_color = ConfigBean.getBean<t_languageBean>(114030).t_content;
        t_languageBean langBena = ConfigBean.getBean<t_languageBean>(114005);
        m_promptContent = langBena.t_content;

        // Messages can arrive from this point on, and _OnChatMsgReceive filters them against
        // m_currentType.
        Global.g_eventDispatcher.AddEventListener(EEventID.ChatMsgReceive, _OnChatMsgReceive, this);

        t_globalBean tGlobean = ConfigBean.getBean<t_globalBean>(10105);
        m_characterLimit = tGlobean.t_int_param;
        
        m_intchat.characterLimit = m_characterLimit;
        m_intchatLaba.characterLimit = m_characterLimit;
        m_txetishi.text = ConfigBean.getBean<t_languageBean>(114025).t_content;
        
        // Clears any cell reference left from a previous opening so _OnVoiceDown and Clear do not
        // stop a stale cell.
        m_lastChatVoice = null;                                                      // 开始，为空

        t_globalBean tGlobBean = ConfigBean.getBean<t_globalBean>(10283);
        // A missing level entry turns the limit off, because no role level is below 0.
        m_limitLevel = tGlobBean == null ? 0 : tGlobBean.t_int_param;
    }
    #endregion

    #region 初始化频道
    /// <summary>
    /// Rebuilds the list from ChatService's stored messages for the channel. Reset runs before the
    /// null check, so a channel with no list is shown empty.
    /// </summary>
    void _OnOpenChannel(EChannelType ChannelType)
    {
        m_contentList.Reset();
        List<CChatParam> dataList = ChatService.GetInstance().GetMsgList(ChannelType);

        if (dataList == null)
            return;

        for (int i = 0; i < dataList.Count; i++)
        {
            _AddItemShow(dataList[i]);
        }
        // Reposition and scroll run once after the batch instead of per message, then the view
        // jumps to the newest entry.
        m_contentList.Reposition();

        if (m_contentList.GetCellLength() > 0)
        {
            m_contentList.GotoIndex(m_contentList.GetCellLength() - 1);
        }
    }
    #endregion

    /// <summary>
    /// Picks a cell prefab by channel, message type and sender. Text cells are then sized by
    /// measuring.
    /// </summary>
    void _AddItemShow(CChatParam msg)
    {
        // Channel value 2 uses the system cell prefab and is sized from the hidden system rich
        // text plus 5.
        if (msg.m_chatData.channel == 2)
        {
            m_contentList.AddCell<ChatSystemItem>(m_texsystembiaoqian, new object[] { msg.m_chatData.strContent,this ,false,msg.m_chatData.senderId});
            m_xitongtxt.parseRichDefaultString(msg.m_chatData.strContent);
            m_contentList.SetCellSize(m_contentList.GetCellLength() - 1, -1f, m_xitongtxtRect.sizeDelta.y + 5f);
        }
        else
        {
            if (msg.m_chatData.msgType == 1)// 文字
            {
                if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
                {
                    m_contentList.AddCell<ChatText>(m_Mywordchat, new object[] {msg, this, false });
                }
                else
                {
                    m_contentList.AddCell<ChatText>(m_wordchat, new object[] {msg, this, false });
                }
                m_txt.parseRichDefaultString(msg.m_chatData.strContent);
                // Cell height is the measured text height plus m_bubbleOffset. A 40-unit text
                // gives a 120-unit cell with the default 80.
                m_contentList.SetCellSize(m_contentList.GetCellLength() - 1, -1f, m_txtRect.sizeDelta.y + m_bubbleOffset);
            }
            else if (msg.m_chatData.msgType == 2)// 语音
            {
                if (msg.m_chatData.senderId == CRole.GetInstance().GetRoleId())
                {
                    m_contentList.AddCell<ChatVoice>(m_Myvoicechat, new object[] { msg, this, false });
                }
                else
                {
                    m_contentList.AddCell<ChatVoice>(m_voicechat, new object[] {msg, this, false });
                }
            }

        }
        
    }

    // 文本发送
    void _OnTextSend()
    {
        TextSend();
    }

    /// <summary>
    /// Returns false for Party without a guild (id empty, "-1" or null) and for Team without a team
    /// (id -1). Every other channel passes.
    /// </summary>
    private bool IsChannelChat(EChannelType c)
    {
        if (c == EChannelType.Party)
        {
            // 判断是否有军团
            if (CRole.GetInstance().GetPlayerGuildId() == string.Empty
                || CRole.GetInstance().GetPlayerGuildId() == "-1"
                || CRole.GetInstance().GetPlayerGuildId() == null)
                return false;
        }
        else if (c == EChannelType.Team)
        {
            if (LuaBrigde.GetInstance().GetTeamId() == -1)
                return false;
        }

        return true;
    }


    /// <summary>
    /// Type 1 sends the main input on the current channel, and type 2 sends the laba input on
    /// Trumpet. The checks run in order: channel membership, level for All and World, then the
    /// mode-specific check, then the empty-input case.
    /// </summary>
    void TextSend(int type = 1)
    {
        // 频道判断
        if (!IsChannelChat(m_currentType))
        {
            LuaBrigde.GetInstance().ShowTip(1, m_promptContent);
            return;
        }

        // 世界发送消息需等级限制
        EChannelType c = m_currentType == EChannelType.All ? EChannelType.World : m_currentType;
        string str = string.Empty;  // 输入内容

        // The level limit applies only when the current tab is All or World, including for laba
        // sends made from those tabs.
        if (m_currentType == EChannelType.All || m_currentType == EChannelType.World)
        {
            // 等级限制
            if (CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < m_limitLevel)
            {
                LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean>(121100).t_content);
                return;
            }
        }

        if (type == 1)
        {
            str = m_intchat.text;
            // 只有输入框才能自己输入, 喇叭是直接发送内容
            if (m_currentType == EChannelType.System)
            {
                LuaBrigde.GetInstance().ShowTip(1, m_promptContent);
                return;
            }

        }
        else
        {
            int itemId = ConfigBean.getBean<t_globalBean>(10126).t_int_param;
            if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleHasItem", itemId, true))
            {
                m_tips.gameObject.SetActive(true);
                string temp = ConfigBean.getBean<t_languageBean>(114022).t_content;
                m_txtTips.text = string.Format(temp, LuaBrigde.GetInstance().GetShopPrice(itemId));
                return;
            }
            str = m_intchatLaba.text;
        }


        // 当对话框为空
        if (string.IsNullOrEmpty(str))
        {
            // 如果用户为空 或 是喇叭状态
            if (ChatService.GetInstance().GetChatRecord().Count == 0 || type == 2)
            {
                LuaBrigde.GetInstance().ShowTip(1,ConfigBean.getBean<t_languageBean>(114019).t_content);
                return;
            }

            ChatService.GetInstance().ReqSendData((int)c, 1, ChatService.GetInstance().GetChatRecord()[0].m_content, null, "-1", string.Empty);
            return;
        }


        // 将把昵称中 超链接替换回去； 文本替换回 输入框的值
        // 将原文本替换 为新的 富文本的话 会出现替换不完全
        // replace(str1,str2) 将str1 替换为str2
        if (type == 1)
        {
            for (int i = 0; i < m_templist.Count; i++)
            {
                str = str.Replace(m_templist[i].m_newStr, m_templist[i].m_oldStr);
            }
            m_templist.Clear();
        }



        // Filtering runs after the markup is restored, so it sees the full markup strings as well
        // as the typed text.
        str = ChatTools.ConvertToFilterWords(str);

        // 发送文本
        if (type == 1)
        {
            ChatService.GetInstance().ReqSendData((int)c, 1, str, null, "-1", string.Empty);
            // 历史记录
            ChatService.GetInstance().AddChatRecord(m_intchat.text, str);
            // The placeholder echoes what was just sent, in m_color, so the empty field hints at a
            // repeat send.
            m_intchat.placeholder.GetComponent<Text>().text = string.Format(m_color, m_intchat.text);
            m_intchat.text = string.Empty;
        }
        else
        {
            m_intchatLaba.text = string.Empty;
            // The laba input is cleared before the request, and the window closes right after it.
            ChatService.GetInstance().ReqSendData((int)EChannelType.Trumpet, 1, str, null, "-1", string.Empty);
            m_labaSentWindow.SetActive(false);
        }
    }

    // 坐标发送
    void _OnPosSend()
    {
        // 系统禁止发送
        if (m_currentType == Tower.EChannelType.System)
        {
            LuaBrigde.GetInstance().ShowTip(1,m_promptContent);
            return;
        } else if (m_currentType == EChannelType.Trumpet)
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean>(114021).t_content);
            return;
        }

        // 等级限制
        if (CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.LEVEL) < m_limitLevel)
        {
            LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean>(121100).t_content);
            return;
        }

        // 当前是飞行状态
        if (CRole.GetInstance().GetState() == CEntity.EEntityState.Fly)
            return;

        string tempStr = ConfigBean.getBean<t_globalBean>(10119).t_string_param;
        Vector3 roleVec = CRole.GetInstance().GetPosition();
        string str = ConfigBean.getBean<t_mapBean>(CMap.GetInstance().GetMapID()).t_mapName;
        
        // 频道判断
        if (!IsChannelChat(m_currentType))
        {
            LuaBrigde.GetInstance().ShowTip(1, m_promptContent);
            return;
        }

        // As with text and voice, the All tab sends to World.
        EChannelType type = m_currentType == EChannelType.All ? EChannelType.World : m_currentType;
        // The shown text truncates coordinates, while the link data keeps full floats. At (12.7,
        // 0, 30.2) on map 1001, the text ends "[12,0,30]" and the data is "1+1001+12.7+0+30.2",
        // which OnClike splits on '+'.
        ChatService.GetInstance().ReqSendData((int)type, 1, 
            ChatTools.CreateChatHyperlink(ConfigBean.getBean<t_languageBean>(116020).t_content + str  + "[" + (int)roleVec.x+ "," + (int)roleVec.y+ "," + (int)roleVec.z + "]" ,
            "1" + "+" + CMap.GetInstance().GetMapID() + "+" + roleVec.x + "+" + roleVec.y + "+" + roleVec.z,
            tempStr), null, "-1", string.Empty);
    }


    // 打开表情
    void _OnBiaoQing()
    {
        m_emoji.SetActive(true);
    }

    /// <summary>
    /// Unmapped indices keep the previous type and do not reload the list. The placeholder update
    /// below still runs.
    /// </summary>
    void _OnTypeChange(int idx)
    {
        if (m_channelTypeMap.ContainsKey(idx))
        {
            m_currentType = m_channelTypeMap[idx];
            _OnOpenChannel(m_currentType);
        }
        t_languageBean t_langua = null;
        m_imgzhezhao.SetActive(false);

        // 当存在记录时 直接将发送过的文字显示过来
        if (ChatService.GetInstance().GetChatRecord().Count != 0)
        {
            m_intchat.placeholder.GetComponent<Text>().text = string.Format(m_color, ChatService.GetInstance().GetChatRecord()[0].m_key);
        }
        else
        {
            // With no history, each channel gets its prompt text. System shows the mask instead,
            // and other channel types keep the current placeholder.
            switch (m_currentType)
            {
                case EChannelType.All:
                case EChannelType.World:
                    t_langua = ConfigBean.getBean<t_languageBean>(114029);
                    m_intchat.placeholder.GetComponent<Text>().text = t_langua.t_content;
                    break;
                case EChannelType.Team:
                    t_langua = ConfigBean.getBean<t_languageBean>(114026);
                    m_intchat.placeholder.GetComponent<Text>().text = t_langua.t_content;
                    break;
                case EChannelType.Party:
                    t_langua = ConfigBean.getBean<t_languageBean>(114027);
                    m_intchat.placeholder.GetComponent<Text>().text = t_langua.t_content;
                    break;
                case EChannelType.System:
                    m_imgzhezhao.SetActive(true);
                    break;
            }
        }
    }
    /// <summary>
    /// 超链接点击回调
    /// </summary>
    /// <param name="data"></param>
    public void OnClike(string data)
    {
        // Link data is '+'-separated with an event id first. 1 is "1+mapId+x+y+z" from _OnPosSend,
        // 2 is type+id+instance, 3 is a window id, and 5 is an id for a join request.
        string[] datalist = data.Split(new char[] { '+' });
        var eventId = int.Parse(datalist[0]);

        // 如果是坐标
        if(eventId == 1)
        {
            Vector3 targetPos = new Vector3(float.Parse(datalist[2]), float.Parse(datalist[3]), float.Parse(datalist[4]));
            int mapId = int.Parse(datalist[1]);
            // On the current map a single move event goes to the target. Other maps ask Lua for
            // waypoints, and the target is appended as the last point.
            if (mapId == CMap.GetInstance().GetMapID())
            {
                // 构造 参数，  通知玩家A星寻路
                CAIMoveParam param = CClassCacheManager.New<CAIMoveParam>(null);
                param.evtId = Tower.EEventID.InputMoveEvent;
                param.moveType = 1;
                param.targetPos = targetPos;
                param.doOffset = false;
                param.showTranfor = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, param);
            }
            else
            {
                // An empty waypoint table means no route, which shows a tip. The table is disposed
                // on both paths.
                object obj = LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", CMap.GetInstance().GetMapID(), mapId, targetPos);
                LuaInterface.LuaTable tab = obj as LuaInterface.LuaTable;
                if (tab.Length > 0)
                {
                    object[] wayPoints = tab.ToArray();
                    List<Vector3> list = new List<Vector3>();
                    for (int i = 0; i < wayPoints.Length; i++)
                    {
                        list.Add((Vector3)wayPoints[i]);
                    }
                    list.Add(targetPos);
                    // Reuses the shared LuaParam.RoleCrossMapMoveParam object, and overwrites its
                    // fields on each click before dispatching.
                    CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
                    param.list = list;
                    param.mapId = mapId;
                    param.pos = targetPos;
                    param.doOffset = false;
                    param.evtId = EEventID.InputCrossMapMoveEvent;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputCrossMapMoveEvent, param);
                }
                else
                {
                    LuaBrigde.GetInstance().ShowTip(2, ConfigBean.getBean<t_languageBean>(101010).t_content);
                }
                tab.Dispose();
            }
        }
        else if (eventId == 2)
        {
            // Writes into the shared static parameter before dispatching OpenProps, so listeners
            // read these three values from it.
            StaticParam.sChatPropsParam.m_type = double.Parse( datalist[1]);
            StaticParam.sChatPropsParam.m_id = double.Parse(datalist[2]);
            StaticParam.sChatPropsParam.m_instance = datalist[3];
            Global.g_eventDispatcher.DispatchEvent(EEventID.OpenProps, StaticParam.sChatPropsParam);
        }
        else if (eventId == 3)
        {
            LuaBrigde.GetInstance().OpenSpecifiedWindow(int.Parse(datalist[1]));
        }
        else if (eventId == 5)
        {
            LuaBrigde.GetInstance().ReqApplyJoin(datalist[1]);
        }
        else
        {
            Debuger.Wrn("不支持类型");
        }

    }

    /// <summary>
    /// 自定义UI
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    /// <param name="arg3"></param>
    void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
    }


    #region 语音播放


    /// <summary>
    /// 正在播放的语音对象
    /// </summary>
    /// <param name="chatVoice"></param>
    public void SetChatVoice(ChatVoice chatVoice)
    {
        m_lastChatVoice = chatVoice;
    }
   public ChatVoice GetChatVoice()
    {
        return m_lastChatVoice;
    }

   /// <summary>
   /// Shared flag that cells set and read through these accessors. The window itself only stores
   /// it.
   /// </summary>
   public void SetIsVoice(bool isPlayVoice)
   {
       m_isPlayVoice = isPlayVoice;
   }
   public bool GetIsVoice()
   {
       return m_isPlayVoice;
   }
   #endregion



    /// <summary>
    /// 设置指定单元格的尺寸
    /// </summary>
    /// <param name="index"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void SetCellSize(int index, float x = -1f, float y = -1f)
    {
        m_contentList.SetCellSize(index, x, y);
    }

    #region 缩放UI
    /// <summary>
    /// 自定义 屏幕坐标转UI坐标
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public Vector2 ScreenToUIPoint(Vector2 pos)
    {
        pos.x = (pos.x - Screen.width * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1 - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        return pos;
    }
    /// <summary>
    /// 计算缩放因子
    /// </summary>
    void calculateScaleFactor()
    {
        mScaleFactorW = (float)1280 / (float)Screen.width;
        mScaleFactorH = (float)720 / (float)Screen.height;
    }
    #endregion

    // 获取职业头像
    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }

    /// <summary>
    /// Out-of-range ids return the fixed fallback string instead of throwing.
    /// </summary>
    public string GetChannel(int id)
    {
        if (id >= 0 && id < m_channel.Count)
            return m_channel[id];
        return "错误";
    }

    /// <summary>
    /// Atlas name taken from the first job row in Init. It is empty until Init runs or when the
    /// table was null.
    /// </summary>
    public string GetAtlasName()
    {
        return m_atlasName;
    }



    // 获取气泡
    public string GetBubbleIcon(int id )
    {
        if (m_BubbleIcon.ContainsKey(id))
        {
            return m_BubbleIcon[id];
        }
        return string.Empty;
    }

    /// <summary>
    /// Bubble atlas name from the first bubble row in Init. It is empty until Init runs.
    /// </summary>
    public string GetBubbleAtlasName()
    {
        return m_chatBubbleAtlasName;
    }

}
