/*
 * Shows the main-city chat preview as a short scrolling list of cells. Init finds the child nodes,
 * loads channel names and bubble config, subscribes to chat events and then replays the messages
 * ChatService already holds. Each message is added as a system, text or voice cell. Its height
 * comes from laying the text out in a hidden rich-text node and reading that node's height. Old
 * cells are dropped and the list scrolls to the newest. The cells receive this window and call
 * back into the public getters for channel names and bubble icons. A remove event detaches every
 * listener this window registered.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Tower;
using Data.Beans;
using System;

public class MainCityChatWnd : MonoBehaviour {

    //节点
    private ZUIList m_imgTalkList;
    private GameObject m_wordChat;
    private GameObject m_voiceChat;
    private GameObject m_texsystembiaoqian;
    /// <summary>
    /// Hidden measuring node. Text is parsed into it only so its RectTransform height can size a
    /// player text cell.
    /// </summary>
    private ZUIRichText m_tmpTxt;
    private RectTransform m_tmpTxtTransform;  
    /// <summary>
    /// Extra height added to each measured player text cell.
    /// </summary>
    private float m_bubbleOffset;//气泡的附加高度
    

    public ZUIText m_tempTxt;

    private ZUIRichText m_xitongtxt;
    private RectTransform m_xitongtxtTransform;

    //频道
    private List<string> m_channel = new List<string>(6);
    //聊天气泡底图字段
    private string m_chatBubbleAtlasName = string.Empty;
	private Dictionary<int, string> m_BubbleIcon= new Dictionary<int, string>();
	
	/// <summary>
	/// Cap checked before each add. When the list holds 6 cells, the first is removed and the new
	/// one added, so the list stays at 6.
	/// </summary>
	private int m_maxInfoLen = 5;
    /// <summary>
    /// Prepended only to the measured copy, so the measured wrapping matches a cell whose first
    /// line is indented. The cell data itself is left unchanged.
    /// </summary>
    private string m_strOffset = "　　　　　　　　　　";//解决富文本框换行后不对齐的方案
	
	/// <summary>
	/// The null checks let the node lookups survive a repeated call, but the channel and bubble
	/// collections are appended each time. Dictionary.Add throws on a key already present, so a
	/// repeated call, or duplicate t_id rows, throws there.
	/// </summary>
	public virtual void Init()
	{        
        if (m_imgTalkList == null)
        {
            m_imgTalkList = transform.FindChild("WindowContent/imgtalklist").GetComponent<ZUIList>();
        }
        m_imgTalkList.ToggleMaskAndScroll(false, true);
        if (m_wordChat==null)
        {
            m_wordChat = transform.FindChild("WindowContent/wordchat").gameObject;
            m_wordChat.gameObject.SetActive(false);
        }
        if (m_voiceChat == null)
        {
            m_voiceChat = transform.FindChild("WindowContent/voicechat").gameObject;
        }
        if (m_texsystembiaoqian == null)
        {
            m_texsystembiaoqian = transform.FindChild("WindowContent/texsystembiaoqian").gameObject;
            m_texsystembiaoqian.gameObject.SetActive(false);
        }
        if (m_tmpTxt == null)
        {
            m_tmpTxt = transform.FindChild("WindowContent/txt").GetComponent<ZUIRichText>();
        }
        if (m_tempTxt == null)
        {
            m_tempTxt = transform.FindChild("WindowContent/tempTxt").GetComponent<ZUIText>();
        }

        if (m_xitongtxt==null)
        {
            m_xitongtxt = transform.FindChild("WindowContent/xitongtxt").GetComponent<ZUIRichText>();
            m_xitongtxtTransform = m_xitongtxt.GetComponent<RectTransform>();
        }

        // Reads seven language rows in order, so channel index i maps to row 114006 + i.
        for (int i = 114006; i < 114013; i++)
        {
            t_languageBean _configBean = ConfigBean.getBean<t_languageBean, int>(i);
            m_channel.Add(_configBean.t_content);
        }
        List<t_chat_bubbleBean> _bubbleBeans = ConfigBean.getAllBean<t_chat_bubbleBean>();
        if (_bubbleBeans != null)
        {
            for (int i = 0; i < _bubbleBeans.Count; i++)
            {
                m_BubbleIcon.Add(_bubbleBeans[i].t_id, _bubbleBeans[i].t_bubble_name);
            }
            // The atlas name is taken from the first bubble row.
            m_chatBubbleAtlasName = _bubbleBeans[0].t_bubble_tuji;
        }
        m_tmpTxtTransform = m_tmpTxt.GetComponent<RectTransform>();
        Global.g_eventDispatcher.AddEventListener(EEventID.ChatMsgReceive, _OnChatMsgReceive, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.PlayVoice, _UpdateVoice, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.RemoveMsgEvent, _OnRemoveEvent, this);
        // Replays the stored history through the same handler as live messages, so the cap and
        // sizing rules apply to both.
        List<CChatParam> msgLst = ChatService.GetInstance().GetMsgList(EChannelType.All);
        if (msgLst == null)
        {
            return;
        }

        for (int i = 0; i < msgLst.Count; i++)
        {
            _OnChatMsgReceive(msgLst[i]);
        }
    }

    private void _UpdateVoice(IParam obj)
    {
        m_imgTalkList.RefreshView();
    }

    private void _OnChatMsgReceive(IParam param)
    {
        CChatParam data = param as CChatParam;
        if (m_imgTalkList.GetCellLength() > m_maxInfoLen)
        {
            m_imgTalkList.RemoveCellAt(0);
        }
        // Channel 2 becomes a system cell, measured in the system text node with 3.3 added. Other
        // channels choose by msgType: 1 is a measured text cell, 2 is a voice cell at its default
        // size. Any other msgType adds nothing, but the list still repositions.
        if (data.m_chatData.channel == 2)
        {
            m_imgTalkList.AddCell<ChatSystemItem>(m_texsystembiaoqian, new object[] { data.m_chatData.strContent, this, true, data.m_chatData.senderId });
            m_xitongtxt.parseRichDefaultString(data.m_chatData.strContent);
            m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength() - 1, -1, m_xitongtxtTransform.sizeDelta.y + 3.3f);
        }
        else
        {
            if (data.m_chatData.msgType == 1)
            {
                m_imgTalkList.AddCell<ChatMainText>(m_wordChat, new object[] { data, this,true });
                m_tmpTxt.parseRichDefaultString(m_strOffset+data.m_chatData.strContent);
                m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength() - 1, -1, m_tmpTxtTransform.sizeDelta.y + m_bubbleOffset);
            }
            else if(data.m_chatData.msgType==2)
            {
                m_imgTalkList.AddCell<ChatVoice>(m_voiceChat, new object[] { data, this,true });

            }
        }

        m_imgTalkList.Reposition();
        if (m_imgTalkList.GetCellLength() > 0)
        {
            // Scrolls to the last cell so the newest message is in view.
            m_imgTalkList.GotoIndex(m_imgTalkList.GetCellLength() - 1);
        }
    }

    //获取频道
    public string GetChannel(int id)
    {
        // An index outside the loaded channel list returns a fixed error string instead of
        // throwing.
        if (id >= 0 && id < m_channel.Count)
        {
            return m_channel[id];
        }
        return "错误";
    }

    public void OnClike(string data)
    {
    }

    //职业表接口
    public string GetProfessionalIcon(int id)
    {
        return string.Empty;
    }

    //获取图集
    public string GetAtlasName()
    {
        return string.Empty;
    }

    //气泡底图接口
    public string GetBubbleIcon(int id)
    {
		// An id with no bubble row returns an empty string.
		if(m_BubbleIcon.ContainsKey(id))
		{
        	return m_BubbleIcon[id];
		}
		return string.Empty;
    }

    public string GetBubbleAtlasName()
    {
        return m_chatBubbleAtlasName;
    }

    private void _OnRemoveEvent(IParam param)
    {
        // Removes every listener this object registered, including the three added in Init.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
