/*
 * Client chat service. Outgoing text and voice messages are built from the local role and checked
 * against per-channel cooldowns, a ban time and a world-send quota before going out through
 * YoumeIMManager. Trumpet messages take a detour: they are queued, and each one is sent only after
 * the game server confirms it. Incoming messages come as game-server packets or as IM JSON passed
 * to IMResReceiveData. Each one is filtered, dispatched as a private-chat event, or kept in
 * bounded per-channel and combined histories before ChatMsgReceive is raised. InitService must run
 * first, because it loads the limits and the cooldown table that the send path reads; while
 * banned, messages are looped back locally instead of sent.
 */
namespace Tower
{
    using Data.Beans;
    using System;
    using System.Collections.Generic;
    using UnityEngine;


    public class ChatService
    {
        /// <summary>
        /// Keys are role ids and the value is always 1. It is filled from JSON and from pull-in
        /// replies, but the incoming-message filters ask FriendsService instead.
        /// </summary>
        private Dictionary<string, int> m_blackList = new Dictionary<string, int>();
        /// <summary>
        /// Histories keyed by channel number after the system-channel remap. Each list is capped at
        /// m_channelMax by dropping its oldest entry before adding.
        /// </summary>
        private Dictionary<int, List<CChatParam>> m_chatChannelMsg = new Dictionary<int, List<CChatParam>>();
        /// <summary>
        /// Both defaults are replaced by config values in InitData.
        /// </summary>
        private int m_channelMax = 5;
        private int m_maxChatMsgLeng = 20;
        /// <summary>
        /// Combined history across channels, capped at m_maxChatMsgLeng with the same drop-oldest
        /// rule.
        /// </summary>
        private List<CChatParam> m_allChatMsg = new List<CChatParam>();
        /// <summary>
        /// Holds at most one entry, because AddChatRecord clears the list before adding.
        /// </summary>
        private List<CChatRecord> m_chatRecord = new List<CChatRecord>();
        /// <summary>
        /// Remaining world-channel sends. It is decremented on a successful world voice send or a
        /// confirmed server chat, and set to 0 when the server refuses.
        /// </summary>
        private int m_worldChatRemainNum = 20;
        /// <summary>
        /// FIFO of trumpet (marquee) messages waiting for server approval. SendTempChatData or a
        /// refused ResUseTrumpet removes the head.
        /// </summary>
        private List<Message.ReqSendData> m_tempChatDataList = new List<Message.ReqSendData>();
        /// <summary>
        /// Per-channel cooldown: m_countDown and m_lastTime, both in milliseconds. Channels missing
        /// from the table have no cooldown and are never stamped.
        /// </summary>
        private Dictionary<EChannelType, ChannelData> m_channelTime = new Dictionary<EChannelType, ChannelData>();
        private static ChatService instance;
        private int m_showBubbleMapId;
        /// <summary>
        /// Voice message waiting for its speech-to-text result. _ConversionMsg or _DelaySendVoice
        /// sends it and then resets it to null.
        /// </summary>
        private Message.ReqSendData m_waitingSendData;
        /// <summary>
        /// When non-zero, _ConversionMsg removes this timer before sending the waiting voice
        /// message.
        /// </summary>
        private ulong m_timerId;
        private int m_lastTabs;
        /// <summary>
        /// Once either counter becomes 1, CReqTostrongData stops sending for that channel; nothing
        /// in this class resets them.
        /// </summary>
        private int m_guildChatNum;
        private int m_worldChatNum;
        /// <summary>
        /// Millisecond timestamp; the ban lasts while it is later than the current time, so 0 means
        /// not banned.
        /// </summary>
        private long m_bannedTime;

        public ChatService()
        {
        }

        /// <summary>
        /// Created lazily on first call; every caller shares this one instance and its state.
        /// </summary>
        public static ChatService GetInstance()
        {
            if (instance == null)
                instance = new ChatService();

            return instance;
        }

        public void InitService()
        {
            // Every listener is registered with this as owner, so UninitService removes them all
            // with one call.
            Global.g_eventDispatcher.AddEventListener((EEventID)Message.ResReceiveData.MsgID.eMsgID, _ResReceiveData, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)Message.ResPullinBlacklist.MsgID.eMsgID, _ResPullinBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)Message.ResPushoutBlacklist.MsgID.eMsgID, _ResPushoutBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)Message.ResReceiveOfflineData.MsgID.eMsgID, _ResReceiveOfflineData, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)Message.ResUseTrumpet.MsgID.eMsgID, _ResUseTrumpet, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)BaseEvent.S2C_CHAT, _ResChat, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)BaseEvent.S2C_SETCHATNUM, _ResSetChatNum, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)BaseEvent.S2C_SILENT, _ResSilent, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ConversionMsg, _ConversionMsg, this);
            // Loads config only after the listeners are in place; the send path relies on
            // m_channelTime being filled here.
            InitData();
        }

        public void _ResSilent(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            Message.ResSilent msg = Message.MessageTools.deserialize<Message.ResSilent>(netParam.m_content as byte[], netParam.m_len);
            // The server sends the ban end as a string; long.Parse throws if it is not numeric.
            m_bannedTime = long.Parse(msg.time);
        }

        private void _ResSetChatNum(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            Message.ResSetChatNum msg = Message.MessageTools.deserialize<Message.ResSetChatNum>(netParam.m_content as byte[], netParam.m_len);
            // Server value replaces the local quota outright, including raising it again after a
            // refusal zeroed it.
            m_worldChatRemainNum = msg.num;          
        }

        public void InitChatNum(int num)
        {
            m_worldChatRemainNum = num;
        }

        private void _ResChat(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            Message.ResChat msg = Message.MessageTools.deserialize<Message.ResChat>(netParam.m_content as byte[], netParam.m_len);

            // Success spends one world send and releases the head of the trumpet queue. Refusal
            // zeroes the quota, so world voice sends are blocked until the server or InitChatNum
            // sets it again.
            if (msg.success)
            {
                --m_worldChatRemainNum;
                SendTempChatData();
            }
            else
            {
                m_worldChatRemainNum = 0;
                LuaBrigde.GetInstance().OpenButtonTips(1);
            }
        }

        /// <summary>
        /// Clears the message histories, the blacklist and the cooldown table. The trumpet
        /// queue, the quota and the send-strategy counters survive.
        /// </summary>
        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_blackList.Clear();
            m_chatChannelMsg.Clear();
            m_allChatMsg.Clear();
            m_channelTime.Clear();
        }

        private void InitData()
        {
            // The int parameter of these two global rows becomes the per-channel cap and the
            // combined-list cap.
            var channelMax = ConfigBean.getBean<t_globalBean, int>(10104);
            m_channelMax = channelMax.t_int_param;

            var channelLength = ConfigBean.getBean<t_globalBean, int>(10106);
            m_maxChatMsgLeng = channelLength.t_int_param;

            var data = ConfigBean.getBean<t_globalBean, int>(10379);
            if (data != null)
            {
                // Format is "channel+countdownMs" entries joined by ';'. For example
                // "1+5000;3+10000" gives channel 1 a 5 s cooldown and channel 3 a 10 s one.
                var temp = data.t_string_param.Split(';');
                foreach (var item in temp)
                {
                    var temp2 = item.Split('+');
                    if (temp2.Length != 2)
                    {
                        Debuger.Err("频道倒计时配置错误");
                        // A malformed entry stops parsing; entries read before it are kept. A
                        // repeated channel number makes Dictionary.Add throw.
                        break;
                    }

                    var tempChannelData = new ChannelData();
                    tempChannelData.m_countDown = int.Parse(temp2[1]);
                    tempChannelData.m_lastTime = 0;
                    // m_lastTime 0 means no send yet, so the channel starts with no cooldown.
                    m_channelTime.Add((EChannelType)int.Parse(temp2[0]), tempChannelData);
                }
            }
        }

        public void InitByJson(SimpleJSON.JSONArray blackList)
        {
            // Replaces the whole list; a duplicate roleId in the JSON makes Add throw.
            m_blackList.Clear();
            for (int i = 0; i < blackList.Count; i++)
            {
                m_blackList.Add(blackList[i]["roleId"], 1);
            }
        }

        public void AddChatRecord(string key, string str)
        {
            var tempChatRecord = new CChatRecord();
            tempChatRecord.m_key = key;
            tempChatRecord.m_content = str;
            m_chatRecord.Clear();
            m_chatRecord.Add(tempChatRecord);
        }

        public List<CChatRecord> GetChatRecord()
        {
            return m_chatRecord;
        }

        private void _DelaySendVoice(IParam obj)
        {
            // Fallback path for when conversion text never arrives. The content becomes the
            // TooFast language text, or a built-in phrase if that row is missing, and the message
            // is still sent.
            if (m_waitingSendData != null)
            {
                t_languageBean bean = ConfigBean.getBean<t_languageBean, int>((int)CChatPublic.ELangType.TooFast);
                if (bean != null)
                {
                    m_waitingSendData.data.strContent = bean.t_content;
                }
                else
                {
                    m_waitingSendData.data.strContent = "我听不懂你在说什么!!!";
                }
                _SendVoice(m_waitingSendData);
                m_waitingSendData = null;
            }
            else
            {
                Debuger.Err("等待转换数据异常--------------");
            }
        }

        private void _ConversionMsg(IParam obj)
        {
            // Cancels the pending timer so the fallback cannot send the same message a second
            // time.
            if (m_timerId != 0)
            {
                CTimerManager.GetInstance().RemoveId(m_timerId);
            }
            if (m_waitingSendData != null)
            {
                StaticParam.ChatContentParam contentParam = obj as StaticParam.ChatContentParam;
                // If the event carries no ChatContentParam, the message is sent with whatever
                // content it already had.
                if (contentParam != null)
                {
                    m_waitingSendData.data.strContent = contentParam.m_content;
                }
                _SendVoice(m_waitingSendData);
                m_waitingSendData = null;
            }
            else
            {
                Debuger.Err("转换数据被丢弃--------------");
            }
        }

        private void _SendVoice(Message.ReqSendData msg)
        {
            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_SEND_DATA, bytes);

            // Stamps the cooldown only after the packet is handed to the network manager.
            if (m_channelTime.ContainsKey((EChannelType)msg.data.channel))
            {
                m_channelTime[(EChannelType)msg.data.channel].m_lastTime = TimeUtils.currentMilliseconds();
            }
        }

        /// <summary>
        /// 聊天请求
        /// </summary>
        /// <param name="channelType">频道类型</param>
        /// <param name="msgType">消息类型</param>
        /// <param name="receiverId">接收者ID</param>
        /// <param name="receiverName">接收者昵称</param>
        /// <param name="strContent">消息内容</param>
        /// <param name="bytesContent">图片字节流</param>
        public bool ReqSendData(int channelType, int msgType, string strContent,
            byte[] bytesContent = null, string receiverId = "-1", string receiverName = "")
        {
            //去掉聊天内容中的回车
            strContent = ChatTools.RemoveEnterKey(strContent);

            // ChatDataBuild maps the all tab to world, so kData.channel can differ from
            // channelType from here on.
            var kData = ChatDataBuild(channelType, msgType, strContent, bytesContent, receiverId, receiverName);

            // A positive value is the remaining whole seconds of cooldown; in that case the send
            // is refused and any voice recording in progress is cancelled. The cooldown is the one
            // of the channel the message goes out on (the all tab sends on world).
            int retn = GetChannelCD((EChannelType)kData.channel);
            if (retn > 0)
            {
                string tipStr = "秒后可以发送消息";
                t_languageBean row = ConfigBean.getBean<t_languageBean, int>(123326);
                if (row != null)
                {
                    tipStr = row.t_content;
                }
                // For example, 3 seconds left gives "3" followed by the configured tip text.
                LuaBrigde.GetInstance().ShowTip(1, string.Format("{0}{1}", retn, tipStr));

                if (msgType == CChatPublic.CHAT_MESSAGE_TYPE_VOICE)
                {
                    YoumeIMManager.GetInstance().CancleAudioMessage();
                }
                return false;
            }
            var reqMsg = new Message.ReqSendData();
     
            reqMsg.data = kData;
            reqMsg.data.isShowMsg = true;

            // Trumpet sends are queued and only go out after the server approves ReqUseTrumpet.
            // Returning true here means queued, not delivered, and no cooldown is stamped yet.
            if (channelType == CChatPublic.CHAT_TYPE_MAX)
            {
                reqMsg.data.isMarquee = true;
                m_tempChatDataList.Add(reqMsg);
                ReqUseTrumpet();
                return true;
            }

            YIMEngine.ErrorCode code;
            string temp = ChatDataToJson(kData);
            if (msgType == CChatPublic.CHAT_MESSAGE_TYPE_VOICE)
            {
                // Voice is rejected while banned or when world quota is spent; the recording is
                // cancelled in both cases so it is not left open.
                if (IsBanned())
                {
                    YoumeIMManager.GetInstance().CancleAudioMessage();
                    return false;
                }
                if (m_worldChatRemainNum <= 0 && kData.channel == CChatPublic.CHAT_TYPE_WORLD)
                {
                    YoumeIMManager.GetInstance().CancleAudioMessage();
                    LuaBrigde.GetInstance().OpenButtonTips(1);
                    return false;
                }
                // Stopping the recording sends it with the JSON attached; quota drops only when
                // that succeeds on the world channel.
                code = YoumeIMManager.GetInstance().StopAudioMessage(ChatDataToJson(kData));
                if (code == YIMEngine.ErrorCode.Success && kData.channel == CChatPublic.CHAT_TYPE_WORLD)
                    --m_worldChatRemainNum;
            }
            else
            {
                // 屏蔽语音和文字聊天
                if (IsBanned())
                {
                    // While banned, nothing reaches the IM service. The JSON is stored and fed
                    // straight into IMResReceiveData, so only the sender sees the message, and the
                    // call counts as a success.
                    code = YIMEngine.ErrorCode.Success;
                    YoumeIMManager.GetInstance().SetLastParam(ChatDataToJson(kData));
                    IMResReceiveData(YoumeIMManager.GetInstance().lastAudioParam);
                }
                else
                {
                    // The IM send uses the caller's channelType, which is not remapped from all to
                    // world, while the JSON carries kData.channel.
                    code = YoumeIMManager.GetInstance().SendTextMessage(channelType, msgType, temp, receiverId);
                    YoumeIMManager.GetInstance().SetLastParam(ChatDataToJson(kData));
                }
            }

         
            if (code == YIMEngine.ErrorCode.Success)
            {
                // Reached only on success. The cooldown is stamped and RefreshChannelActiveState
                // is raised only for channels in the cooldown table.
                CReqTostrongData(channelType);

                if (m_channelTime.ContainsKey((EChannelType)kData.channel))
                {
                    m_channelTime[(EChannelType)kData.channel].m_lastTime = TimeUtils.currentMilliseconds();

                    Global.g_eventDispatcher.DispatchEvent(EEventID.RefreshChannelActiveState);
                }
                return true;
            }
            else
                return false;
        }

        public Message.KChatData ChatDataBuild(int channelType, int msgType, string strContent, 
            byte[] bytesContent = null, string receiverId = "-1", string receiverName = "")
        {
            var kData = new Message.KChatData();
            // Sender fields come from the local role singleton; fashionType is fixed at 1.
            kData.senderId = CRole.GetInstance().GetRoleId();
            kData.name = CRole.GetInstance().GetNickname();
            kData.occupation = CRole.GetInstance().GetProfession();
            kData.vipLevel = CRole.GetInstance().GetVipLevel();
            kData.level = CRole.GetInstance().GetLevel();
            kData.fashionType = 1;
            // Guild job is filled only for guild-channel messages from a role that holds an
            // office.
            if (channelType == CChatPublic.CHAT_TYPE_GUILD && CRole.GetInstance().GetGuildJob() != CGuildData.OFFICE_NULL)
                kData.guildJob = CRole.GetInstance().GetGuildJob();
            if (channelType == CChatPublic.CHAT_TYPE_ALL)
                channelType = CChatPublic.CHAT_TYPE_WORLD;
            kData.channel = channelType;
            kData.msgType = msgType;
            kData.strContent = strContent;
            kData.receiverId = receiverId;
            kData.receiverName = receiverName;
            kData.isRichText = true;

            return kData;
        }

        public int GetChannelCD(EChannelType currentChannel)
        {
            if (!m_channelTime.ContainsKey(currentChannel))
                return 0;
            // The sum is the moment the cooldown ends. Dividing by 1000 truncates toward zero, so
            // under one second of remaining cooldown yields 0 and the send is allowed. A channel
            // never used (m_lastTime 0) is long past its end.
            return -(int)(TimeUtils.CalculateDelta(m_channelTime[currentChannel].m_lastTime + m_channelTime[currentChannel].m_countDown) / 1000L);
        }


        public void SystemChatNumDataBuild()
        {
        }

        public void ReqChatLog(int type)
        {

        }

        /// <summary>
        /// 加入房间
        /// </summary>
        /// <param name="roomId"></param>
        public void ReqEnterRoom(string roomId)
        {
            // A null or empty id is logged and ignored.
            if (string.IsNullOrEmpty(roomId))
            {
                Debuger.Log("请求进入房间为空");
                return;
            }

            YoumeIMManager.GetInstance().JoinChatRoom(10, roomId);
        }

        /// <summary>
        /// 离开房间
        /// </summary>
        /// <param name="roomId"></param>
        public void ReqLeaveRoom(string roomId)
        {
            // roomId is not used; leaving uses the same first argument, 10, that joining uses.
            YoumeIMManager.GetInstance().LeaveChatRoom(10);
        }

        private void _ChatData(Message.ResReceiveData msg)
        {
            CChatParam tempCChatParam = new CChatParam();
            tempCChatParam.m_chatData = msg.data;
            tempCChatParam.m_isReading = false;

            // When isShowMsg is false, storage and events are skipped, but the marquee block below
            // still runs.
            if (tempCChatParam.m_chatData.isShowMsg)
            {
                // 黑名单玩家聊天
                if (FriendsService.GetInstance().GetIsBlackList(msg.data.senderId))
                    return;

                // 私人聊天事件派发
                if (msg.data.channel == CChatPublic.CHAT_TYPE_PRIVATE)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, tempCChatParam);
                    return;
                }

                if (msg.data.channel == CChatPublic.CHAT_TYPE_SCENE || msg.data.channel == CChatPublic.CHAT_TYPE_SCENE_BUBBLE)
                {
                    // Scene and bubble messages are kept only when the sender entity id resolves
                    // to a CPlayer in the entity manager.
                    var tempEntiy = CEntityManager.GetInstance().GetEntity(msg.entity) as CPlayer;
                    if (tempEntiy == null)
                    {
                        Debug.Log("不是同屏玩家消息被抛弃");
                        return;
                    }
                }

                int realChannel = msg.data.channel;
                // System messages are filed by sender id: GM goes to the guild list, system to
                // channel 3, orange to world, and any other sender stays on the system channel.
                if (msg.data.channel == CChatPublic.CHAT_TYPE_SYSTEM)// 系统频道换频
                {
                    if (msg.data.senderId.Equals(CChatPublic.SENDER_ID_GM))
                    {
                        realChannel = CChatPublic.CHAT_TYPE_GUILD;
                    }
                    else if (msg.data.senderId.Equals(CChatPublic.SENDER_ID_SYSTEM))
                    {
                        realChannel = 3;
                    }
                    else if (msg.data.senderId.Equals(CChatPublic.SENDER_ID_SYSTEM_ORANGE))
                    {
                        realChannel = CChatPublic.CHAT_TYPE_WORLD;
                    }
                }

                // 场景气泡消息
                if (msg.data.channel == CChatPublic.CHAT_TYPE_SCENE_BUBBLE)
                {
                    // Bubbles are never stored in a history. Only msgType 1 raises SceneChatMsg on
                    // the sender entity.
                    if (msg.data.msgType == 1)
                    {
                        var tempEntiy = CEntityManager.GetInstance().GetEntity(msg.entity) as CPlayer;
                        if (tempEntiy != null)
                        {
                            // sChatContentParam is a shared static object, so the next bubble
                            // overwrites it and listeners must read it during dispatch.
                            StaticParam.sChatContentParam.m_type = msg.data.channel;
                            StaticParam.sChatContentParam.m_content = msg.data.strContent;
                            tempEntiy.GetEventDispatcher().DispatchEvent(EEventID.SceneChatMsg, StaticParam.sChatContentParam);
                        }
                    }
                    return;
                }

                if (m_chatChannelMsg.ContainsKey(realChannel))
                {
                    // With a cap of 5 and 5 stored, the oldest is removed before the add, so the
                    // list stays at 5.
                    if (m_chatChannelMsg[realChannel].Count >= m_channelMax)
                    {
                        m_chatChannelMsg[realChannel].RemoveAt(0);
                    }
                }
                else
                {
                    List<CChatParam> tempMsgList = new List<CChatParam>();
                    m_chatChannelMsg.Add(realChannel, tempMsgList);
                }

                m_chatChannelMsg[realChannel].Add(tempCChatParam);
                //跑马灯添加到世界聊天
                if (realChannel == CChatPublic.CHAT_TYPE_MAX)
                {
                    if (m_chatChannelMsg.ContainsKey(CChatPublic.CHAT_TYPE_WORLD))
                    {
                        if (m_chatChannelMsg[CChatPublic.CHAT_TYPE_WORLD].Count >= m_channelMax)
                        {
                            m_chatChannelMsg[CChatPublic.CHAT_TYPE_WORLD].RemoveAt(0);
                        }
                    }
                    else
                    {
                        List<CChatParam> tempMsgList = new List<CChatParam>();
                        m_chatChannelMsg.Add(CChatPublic.CHAT_TYPE_WORLD, tempMsgList);
                    }

                    m_chatChannelMsg[CChatPublic.CHAT_TYPE_WORLD].Add(tempCChatParam);
                }

                // The combined list receives every stored message once, whatever its channel.
                if (m_allChatMsg.Count >= m_maxChatMsgLeng)
                {
                    m_allChatMsg.RemoveAt(0);
                }
                m_allChatMsg.Add(tempCChatParam);

                Global.g_eventDispatcher.DispatchEvent(EEventID.ChatMsgReceive, tempCChatParam);
            }

            // Marquee display uses the shared static sChatMarqueeParam. strMarqueeContent wins
            // over strContent when it is not empty.
            if (msg.data.isMarquee)
            {
                StaticParam.sChatMarqueeParam.m_name = msg.data.name;
                StaticParam.sChatMarqueeParam.m_vip = msg.data.vipLevel;
                if (string.IsNullOrEmpty(msg.data.strMarqueeContent))
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strContent;
                else
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strMarqueeContent;
                StaticParam.sChatMarqueeParam.m_type = msg.data.channel;
                StaticParam.sChatMarqueeParam.m_posType = msg.data.location;
                StaticParam.sChatMarqueeParam.m_marType = msg.data.marqueeType;
                Global.g_eventDispatcher.DispatchEvent(EEventID.OpenMarquee, StaticParam.sChatMarqueeParam);
            }

        }

        public void InitBannedTime(long time)
        {
            m_bannedTime = time;
        }

        public Message.ResReceiveData ChatJsonToData(string str)
        {
            // JsonUtility throws on malformed input; the exception is caught in IMResReceiveData.
            // requestID, voicePath, voiceTime and strMarqueeContent are not read from the JSON.
            ChatDataJson tempChatDataJson = JsonUtility.FromJson<ChatDataJson>(str);
            Message.ResReceiveData tempReqData = new Message.ResReceiveData();
            Message.KChatData tempKChatData = new Message.KChatData();

            tempKChatData.IconType = tempChatDataJson.IconType;
            tempKChatData.broadcast = tempChatDataJson.broadcast;
            tempKChatData.channel = tempChatDataJson.channel;
            tempKChatData.effectId = tempChatDataJson.effectId;
            tempKChatData.fashionType = tempChatDataJson.fashionType;
            tempKChatData.guildJob = tempChatDataJson.guildJob;
            tempKChatData.isMarquee = tempChatDataJson.isMarquee;
            tempKChatData.isRichText = tempChatDataJson.isRichText;
            tempKChatData.level = tempChatDataJson.level;
            tempKChatData.location = tempChatDataJson.location;
            tempKChatData.broadcast = tempChatDataJson.broadcast;
            tempKChatData.msgType = tempChatDataJson.msgType;
            tempKChatData.marqueeType = tempChatDataJson.marqueeType;
            tempKChatData.vipLevel = tempChatDataJson.vipLevel;
            tempKChatData.strContent = tempChatDataJson.strContent;
            tempKChatData.name = tempChatDataJson.name;
            tempKChatData.senderId = tempChatDataJson.senderId;
            tempKChatData.receiverId = tempChatDataJson.receiverId;
            tempKChatData.occupation = tempChatDataJson.occupation;
            tempKChatData.isShowMsg = tempChatDataJson.isShowMsg;
            tempKChatData.receiverName = tempChatDataJson.receiverName;

            tempReqData.data = tempKChatData;
            // entityId was written by ChatDataToJson from the sender's own role, and _ChatData
            // uses it to find the scene sender.
            tempReqData.entity = tempChatDataJson.entityId;
            return tempReqData;
        }

        // IM 响应
        public int IMResReceiveData(string str, string speechContent = "",
            ulong requestID = 0, string voicePath = "", int voiceTime = 0)
        {
            // Returns the parsed message's channel, or 0 when parsing or handling threw.
            int channelType = 0;
            try
            {
                var reqMsg = ChatJsonToData(str);
                if (requestID != 0)
                    reqMsg.data.requestID = requestID;
                if (!string.IsNullOrEmpty(voicePath))
                    reqMsg.data.voicePath = voicePath;
                // Non-empty recognised speech replaces the text content; voiceTime is always
                // overwritten, even with 0.
                if (!string.IsNullOrEmpty(speechContent))
                    reqMsg.data.strContent = speechContent;
                reqMsg.data.voiceTime = voiceTime;
                _ChatData(reqMsg);

                channelType = reqMsg.data.channel;
            }
            catch (Exception e)
            {
                Debuger.Err(str);
                Debuger.Err(e.Message, e.StackTrace);
                channelType = 0;
            }
            return channelType;
        }

        private void _ResReceiveData(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            // Server-pushed path. It does not check isShowMsg and has no scene or bubble handling,
            // and only the GM sender is remapped, to guild. ChatMsgReceive fires after the marquee
            // here, but before it in _ChatData.
            Message.ResReceiveData msg = Message.MessageTools.deserialize<Message.ResReceiveData>(netParam.m_content as byte[], netParam.m_len);
            // 黑名单玩家聊天
            if (FriendsService.GetInstance().GetIsBlackList(msg.data.senderId))
                return;

            //去掉聊天内容中的回车
            msg.data.strContent = ChatTools.RemoveEnterKey(msg.data.strContent);

            var tempCChatParam = new CChatParam();
            tempCChatParam.m_chatData = msg.data;
            tempCChatParam.m_isReading = false;
            // 私人聊天事件派发
            if (msg.data.channel == CChatPublic.CHAT_TYPE_PRIVATE)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, tempCChatParam);
                return;
            }

            int realChannel = msg.data.channel;
            if (msg.data.channel == CChatPublic.CHAT_TYPE_SYSTEM && msg.data.senderId.Equals(CChatPublic.SENDER_ID_GM))   // 系统频道换频
                realChannel = CChatPublic.CHAT_TYPE_GUILD;

            if (m_chatChannelMsg.ContainsKey(realChannel))
            {
                if (m_chatChannelMsg[realChannel].Count >= m_channelMax)
                {
                    m_chatChannelMsg[realChannel].RemoveAt(0);
                }
            }
            else
            {
                List<CChatParam> tempMsgList = new List<CChatParam>();
                m_chatChannelMsg.Add(realChannel, tempMsgList);
            }

            m_chatChannelMsg[realChannel].Add(tempCChatParam);

            if (m_allChatMsg.Count >= m_maxChatMsgLeng)
            {
                m_allChatMsg.RemoveAt(0);
            }
            m_allChatMsg.Add(tempCChatParam);

            if (msg.data.isMarquee)
            {
                StaticParam.sChatMarqueeParam.m_name = msg.data.name;
                StaticParam.sChatMarqueeParam.m_vip = msg.data.vipLevel;
                if (string.IsNullOrEmpty(msg.data.strMarqueeContent))
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strContent;
                else
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strMarqueeContent;
                StaticParam.sChatMarqueeParam.m_type = msg.data.channel;
                Global.g_eventDispatcher.DispatchEvent(EEventID.OpenMarquee, StaticParam.sChatMarqueeParam);
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.ChatMsgReceive, tempCChatParam);
        }

        public void ReqPullinBlacklist(string roleId)
        {
            Message.ReqPullinBlacklist msg = new Message.ReqPullinBlacklist();
            msg.roleId = roleId;

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_PULLIN_BLACKLIST, bytes);

        }

        private void _ResPullinBlacklist(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            Message.ResPullinBlacklist msg = Message.MessageTools.deserialize<Message.ResPullinBlacklist>(netParam.m_content as byte[], netParam.m_len);
            // A role id already present is ignored, so repeated replies are harmless.
            if (m_blackList.ContainsKey(msg.roleID) == false)
            {
                m_blackList.Add(msg.roleID, 1);
            }

        }

        public void ReqPushoutBlacklist(string roleId)
        {
            Message.ReqPushoutBlacklist msg = new Message.ReqPushoutBlacklist();
            msg.roleId = roleId;

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_PUSHOUT_BLACKLIST, bytes);
        }

        private void _ResPushoutBlacklist(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;
            Message.ResPushoutBlacklist msg = Message.MessageTools.deserialize<Message.ResPushoutBlacklist>(netParam.m_content as byte[], netParam.m_len);
        }

        private void _ResReceiveOfflineData(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;

            Message.ResReceiveOfflineData msg = Message.MessageTools.deserialize<Message.ResReceiveOfflineData>(netParam.m_content as byte[], netParam.m_len);
            // Only private offline messages are forwarded; offline messages on other channels are
            // neither stored nor shown.
            for (int i = 0; i < msg.dataList.Count; i++)
            {
                // 黑名单玩家聊天
                if (FriendsService.GetInstance().GetIsBlackList(msg.dataList[i].senderId))
                    continue;

                msg.dataList[i].strContent = ChatTools.RemoveEnterKey(msg.dataList[i].strContent);
                CChatParam tempCChatParam = new CChatParam();
                tempCChatParam.m_chatData = msg.dataList[i];
                tempCChatParam.m_isReading = false;

                // 私人聊天事件派发
                if (msg.dataList[i].channel == CChatPublic.CHAT_TYPE_PRIVATE)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, tempCChatParam);
                }
            }

        }

        public List<CChatParam> GetMsgList(EChannelType type)
        {
            // Returns the live internal list, not a copy; a channel with no messages yet gives
            // null.
            if (type == EChannelType.All)
                return m_allChatMsg;
            if (!m_chatChannelMsg.ContainsKey((int)type))
                return null;

            return m_chatChannelMsg[(int)type];
        }

        /// <summary>
        /// 邀请好友加入队伍
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqInviteTeam(string roleId)
        {
            Message.ReqInviteTeam msg = new Message.ReqInviteTeam();
            // Wraps the single role id into the request's id list.
            msg.roleIds.Add(roleId);

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_INVITE_TEAM, bytes);
        }
        /// <summary>
        /// 注入邀请
        /// </summary>
        /// <param name="teamId"></param>
        public void ReqInjectTeam(int teamId)
        {
            Message.ReqInjectTeam msg = new Message.ReqInjectTeam();
            msg.teamIds.Add(teamId);

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_INJECT_TEAM, bytes);
        }

        public Dictionary<string, int> GetBlackList()
        {
            return m_blackList;
        }

        public void Get()
        {
        }

        public void ReqUseTrumpet()
        {
            Message.ReqUseTrumpet msg = new Message.ReqUseTrumpet();
            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_USE_TRUMPET, bytes);
        }

        public void _ResUseTrumpet(IParam param)
        {
            var netParam = param as StaticParam.CNetworkByte;
            Message.ResUseTrumpet msg = Message.MessageTools.deserialize<Message.ResUseTrumpet>(netParam.m_content as byte[], netParam.m_len);
            // Approval sends the head of the trumpet queue. Refusal drops the head unsent and
            // shows the text of language row 114022.
            if (msg.success)
            {
                SendTempChatData();
            }
            else
            {
                if (m_tempChatDataList.Count > 0)
                    m_tempChatDataList.RemoveAt(0);
                LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(114022).t_content);
            }
        }

        private void SendTempChatData()
        {
            if (m_tempChatDataList == null)
                return;
            if (m_tempChatDataList.Count == 0)
                return;

            var reqMsg = m_tempChatDataList[0];
            string temp = ChatDataToJson(reqMsg.data);
            // The head is removed before sending, so a failed IM send is not retried.
            m_tempChatDataList.RemoveAt(0);

            YoumeIMManager.GetInstance().SetLastParam(temp);
            YIMEngine.ErrorCode code;

            // 屏蔽语音和文字聊天
            if (IsBanned())
            {
                code = YIMEngine.ErrorCode.Success;
                int channelType = IMResReceiveData(YoumeIMManager.GetInstance().lastAudioParam);
                if (channelType == CChatPublic.CHAT_TYPE_WORLD)
                {
                    SystemChatNumDataBuild();
                }
            }
            else
            {
                code = YoumeIMManager.GetInstance().SendTextMessage(reqMsg.data.channel, reqMsg.data.msgType, temp, reqMsg.data.receiverId);
            }

            // Success stamps the cooldown as ReqSendData does, but RefreshChannelActiveState is
            // not raised here.
            if (code == YIMEngine.ErrorCode.Success)
            {
                CReqTostrongData(reqMsg.data.channel);

                if (m_channelTime.ContainsKey((EChannelType)reqMsg.data.channel))
                {
                    m_channelTime[(EChannelType)reqMsg.data.channel].m_lastTime = TimeUtils.currentMilliseconds();
                }
            }
        }

        // 被禁言状态
        public bool IsBanned()
        {
            // True only while the ban end lies in the future.
            return (m_bannedTime - TimeUtils.currentMilliseconds()) > 0;
        }

        public void ReqChat()
        {
            Message.ReqChat msg = new Message.ReqChat();

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)BaseEvent.C2S_CHAT, bytes);
        }

        /// <summary>
        /// 聊天策略
        /// </summary>
        /// <param name="tyep"></param>
        /// <returns></returns>
        public void CReqTostrongData(int tyep)
        {
            // World sends type 1 and guild sends type 2, each at most once while its counter stays
            // set; other channels send nothing.
            int temp = 1;
            if (tyep == CChatPublic.CHAT_TYPE_WORLD)
            {
                if (m_worldChatNum != 0)
                    return;
                ++m_worldChatNum;
                temp = 1;
            }
            else if (tyep == CChatPublic.CHAT_TYPE_GUILD)
            {
                if (m_guildChatNum != 0)
                    return;
                ++m_guildChatNum;
                temp = 2;
            }
            else
            {
                return;
            }

            Message.CReqTostrongData msg = new Message.CReqTostrongData();
            msg.type = temp;

            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)BaseEvent.C2S_TOSTRONG, bytes);
        }

        private string ChatDataToJson(Message.KChatData data)
        {
            // A null input gives an empty string, which then goes out as the IM payload or the
            // stored param.
            if (data == null)
                return string.Empty;
            ChatDataJson json = new ChatDataJson();
            json.IconType = data.IconType;
            json.broadcast = data.broadcast;
            json.channel = data.channel;
            json.effectId = data.effectId;
            json.fashionType = data.fashionType;
            json.guildJob = data.guildJob;
            json.isMarquee = data.isMarquee;
            json.isRichText = data.isRichText;
            json.level = data.level;
            json.location = data.location;
            json.broadcast = data.broadcast;
            json.msgType = data.msgType;
            json.marqueeType = data.marqueeType;
            json.vipLevel = data.vipLevel;
            json.strContent = data.strContent;
            json.name = data.name;
            json.senderId = data.senderId;
            json.receiverId = data.receiverId;
            json.occupation = data.occupation;
            // entityId always comes from the local role, not from data; ChatJsonToData reads it
            // back into ResReceiveData.entity.
            json.entityId = CRole.GetInstance().GetEntityID();
            json.isShowMsg = data.isShowMsg;
            json.receiverName = data.receiverName;
            // The second argument requests indented JSON output.
            return JsonUtility.ToJson(json, true);
        }
    }
}
