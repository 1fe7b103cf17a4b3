using System;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChatVoice : ZUIListCellView
{
    private ZUIImage m_imgBg;
    private ZUIText m_content;
    private ZUIText m_name; 
    private ZUIText m_channel;
    private ZUIImage m_icon;
    private ZUIImage m_btnvoice;
    private ChatWnd m_ChatWnd;
    private string m_roleId = string.Empty;
    private string[] aniArr = new string[]{ "UI_Chat_donghua1","UI_Chat_donghua2","UI_Chat_donghua3","UI_Chat_donghua4","UI_Chat_donghua5"};
    private string mAtlas = "ui_expression";
    private int m_soundId = -1;
    private ZUIText m_texmiaoshu;
    private byte[] m_bytesContent;
    private bool m_isReading = false;
    private GameObject m_imgtishi;
    private CChatParam msg;
    private MainCityChatWnd m_mainCityChatWnd;
    private ZUIFrameAnimation m_vioceChatAni;
    private int m_time;
    private bool m_tempSndEffectOn;
    private ZUIText m_vipLevel;//玩家VIP
    /// <summary>
    /// 刷新显示
    /// </summary>
    public override void Show()
    {
        base.Show();
        msg = datas[0] as CChatParam;
        
        m_isReading = msg.m_isReading;
        //从整个游戏的逻辑看先统一用主界面资源
        if ((bool)datas[2])
        {
            m_mainCityChatWnd = (datas[1] as MainCityChatWnd);
            m_channel.text = m_mainCityChatWnd.GetChannel(msg.m_chatData.channel);
            LuaUITools.SetImageSprite(this.m_btnvoice, this.m_mainCityChatWnd.GetBubbleIcon(msg.m_chatData.fashionType), this.m_mainCityChatWnd.GetBubbleAtlasName(), false, false);
        }
        else
        {
            m_ChatWnd = (datas[1] as ChatWnd);
            m_channel.text = m_ChatWnd.GetChannel(msg.m_chatData.channel);
            LuaUITools.SetImageSprite(this.m_btnvoice, this.m_ChatWnd.GetBubbleIcon(msg.m_chatData.fashionType), this.m_ChatWnd.GetBubbleAtlasName(), false, false);
            LuaUITools.SetImageSprite(this.m_icon, this.m_ChatWnd.GetProfessionalIcon(msg.m_chatData.occupation), this.m_ChatWnd.GetAtlasName(), false, false);
            UIExtension.OverWriteEventListener(this.m_icon.gameObject, ZUIEventType.Click, this._OpenMenu);
            m_vioceChatAni.gameObject.SetActive(false);
        }
        _ShowMsgBgImg((EChannelType)msg.m_chatData.channel);
        m_name.text = string.Format("{0}", msg.m_chatData.name);
        m_vipLevel.text = string.Format("{0}", msg.m_chatData.vipLevel);
        m_roleId = msg.m_chatData.senderId;

        UIExtension.OverWriteEventListener(this.m_btnvoice.gameObject, ZUIEventType.Click, this._Onplay);
        m_bytesContent = msg.m_chatData.bytesContent;
        m_time = msg.m_chatData.voiceTime;
        // The length is shown as whole units followed by the 〃 mark; for example, voiceTime 5
        // reads "5〃".
        m_texmiaoshu.text = string.Format("{0}〃", m_time);
        // The unread marker shows only for unheard messages from other players. A player's own
        // messages never show it.
        if (!m_isReading)
        {
            if (m_roleId.Equals(CRole.GetInstance().GetRoleId()))
            {
                m_imgtishi.SetActive(false);
            }else
            {
                m_imgtishi.SetActive(true);
            }    
        }
        else
        {
            m_imgtishi.SetActive(false);
        }
    }

    public override void Refresh()
    {
        // Refresh updates only the unread marker, from the shared message state.
        m_imgtishi.SetActive(!msg.m_isReading);
    }
    private void _Onplay(GameObject arg1, PointerEventData arg2)
    {
        
        //关闭上一次
        if (m_ChatWnd.GetIsVoice()&& m_ChatWnd.GetChatVoice()!=null)
        {
            if (m_ChatWnd.GetChatVoice().Equals(this))
            {
                m_ChatWnd.GetChatVoice().SotpPlay();
                return;
            }else
            {
                m_ChatWnd.GetChatVoice().SotpPlay();
            }              
        }
        

        //设置为播放中
        m_vioceChatAni.gameObject.SetActive(true);
        // The window keeps a record of the playing cell, so a later tap or an external caller can
        // stop it through SotpPlay.
        m_ChatWnd.SetChatVoice(this);
        m_ChatWnd.SetIsVoice(true);
        //调用播放
        YoumeIMManager.GetInstance().PlayAudio(msg.m_chatData.voicePath, msg.m_chatData.voiceTime, (path =>
        { 
            Debug.Log("播放完成");
            SotpPlay(true);
        }));
        //设置音效开关
        m_tempSndEffectOn = (bool)CGameSetting.GetInstance().SndEffectOn.Value;
        // The previous effect setting is saved first so SotpPlay can put it back; the clip then
        // plays with sound effects muted.
        CGameSetting.GetInstance().SndEffectOn.Value = false;
        m_isReading = true;
        // The heard flag is written to the shared message as well as the cell, so Refresh and
        // reused cells keep the unread marker hidden.
        msg.m_isReading = true;
        m_imgtishi.SetActive(false);
        Global.g_eventDispatcher.DispatchEvent(EEventID.PlayVoice, null);
    }
    /// <summary>
    /// 外部调用 强制结束播放
    /// </summary>
    public void SotpPlay(bool isInterrupt = false)
    {
        // The saved setting is restored on every stop, whether it is forced or comes from the
        // playback-finished callback.
        CGameSetting.GetInstance().SndEffectOn.Value = m_tempSndEffectOn;
        // When the clip finished by itself (isInterrupt true), the audio has already ended, so
        // StopAudio is skipped.
        if (!isInterrupt)
        {
            YoumeIMManager.GetInstance().StopAudio(msg.m_chatData.voicePath);
        }
        // The cell may have been hidden or recycled before the clip ended, so the animation is
        // touched only while ShowObj and the animation exist.
        if (this.ShowObj != null&&m_vioceChatAni!=null)
        {
            m_vioceChatAni.gameObject.SetActive(false);
        }
        m_ChatWnd.SetIsVoice(false);
        m_ChatWnd.SetChatVoice(null);
    }
    /// <summary>
    /// 打开菜单
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    private void _OpenMenu(GameObject arg1, PointerEventData arg2)
    {
        //ID判断 自己不处理
        if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
        {
            m_ChatWnd.OpenMenu(m_roleId);
        }       
    }
    public override void CacheComponents()
    {
        base.CacheComponents();
        //从整个游戏的逻辑看先统一用主界面资源
        if (!(bool)datas[2])
        {
            m_icon = this.getChild("imgTouxiang").GetComponent<ZUIImage>();
            m_vioceChatAni = this.getChild("voicechat").GetComponent<ZUIFrameAnimation>();
            // The frame animation cycles the five aniArr sprites from the ui_expression atlas.
            m_vioceChatAni.Initialize(aniArr, mAtlas, _OnSetImage, 3.33f, true, false, true);
        }
        m_btnvoice = this.getChild("btnvoice").GetComponent<ZUIImage>();
        m_name = this.getChild("texplayerID").GetComponent<ZUIText>();
        m_channel = this.getChild("texbiaoqian").GetComponent<ZUIText>();
        m_texmiaoshu = getChild("btnvoice/texmiaoshu").GetComponent<ZUIText>();
        m_imgtishi = getChild("btnvoice/imgtishi").gameObject;
        m_vipLevel = getChild("txtVIPLevel").GetComponent<ZUIText>();
        m_imgBg = getChild("imgWorld").GetComponent<ZUIImage>();
    }
    private void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        // The callback gives atlas then sprite, while SetImageSprite takes sprite then atlas, so
        // the two are swapped here.
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content = null;
    }
    /// <summary>
    /// 根据消息渠道更换背景图
    /// </summary>
    /// <param name="channelType">消息渠道ID</param>
    private void _ShowMsgBgImg(EChannelType channelType)
    {
        // Channels not listed here keep whatever background the cell had before.
        switch (channelType)
        {
            //世界-除认领外
            case EChannelType.World:
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell1", "ui_common", false, false);
                break;
            //公会
            case EChannelType.Party:
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell2", "ui_common", false, false);
                break;
            case EChannelType.Team:
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell3", "ui_common", false, false);
                break;
                case EChannelType.Trumpet:
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell5", "ui_common", false, false);
                break;
     
        }
    }
}
/// <summary>
/// 聊天数据
/// </summary>
public class ChatData
{
    //原始语句
    public string m_oldStr = string.Empty;
    //加了任务和山贼的语句
    public string m_newStr = string.Empty;

    public ChatData()
    {

    }
}
