/*
 * Renders one text chat message as a list cell. Show takes the message from datas[0] and the
 * friends window from datas[1], then parses the text as rich content. It then picks the sender's
 * profession icon and a bubble sprite, and sizes the bubble from the content rect plus fixed
 * padding. Show uses the children cached by CacheComponents, so CacheComponents must run first.
 * Rich-text image requests go to LuaUITools, and rich-text clicks go to the window.
 */
using System;
using Tower;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 文本聊天
/// </summary>
public class FriendChatText : ZUIListCellView
{
    ZUIRichText m_content;
    ZUIText m_name;
    ZUIImage m_icon;
    private FriendsWnd m_FriendsWnd;
    private ZUIImage m_imgqipao;
    private RectTransform m_imgqipaoRect;
    private RectTransform m_contentRect;
    private ZUIText m_vipLevel;
    private string m_selectedRoleId = string.Empty;

    /// <summary>
    /// Scratch size that Show overwrites with Set before assigning it, so its starting value is
    /// never read.
    /// </summary>
    private Vector2 m_bubbleSize = new Vector2(0.0f, 10f);
    /// <summary>
    /// Padding added to the content size. For example, content of 200x40 gives a bubble of 250x60.
    /// </summary>
    private Vector2 m_bubbleOffset = new Vector2(50f, 20f);

    private string m_roleId = string.Empty;

    public override void Show()
    {
        base.Show();
        CChatParam msg = datas[0] as CChatParam;
        m_selectedRoleId = msg.m_chatData.senderId;
        m_content.SetSetImageDelegate(_OnRichText);
        m_content.SetClick(_OnClike);
        m_content.parseRichDefaultString(msg.m_chatData.strContent);
        m_FriendsWnd = datas[1] as FriendsWnd;
        m_roleId = msg.m_chatData.senderId;
        // For the local role's own messages, the icon uses the local role's current profession
        // rather than the occupation stored in the message. The bubble sprite is chosen the same
        // way in both branches.
        if (m_roleId.Equals(CRole.GetInstance().GetRoleId()))
        {
            LuaUITools.SetImageSprite(m_icon, m_FriendsWnd.GetProfessionalIcon(CRole.GetInstance().GetProfession()), m_FriendsWnd.GetAtlasName());
            LuaUITools.SetImageSprite(m_imgqipao, m_FriendsWnd.GetBubbleIcon(msg.m_chatData.fashionType), m_FriendsWnd.GetBubbleAtlasName());
        }
        else
        {
            LuaUITools.SetImageSprite(m_icon, m_FriendsWnd.GetProfessionalIcon(msg.m_chatData.occupation),  m_FriendsWnd.GetAtlasName());
            LuaUITools.SetImageSprite(m_imgqipao, m_FriendsWnd.GetBubbleIcon(msg.m_chatData.fashionType), m_FriendsWnd.GetBubbleAtlasName());
        }
        // Derived from the content rect's sizeDelta as it stands after parsing, so the bubble
        // follows the parsed text's extent.
        m_bubbleSize.Set(m_contentRect.sizeDelta.x + m_bubbleOffset.x, m_contentRect.sizeDelta.y + m_bubbleOffset.y);
        m_imgqipaoRect.sizeDelta = m_bubbleSize;
        m_name.text = string.Format("{0}", msg.m_chatData.name);
        m_vipLevel.text = string.Format("{0}", msg.m_chatData.vipLevel);
    }

    void _OnClike(string arg0)
    {
        m_FriendsWnd.OnClike(arg0);
    }

    /// <summary>
    /// The delegate gives the atlas in arg2 and the sprite in arg3. They are swapped here to match
    /// SetImageSprite's (image, sprite, atlas) order used in Show.
    /// </summary>
    private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2);
    }

    public override void CacheComponents()
    {
        m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
        m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
        m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
        base.CacheComponents();
        // The rich-text content is looked up under the bubble's own path, so it sits inside the
        // bubble image.
        m_content = getChild("imgqipao/ZUIImageRichText").GetComponent<ZUIRichText>();
        m_name = getChild("texplayerID").GetComponent<ZUIText>();
        m_contentRect = m_content.GetComponent<RectTransform>();
        m_vipLevel = getChild("txtVIPLevel").GetComponent<ZUIText>();
    }
    /// <summary>
    /// Releases only the content, name and icon references after base cleanup. CacheComponents must
    /// fill them again before the next Show.
    /// </summary>
    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content = null;
        m_name = null;
        m_icon = null;
    }
}
