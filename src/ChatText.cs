/*
 * Renders a player chat message in one of two layouts, chosen by the bool in datas[2]: a compact
 * main-city row or a chat-window bubble. datas[0] is the CChatParam and datas[1] is the owning
 * window of the matching type. CacheComponents reads the same flag to decide whether to look up
 * the avatar and bubble images, so the data must be present before caching and the flag must stay
 * the same for a cached cell. In the window layout, Show also sets the avatar and bubble sprites,
 * wires an avatar click to a player menu and sizes the bubble around the text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Tower;
using DG.Tweening;
using Data.Beans;

public class ChatText : ZUIListCellView
{
    private ZUIImage m_imgBg;
    private ZUIRichText m_content;
    private ZUIText m_name;
    private ZUIText m_channel;
    private ZUIImage m_icon;
    private ChatWnd m_ChatWnd;
    private ZUIImage m_imgqipao;
    private RectTransform m_imgqipaoRect;
    private RectTransform m_contentRect;
    private MainCityChatWnd m_mainCityChatWnd;
    private ZUIText m_vipLevel;
    private string m_selectedRoleId = string.Empty;
    private Vector2 m_bubbleSize = new Vector2(0, 10);
    private Vector2 m_bubbleOffset = new Vector2(50,20);
    private string m_roleId = string.Empty;
    private string m_strOffset = "　　　　　　　　　　";
	public override void Show()
	{
        base.Show();
        CChatParam param = datas[0] as CChatParam;
        m_selectedRoleId = param.m_chatData.senderId;

        if ((bool)datas[2])
        {
            // Main-city rows get the same ideographic-space indent as ChatMainText, with no avatar
            // or bubble.
            m_content.parseRichDefaultString(m_strOffset + param.m_chatData.strContent);
            m_mainCityChatWnd = datas[1] as MainCityChatWnd;
            m_channel.text = m_mainCityChatWnd.GetChannel(param.m_chatData.channel);
        }
        else
        {
            m_content.parseRichDefaultString(param.m_chatData.strContent);
            m_ChatWnd = datas[1] as ChatWnd;
            m_channel.text = m_ChatWnd.GetChannel(param.m_chatData.channel);

            // occupation picks the avatar sprite and fashionType picks the bubble sprite, each
            // from the window's own atlas.
            LuaUITools.SetImageSprite(m_icon, m_ChatWnd.GetProfessionalIcon(param.m_chatData.occupation), m_ChatWnd.GetAtlasName());
            LuaUITools.SetImageSprite(m_imgqipao, m_ChatWnd.GetBubbleIcon(param.m_chatData.fashionType), m_ChatWnd.GetBubbleAtlasName());
            UIExtension.OverWriteEventListener(m_icon.gameObject, ZUIEventType.Click, _OpenMenu);

            // The bubble is the current text size plus (50, 20): text of 200 by 40 gives a bubble
            // of 250 by 60.
            m_bubbleSize.Set(m_contentRect.sizeDelta.x + m_bubbleOffset.x, m_contentRect.sizeDelta.y + m_bubbleOffset.y);
            m_imgqipaoRect.sizeDelta = m_bubbleSize;
        }

        _ShowMsgBgImg((EChannelType)param.m_chatData.channel);
        m_name.text = string.Format("{0}", param.m_chatData.name);
        m_vipLevel.text = string.Format("{0}", param.m_chatData.vipLevel);
        // _OpenMenu reads m_roleId later to decide whose menu to open.
        m_roleId = param.m_chatData.senderId;
	}

    private void _OpenMenu(GameObject arg1, PointerEventData arg2)
    {
        // A click on your own avatar does nothing. Any other sender's id goes to the chat window's
        // menu.
        if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
        {
            m_ChatWnd.OpenMenu(m_roleId);
        }
    }

    private void _OnClike(string arg0)
    {
        // ChatWnd is tried first. Main-city rows have only m_mainCityChatWnd set, so their link
        // clicks go there.
        if(m_ChatWnd != null )
        {
            m_ChatWnd.OnClike(arg0);
        }else if (m_mainCityChatWnd != null)
        {
            m_mainCityChatWnd.OnClike(arg0);
        }
    }

    private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3,arg2,false);
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        // Avatar and bubble exist only in the window layout. In the main-city layout, m_icon,
        // m_imgqipao and m_imgqipaoRect stay null.
        if (!(bool)datas[2])
        {
			m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
			m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
			m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
        }
		m_content = getChild("imgqipao/ZUIImageRichText").GetComponent<ZUIRichText>();
		m_name = getChild("texplayerID").GetComponent<ZUIText>();
		m_channel = getChild("texbiaoqian").GetComponent<ZUIText>();

		m_contentRect = m_content.GetComponent<RectTransform>();

		m_vipLevel = getChild("txtVIPLevel").GetComponent<ZUIText>();
		m_imgBg = getChild("imgWorld").GetComponent<ZUIImage>();
        m_content.SetSetImageDelegate(_OnRichText);
        m_content.SetClick(_OnClike);
    }

    /// <summary>
    /// Only these four references are dropped. The others stay until the next CacheComponents.
    /// </summary>
    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content = null;
        m_channel = null;
        m_name = null;
        m_icon = null;
    }

    /// <summary>
    /// Same channel-to-sprite mapping as the other chat cells. Unlisted channels keep the current
    /// sprite.
    /// </summary>
    private void _ShowMsgBgImg(EChannelType channelType)
    {
        switch (channelType)
        {
            case EChannelType.World:
            {
                 LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell1" ,"ui_common",false);
            }
            break;
            case EChannelType.Party:
            {
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell2", "ui_common", false);
            }
            break;
            case EChannelType.Team:
            {
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell3", "ui_common", false);
            }
            break;
            case EChannelType.Trumpet:
            {
                LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell5", "ui_common", false);
            }
            break;
            default:
            break;
        }
    }
}
