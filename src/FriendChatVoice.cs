/*
 * Shows one voice message cell and coordinates playback through the friends window. The window
 * holds the cell that is currently playing and an is-voice flag. Show binds the message and
 * decides whether the unread marker appears. A click stops whichever cell is playing, or toggles
 * this one off, then starts playback, mutes sound effects after saving the current setting, and
 * marks the message read. SotpPlay restores the saved setting, stops audio unless playback already
 * finished, hides the animation and clears the window's state. CacheComponents must run first and
 * also sets up the frame animation.
 */
using System;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 语音聊天
/// </summary>
public class FriendChatVoice : ZUIListCellView
{
    ZUIText m_content;
    ZUIText m_name;
    ZUIImage m_icon;
    ZUIImage m_btnvoice;
    ZUIText m_texmiaoshu;
    byte[] m_bytesContent;
    private bool m_isReading;
    private GameObject m_imgtishi;
    CChatParam msg = null;
    private FriendsWnd m_FriendsWnd;
    private ZUIFrameAnimation m_vioceChatAni;
    /// <summary>
    /// Sound-effect setting captured when playback starts, and written back by SotpPlay.
    /// </summary>
    private bool m_tempSndEffectOn;
    private int m_soundId = -1;
    /// <summary>
    /// Frame sprite names for the playing animation. They are looked up in mAtlas through
    /// _OnSetImage.
    /// </summary>
    string[] aniArr = new string[]
        {
            "UI_Chat_donghua1",
            "UI_Chat_donghua2",
            "UI_Chat_donghua3",
            "UI_Chat_donghua4",
            "UI_Chat_donghua5"
        };
    string mAtlas = "ui_expression";
    private string m_roleId = string.Empty;
    public override void Show()
    {
        base.Show();
        msg = datas[0] as CChatParam;
        // Read state lives on the message object, so a reused cell shows the state that _Onplay
        // wrote back to msg.
        m_isReading = msg.m_isReading;
        m_FriendsWnd = datas[1] as FriendsWnd;
        LuaUITools.SetImageSprite(m_btnvoice, m_FriendsWnd.GetBubbleIcon(msg.m_chatData.fashionType), m_FriendsWnd.GetBubbleAtlasName());
        LuaUITools.SetImageSprite(m_icon, m_FriendsWnd.GetProfessionalIcon(msg.m_chatData.occupation), m_FriendsWnd.GetAtlasName());
        m_name.text = string.Format("{0} VIP {1}", msg.m_chatData.name, msg.m_chatData.vipLevel);

        m_roleId = msg.m_chatData.senderId;
        this.m_btnvoice.gameObject.OverWriteEventListener(ZUIEventType.Click, _Onplay);
        m_bytesContent = msg.m_chatData.bytesContent;
        m_time = msg.m_chatData.voiceTime;
        // Duration label; for example, a voiceTime of 5 displays "5〃".
        m_texmiaoshu.text = string.Format("{0}〃", m_time);
        m_vioceChatAni.gameObject.SetActive(false);
        // The unread marker shows only for unread messages from another role. Own messages and
        // read messages never show it.
        if (!m_isReading)
        {

            if (m_roleId.Equals(CRole.GetInstance().GetRoleId()))
            {
                m_imgtishi.SetActive(false);
            }
            else
            {
                m_imgtishi.SetActive(true);
            }
        }
        else
        {
            m_imgtishi.SetActive(false);
        }
    }

    /// <summary>
    /// 播放语音
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    void _Onplay(GameObject arg1, PointerEventData arg2)
    {
        // There are three cases. If this cell is playing, stop it and return, so a second click
        // toggles playback off. If another cell is playing, stop it and then play this one. If
        // nothing is playing, just play.
        if (m_FriendsWnd.GetIsVoice() && m_FriendsWnd.GetChatVoice() != null)
        {
            if (m_FriendsWnd.GetChatVoice().Equals(this))
            {
                m_FriendsWnd.GetChatVoice().SotpPlay();
                return;
            }
            m_FriendsWnd.GetChatVoice().SotpPlay();
        }
       
        m_vioceChatAni.gameObject.SetActive(true);
        m_FriendsWnd.SetChatVoice(this);
        m_FriendsWnd.SetIsVoice(true);
        // The completion callback calls SotpPlay(true), so StopAudio is skipped for a clip that
        // has already ended.
        YoumeIMManager.GetInstance().PlayAudio(msg.m_chatData.voicePath, msg.m_chatData.voiceTime, (path) =>
        {
            Debug.Log("播放完成");
            SotpPlay(true);
        });
        // Saved before sound effects are muted, so the player's setting can be restored when
        // playback stops.
        m_tempSndEffectOn = (bool)CGameSetting.GetInstance().SndEffectOn.Value;
        CGameSetting.GetInstance().SndEffectOn.Value = false;
        
        m_isReading = true;
        msg.m_isReading = true;
        m_imgtishi.SetActive(false);
        // Raised after the read state and marker are updated. The event carries no payload.
        Global.g_eventDispatcher.DispatchEvent(EEventID.PlayVoice, null);
    }
    /// <summary>
    /// isInterrupt is true only from the playback-finished callback. A click-driven stop passes
    /// false and stops the audio path explicitly.
    /// </summary>
    public void SotpPlay(bool isInterrupt = false)
    {
        CGameSetting.GetInstance().SndEffectOn.Value = m_tempSndEffectOn;
        if (!isInterrupt)
        {
            YoumeIMManager.GetInstance().StopAudio(msg.m_chatData.voicePath);
        }
        // The completion callback can arrive later, so the animation is hidden only while the
        // cell's view object still exists.
        if (ShowObj != null)
        {
            if (m_vioceChatAni != null)
                m_vioceChatAni.gameObject.SetActive(false);
        }
        m_FriendsWnd.SetIsVoice(false);
        m_FriendsWnd.SetChatVoice(null);
    }

    private int m_time;
    public override void CacheComponents()
    {
        base.CacheComponents();
        m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
        m_btnvoice = getChild("btnvoice").GetComponent<ZUIImage>();
        m_name = getChild("texplayerID").GetComponent<ZUIText>();
        m_texmiaoshu = getChild("btnvoice/texmiaoshu").GetComponent<ZUIText>();
        m_imgtishi = getChild("btnvoice/imgtishi").gameObject;
        m_vioceChatAni = getChild("voicechat").GetComponent<ZUIFrameAnimation>();
        // Binds the animation frames from aniArr in mAtlas, with _OnSetImage supplying each
        // frame's sprite.
        m_vioceChatAni.Initialize(aniArr, mAtlas,_OnSetImage,3.33f,true,false,true);
    }

    /// <summary>
    /// Same argument swap as the text cell: arg3 is the sprite and arg2 is the atlas.
    /// </summary>
    private void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2);
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content = null;
    }
}
