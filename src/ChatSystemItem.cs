/*
 * Renders a system notice row either in the main-city list or in the full chat window, chosen by
 * the bool in datas[2]. datas[0] holds the rich-text message, and datas[1] holds the ChatWnd used
 * for link clicks. datas[3] is compared with the string "-999" to pick the label text from the
 * language table. CacheComponents also reads datas[2], so the data must be assigned before the
 * components are cached.
 */
using UnityEngine;
using Tower;
public class ChatSystemItem :ZUIListCellView
{
    private ZUIRichText m_content;
    private ZUIImage m_imgBg;
    private ZUIText m_txt;
    private ZUIText texbiaoqian;
    private ChatWnd m_ChatWnd;

    public override void Show()
    {
        base.Show();
        m_content.parseRichDefaultString((string)datas[0]);
        // Main-city layout: a tag label plus a background image, which is looked up again on every
        // Show.
        if ((bool)datas[2])
        {
            m_imgBg = getChild("imgWorld").GetComponent<ZUIImage>();
            // object.Equals is true only when datas[3] is the string "-999". Any other value or
            // type takes the else branch.
            if (datas[3].Equals("-999"))
            {
                texbiaoqian.text = ConfigBean.getBean<Data.Beans.t_languageBean, int>(114012).t_content;
                _ShowMsgBgImg(EChannelType.Party);

            }
            else
            {
                texbiaoqian.text = ConfigBean.getBean<Data.Beans.t_languageBean, int>(114008).t_content;
                // System has no case in _ShowMsgBgImg, so this path leaves the background sprite
                // as it was.
                _ShowMsgBgImg(EChannelType.System);
            }
        }
        else
        {
            // m_ChatWnd is set only in this layout, so only these rows pass link clicks on to a
            // window.
            m_ChatWnd = datas[1] as ChatWnd;
            if (datas[3].Equals("-999"))
            {
                m_txt.text = ConfigBean.getBean<Data.Beans.t_languageBean, int>(114032).t_content;
            }
            else
            {
                m_txt.text = ConfigBean.getBean<Data.Beans.t_languageBean, int>(114031).t_content;

            }
        }
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        
        // m_txt comes from the cell root in both layouts. texbiaoqian is looked up only in the
        // main-city layout and stays null otherwise.
        m_txt = ShowObj.GetComponent<ZUIText>();

        if ((bool)datas[2])
        {
            texbiaoqian = getChild("texbiaoqian").GetComponent<ZUIText>();
        }
        else
        {
            m_txt = ShowObj.GetComponent<ZUIText>();
        }
        m_content = getChild("texsystemcontent").GetComponent<ZUIRichText>();
        // The image delegate and the click handler are attached once at cache time and reused by
        // every later Show.
        m_content.SetSetImageDelegate(_OnRichText);
        m_content.SetClick(_OnClike);
    }

    private void _OnClike(string arg0)
    {
        // Drops the click when no ChatWnd has been set, which is the case for every main-city row.
        if (m_ChatWnd != null)
        {
            m_ChatWnd.OnClike(arg0);
        }
    }
    private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        // The sprite name is passed before the atlas name, matching SetImageSprite's order.
        LuaUITools.SetImageSprite(arg1, arg3,arg2,false);
    }
    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content = null;
    }

    private void _ShowMsgBgImg(EChannelType channelType)
    {
        switch (channelType)
        {
            case EChannelType.World:
                {
                    LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell1", "ui_common", false);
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
