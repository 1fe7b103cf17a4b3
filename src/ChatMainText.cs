/*
 * Renders one player message row in the main-city chat list, using a CChatParam from datas[0] and
 * the owning MainCityChatWnd from datas[1]. CacheComponents must run before Show, because Show
 * writes through the child references it finds. Show parses the message as rich text behind a
 * fixed indent, fills the channel, name and VIP labels, picks a background by channel and anchors
 * the info block to the first text line. Image tags inside the text are resolved through
 * _OnRichText.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Tower;
using DG.Tweening;
using Data.Beans;
public class ChatMainText :ZUIListCellView
{
    private ZUIImage m_imgBg;
    private ZUIRichText m_content;
    private ZUIText m_name;
    private ZUIText m_channel;
    private ZUIImage m_icon;
    private ZUIImage m_imgqipao;
    private RectTransform m_imgqipaoRect;
    private RectTransform m_contentRect;
    private MainCityChatWnd m_mainCityChatWnd;
    private ZUIText m_vipLevel;
    private string m_selectedRoleId = string.Empty;
    private Vector2 m_bubbleSize = new Vector2(0, 10);
    private Vector2 m_bubbleOffset = new Vector2(50,20);
    private string m_roleId = string.Empty;
    private RectTransform m_info;
    /// <summary>
    /// Ten ideographic spaces are put in front of every message, so the first text line starts
    /// shifted to the right.
    /// </summary>
    private string m_strOffset = "　　　　　　　　　　";
    public override void Show()
    {
        base.Show();
        CChatParam param = datas[0] as CChatParam;
        m_selectedRoleId = param.m_chatData.senderId;
        // Set before parsing, so image tags in this message are loaded through _OnRichText.
        m_content.SetSetImageDelegate(_OnRichText);

        m_content.parseRichDefaultString(m_strOffset+param.m_chatData.strContent);
        m_mainCityChatWnd = datas[1] as MainCityChatWnd;
        m_channel.text = m_mainCityChatWnd.GetChannel(param.m_chatData.channel);
        _ShowMsgBgImg((EChannelType)param.m_chatData.channel);
        m_name.text = string.Format("{0}", param.m_chatData.name);
        m_vipLevel.text = string.Format("{0}", param.m_chatData.vipLevel);
        // The info block is anchored at the first line's height minus 10, so it moves with the
        // text's line height.
        m_info.anchoredPosition = new Vector2(0,m_content.GetOneHigt()-10);
        
        m_roleId = param.m_chatData.senderId;
    }

    private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        // SetImageSprite takes the sprite name before the atlas name, as in _ShowMsgBgImg, so arg3
        // is passed before arg2.
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false);
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_content = getChild("imgqipao/ZUIImageRichText").GetComponent<ZUIRichText>();
        m_name = getChild("info/texplayerID").GetComponent<ZUIText>();
        m_channel = getChild("info/texbiaoqian").GetComponent<ZUIText>();
        m_contentRect = m_content.GetComponent<RectTransform>();
        m_vipLevel = getChild("info/txtVIPLevel").GetComponent<ZUIText>();
        m_imgBg = getChild("info/imgWorld").GetComponent<ZUIImage>();
        m_info = getChild("info").GetComponent<RectTransform>();

    }

    /// <summary>
    /// Only these four references are dropped. The rest keep pointing at the old children until
    /// CacheComponents runs again.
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
    /// Maps a channel to one of the shared background sprites. Any other channel, System included,
    /// falls to default and keeps whatever sprite the image already had.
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
