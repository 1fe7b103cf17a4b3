/*
 * Holds plain chat data types: per-channel chat timing values, a serializable set of the display
 * fields for one chat message, and IParam wrappers that carry chat data or keyed text through the
 * event system.
 */
using Data.Beans;
using Message;
using UnityEngine;

namespace Tower
{
    public class ChannelData
    {
        public long m_lastTime = 0;//最后一次聊天时间
        public long m_countDown = 0;//聊天冷却时间
    }

    /// <summary>
    /// System.Serializable lets Unity serializers such as JsonUtility read and write its public
    /// fields.
    /// </summary>
    [System.Serializable]
    public class ChatDataJson
    {
        public int location = 1;
        public int occupation = 0;
        public string senderId = string.Empty;
        public string name = string.Empty;
        public string strContent = string.Empty; //聊天内容不为空  系统消息，物品分享 也有聊天内容，但是不显示在好友频道
        public int vipLevel = 0;
        public int level = 0;
        public int guildJob = 0;
        public int fashionType = 0;
        public int IconType = 0;
        public int channel = 0;
        public int msgType = 0;
        public bool isMarquee = false;
        public int marqueeType = 0;
        public string strMarqueeContent = string.Empty;
        public bool isRichText = false;
        public string receiverId = string.Empty;//收信人
        public int broadcast = 0;//是否广播
        public bool isShowMsg = true; //后端发送的消息，调整位置后不展示
        public string receiverName = string.Empty;//收信人 
        public int effectId = 0;
        public int entityId = 0;
    }

    public class CChatParam : IParam
    {
        /// <summary>
        /// Null until set; m_isReading distinguishes viewing a message from receiving it.
        /// </summary>
        public Message.KChatData m_chatData = null;   
        public bool m_isReading = false;//是否查看信息，默认不是查看
    }

    //聊天内容
    public class CChatRecord : IParam
    {
        /// <summary>
        /// Pairs a key with chat text so a record can travel as an IParam.
        /// </summary>
        public string m_key = string.Empty;
        public string m_content = string.Empty;
    }
}
