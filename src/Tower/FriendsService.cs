/*
 * Keeps the client's social lists in sync with the game server: friends, strangers and blacklisted
 * roles, each split into online and offline, plus pending applications and recommendations. Req
 * methods serialize a request and send it through NetworkManager. The _Res handlers registered in
 * InitService deserialize server replies, update the lists and raise dispatcher events for the UI.
 * Entries are moved with the Pop helpers, which remove a match, and updated entries are appended
 * to the end of the list their online state selects. _ResFriendList rebuilds everything from
 * scratch, and UninitService drops the listeners and clears all state.
 */
using UnityEngine;
using Message;
using System.Collections.Generic;
using System;
using static Tower.StaticParam;

namespace Tower
{
    /// <summary>
    /// Per-role entry shared by the lists and UI events. It holds the server data, a FriendType
    /// category in m_type, the private chat history, and the flag that IsPrompt checks.
    /// </summary>
    public class FriendChatData : IParam
    {
        public FriendData m_friendData;
        public int m_type;
        public List<CChatParam> m_chatList = new List<CChatParam>();
        public bool m_isReading = false;
    }

    /// <summary>
    /// Flat copy of a few FriendData fields, built by GetOnLineListToLua for the Lua side.
    /// </summary>
    public class FriendBaseData : IParam
    {
        public string roleId = string.Empty;
        public string roleName = string.Empty;
        public int profession;               // 职业
        public int transLevel;               // 转数
        public int level;                    // 等级
    }

    public class FriendsService
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every caller after that.
        /// </summary>
        static FriendsService instance = null;

        /// <summary>
        /// Response ids. InitService registers them by casting to EEventID. The REQ ids below are
        /// passed to SendToGame instead.
        /// </summary>
        private const Int32 MSG_RES_FRIEND_LIST = 1241101;
        private const Int32 MSG_RES_FRIEND_RECOMMENDED = 1241102;
        private const Int32 MSG_RES_REFRESH_FRIEND_DATA = 1241103;
        private const Int32 MSG_RES_ADD_FRIEND = 1241104;
        private const Int32 MSG_RES_REMOVE_FRIEND = 1241105;
        private const Int32 MSG_RES_ADD_APPLY_FRIEND = 1241106;
        private const Int32 MSG_RES_ADD_STRANGER = 1241107;
        private const Int32 MSG_RES_REMOVE_BLACKLIST = 1241108;
        private const Int32 MSG_RES_REMOVE_APPLY = 1241110;
        private const Int32 MSG_RES_REMOVE_STRANGER = 1241111;
        private const Int32 MSG_RES_PRIVATE_CHAT = 1241112;
        private const Int32 MSG_RES_ADD_BLACKLIST = 1242109;

        private const Int32 MSG_REQ_FRIEND_RECOMMENDED = 1242101;
        private const Int32 MSG_REQ_APPLY_ADD_FRIEND = 1242102;
        private const Int32 MSG_REQ_APPLY_ADD_FRIEND_BY_NAME = 1242103;
        private const Int32 MSG_REQ_HANDLE_APPLY = 1242104;
        private const Int32 MSG_REQ_REMOVE_STRANGER = 1242105;
        private const Int32 MSG_REQ_REMOVE_BLACKLIST = 1242106;
        private const Int32 MSG_REQ_ADD_BLACKLIST = 1242107;
        private const Int32 MSG_REQ_REMOVE_FRIEND = 1242108;
        private const Int32 MSG_REQ_ADD_STRANGER = 1242110;

        /// <summary>
        /// Each category is split by onlineState. Handlers move an entry between the two halves by
        /// popping it from one list and appending it to the other.
        /// </summary>
        private List<FriendChatData> m_offlineFriendList = new List<FriendChatData>();          // 离线好友
        private List<FriendChatData> m_onlineFriendList = new List<FriendChatData>();           // 上线好友
        private List<FriendChatData> m_offlineStrangerList = new List<FriendChatData>();        // 陌生人
        private List<FriendChatData> m_onlineStrangerList = new List<FriendChatData>();         // 在线陌生人
        private List<FriendChatData> m_offlinBlackList = new List<FriendChatData>();            // 黑名单
        private List<FriendChatData> m_onlineBlackList = new List<FriendChatData>();            // 在线黑名单

        /// <summary>
        /// Used as a set of blacklisted role ids, since every value stored is 1. GetIsBlackList
        /// uses it to answer without scanning the two blacklist lists.
        /// </summary>
        private Dictionary<String, int> m_backList = new Dictionary<string, int>();

        /// <summary>
        /// _ResFriendList replaces this by assignment, so after a full list it is the list object
        /// from that message.
        /// </summary>
        private List<FriendData> m_applyList = new List<FriendData>();                          // 申请好友
        private List<FriendData> m_friendRecommendedList = new List<FriendData>();              // 好友推荐列表

        #region set_GameServer
        public void ReqAddStranger(String roleId, bool isPrivateChat = false)
        {
            ReqAddStranger msg = new ReqAddStranger();
            msg.strangerRoleId = roleId;
            // The private-chat flag is passed through to the server unchanged.
            msg.isPrivateChat = isPrivateChat;
            Byte[] message = MessageTools.Serialize<ReqAddStranger>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_ADD_STRANGER, message);
        }

        public void ReqRemoveFriend(String roleId, bool isTips = true)
        {
            // With isTips true, this only raises a FriendTips event carrying the role and the
            // request type, and nothing is sent. The request reaches the server only when the
            // method is called with isTips false.
            if (isTips)
            {
                // sFrindTipsParam is a shared static instance, so each call overwrites the fields
                // set by the previous one.
                StaticParam.FrindTipsParam param = StaticParam.sFrindTipsParam;
                param.roleId = roleId;
                param.type = FriendReqType.RemoveFriend;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendTips, param);
                return;
            }

            ReqRemoveFriend msg = new ReqRemoveFriend();
            msg.roleId = roleId;
            Byte[] message = MessageTools.Serialize<ReqRemoveFriend>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_REMOVE_FRIEND, message);
        }

        public void ReqAddBlacklist(String roleId, bool isTips = true)
        {
            // Same two-step pattern as ReqRemoveFriend, using the AddBlacklist request type.
            if (isTips)
            {
                StaticParam.FrindTipsParam param = StaticParam.sFrindTipsParam;
                param.roleId = roleId;
                param.type = FriendReqType.AddBlacklist;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendTips, param);
                return;
            }

            ReqAddBlacklist msg = new ReqAddBlacklist();
            msg.roleId = roleId;
            Byte[] message = MessageTools.Serialize<ReqAddBlacklist>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_ADD_BLACKLIST, message);
        }

        public void ReqRemoveBlacklist(String roleId)
        {
            ReqRemoveBlacklist msg = new ReqRemoveBlacklist();
            msg.friendRoleID = roleId;
            Byte[] message = MessageTools.Serialize<ReqRemoveBlacklist>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_REMOVE_BLACKLIST, message);
        }

        public void ReqHandleApply(Boolean isApply, List<String> rolesId)
        {
            ReqHandleApply msg = new ReqHandleApply();
            // Each role is removed from the local apply list before anything is sent. The
            // applications therefore vanish locally at once, whether isApply accepts or rejects
            // them.
            for (int i = 0; i < rolesId.Count; i++)
            {
                msg.roleIds.Add(rolesId[i]);
                PopApplyList(rolesId[i]);
            }

            msg.isApply = isApply;
            Byte[] message = MessageTools.Serialize<ReqHandleApply>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_HANDLE_APPLY, message);
        }

        public void ReqFriendsRecommended()
        {
            ReqFriendsRecommended msg = new ReqFriendsRecommended();
            Byte[] message = MessageTools.Serialize<ReqFriendsRecommended>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_FRIEND_RECOMMENDED, message);
        }

        public void ReqApplyAddFriend(String roleId)
        {
            ReqApplyAddFriend msg = new ReqApplyAddFriend();
            msg.roleID = roleId;
            Byte[] message = MessageTools.Serialize<ReqApplyAddFriend>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_APPLY_ADD_FRIEND, message);
        }

        public void ReqApplyAddFriendByName(string name)
        {
            ReqApplyAddFriendByName msg = new ReqApplyAddFriendByName();
            msg.roleName = name;
            Byte[] message = MessageTools.Serialize<ReqApplyAddFriendByName>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_APPLY_ADD_FRIEND_BY_NAME, message);
        }

        public void ReqRemoveStranger(String roleId)
        {
            ReqRemoveStranger msg = new ReqRemoveStranger();
            msg.friendRoleId = roleId;
            Byte[] message = MessageTools.Serialize<ReqRemoveStranger>(msg);
            NetworkManager.GetInstance().SendToGame(MSG_REQ_REMOVE_STRANGER, message);
        }
        #endregion

        #region net_msg
        void _ResAddBlacklist(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResAddBlacklist msg = MessageTools.deserialize<ResAddBlacklist>(cc.m_content, cc.m_len);
            FriendChatData blacklistData = new FriendChatData();
            blacklistData.m_friendData = msg.friendData;
            blacklistData.m_type = (int)FriendType.BLACKLIST;
            // Only OP_FRIEND_OFF counts as offline here, and any other state goes to the online
            // list.
            if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
            {
                m_offlinBlackList.Add(blacklistData);
            }
            else
            {
                m_onlineBlackList.Add(blacklistData);
            }

            // This guard keeps Dictionary.Add from throwing when the same blacklist id arrives
            // twice.
            if (!m_backList.ContainsKey(msg.friendData.roleId))
            {
                m_backList.Add(msg.friendData.roleId, 1);
            }

            // Blacklist additions reuse the AddFriend event. Listeners tell the categories apart
            // by m_type.
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, blacklistData);
        }

        void _ResAddApplyFriend(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResAddApplyFriend msg = MessageTools.deserialize<ResAddApplyFriend>(cc.m_content, cc.m_len);
            // Appended without a duplicate check, so a repeated application appears twice until
            // PopApplyList removes one.
            m_applyList.Add(msg.applyInfo);
            PromptParam sPromptParam = StaticParam.sPromptParam;
            // m_type 2 marks an application prompt. m_isPrompt is not written here, so the shared
            // sPromptParam keeps its last value.
            sPromptParam.m_type = 2;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, sPromptParam);
            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateApplyFriendList, null);
        }

        void _ResRemoveApply(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResRemoveApply msg = MessageTools.deserialize<ResRemoveApply>(cc.m_content, cc.m_len);
            // PopApplyList removes only the first match, and an unknown id leaves the list
            // unchanged. Both events are raised either way.
            PopApplyList(msg.applyRoleId);
            PromptParam sPromptParam = StaticParam.sPromptParam;
            sPromptParam.m_type = 2;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, sPromptParam);
            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateApplyFriendList, null);
        }

        void _ResRemoveFriend(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResRemoveFriend msg = MessageTools.deserialize<ResRemoveFriend>(cc.m_content, cc.m_len);

            // The friend is looked for in the online list first, then in the offline list. The pop
            // removes it from whichever list holds it.
            FriendChatData data = PopOnlineFriends(msg.roleID);
            if (data == null)
            {
                data = PopofflineFriends(msg.roleID);
            }

            if (data != null)
            {
                // m_type is set to FRIEND so RemoveFriend listeners know which category lost the
                // entry.
                data.m_type = (int)FriendType.FRIEND;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend, data);
            }

            PromptParam sPromptParam = StaticParam.sPromptParam;
            // m_type 1 is the chat prompt. m_isPrompt is recomputed from the remaining entries,
            // since the removed entry may have been the only one with m_isReading set.
            sPromptParam.m_type = 1;
            sPromptParam.m_isPrompt = IsPrompt();
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, sPromptParam);
        }

        void _ResRemoveStranger(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResRemoveStranger msg = MessageTools.deserialize<ResRemoveStranger>(cc.m_content, cc.m_len);

            // Same lookup order as friend removal, applied to the stranger lists, with m_type set
            // to STRANGER.
            FriendChatData data = PopOnlineStranger(msg.strangerRoleId);
            if (data == null)
            {
                data = PopOfflineStranger(msg.strangerRoleId);
            }

            if (data != null)
            {
                data.m_type = (int)FriendType.STRANGER;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend, data);
            }

            PromptParam sPromptParam = StaticParam.sPromptParam;
            sPromptParam.m_type = 1;
            sPromptParam.m_isPrompt = IsPrompt();
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, sPromptParam);
        }

        void _ResRemoveBlacklist(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResRemoveBlacklist msg = MessageTools.deserialize<ResRemoveBlacklist>(cc.m_content, cc.m_len);

            // The blacklist entry is removed from its list and from m_backList. Unlike friend and
            // stranger removal, no FriendPrompt is raised.
            FriendChatData data = PopOnlineBlackList(msg.blacklistId);
            if (data == null)
            {
                data = PopOfflineBlackList(msg.blacklistId);
            }

            if (data != null)
            {
                data.m_type = (int)FriendType.BLACKLIST;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend, data);
            }

            if (m_backList.ContainsKey(msg.blacklistId))
            {
                m_backList.Remove(msg.blacklistId);
            }
        }

        void _ResAddFriend(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResAddFriend msg = MessageTools.deserialize<ResAddFriend>(cc.m_content, cc.m_len);
            FriendChatData friendData = new FriendChatData();
            friendData.m_friendData = msg.friendData;

            // The new friend is dropped from the recommendation list, first match only.
            // UpdateFriendRecommended is raised only when something was actually removed.
            for (Int32 i = 0; i < m_friendRecommendedList.Count; i++)
            {
                if (friendData.m_friendData.roleId == m_friendRecommendedList[i].roleId)
                {
                    m_friendRecommendedList.RemoveAt(i);
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendRecommended, null);
                    break;
                }
            }

            // m_type is set to FRIEND no matter which list the role came from.
            friendData.m_type = (int)FriendType.FRIEND;
            if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
            {
                m_offlineFriendList.Add(friendData);
            }
            else
            {
                m_onlineFriendList.Add(friendData);
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, friendData);
        }

        void _ResAddStranger(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResAddStranger msg = MessageTools.deserialize<ResAddStranger>(cc.m_content, cc.m_len);
            FriendChatData friendData = new FriendChatData();
            friendData.m_friendData = msg.stranger;
            friendData.m_type = (int)FriendType.STRANGER;

            // Same placement rule as friends: only OP_FRIEND_OFF goes to the offline stranger
            // list.
            if (msg.stranger.onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
            {
                m_offlineStrangerList.Add(friendData);
            }
            else
            {
                m_onlineStrangerList.Add(friendData);
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, friendData);
        }

        void _ResRefreshFriendData(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResRefreshFriendData msg = MessageTools.deserialize<ResRefreshFriendData>(cc.m_content, cc.m_len);

            // The role is searched in this order: online friends, offline friends, online
            // strangers, offline strangers. Blacklist entries are never refreshed. The entry found
            // gets the new FriendData and goes to the online list only when onlineState equals
            // OP_FRIEND_ON; any other value sends it offline. For example, a friend going offline
            // is popped from m_onlineFriendList and appended to m_offlineFriendList. A role found
            // nowhere raises no event.
            FriendChatData data = PopOnlineFriends(msg.friendData.roleId);
            if (data == null)
            {
                data = PopofflineFriends(msg.friendData.roleId);
                if (data == null)
                {
                    data = PopOnlineStranger(msg.friendData.roleId);
                    if (data == null)
                    {
                        data = PopOfflineStranger(msg.friendData.roleId);
                        if (data != null)
                        {
                            data.m_friendData = msg.friendData;
                            if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_ON)
                            {
                                m_onlineStrangerList.Add(data);
                            }
                            else
                            {
                                m_offlineStrangerList.Add(data);
                            }
                            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, data);
                        }
                    }
                    else
                    {
                        data.m_friendData = msg.friendData;
                        if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_ON)
                        {
                            m_onlineStrangerList.Add(data);
                        }
                        else
                        {
                            m_offlineStrangerList.Add(data);
                        }

                        Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, data);
                    }
                }
                else
                {
                    data.m_friendData = msg.friendData;
                    if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_ON)
                    {
                        m_onlineFriendList.Add(data);
                    }
                    else
                    {
                        m_offlineFriendList.Add(data);
                    }

                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, data);
                }
            }
            else
            {
                data.m_friendData = msg.friendData;
                if (msg.friendData.onlineState == (int)EFriendOnLineState.OP_FRIEND_ON)
                {
                    m_onlineFriendList.Add(data);
                }
                else
                {
                    m_offlineFriendList.Add(data);
                }

                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, data);
            }
        }

        void _ResFriendsRecommended(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResFriendsRecommended msg = MessageTools.deserialize<ResFriendsRecommended>(cc.m_content, cc.m_len);

            // Replaces the whole recommendation list with the server's, so recommendations dropped
            // by the server disappear locally as well.
            m_friendRecommendedList.Clear();
            for (int i = 0; i < msg.recommends.Count; i++)
            {
                m_friendRecommendedList.Add(msg.recommends[i]);
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendRecommended, null);
        }

        void _ResFriendList(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResFriendList msg = MessageTools.deserialize<ResFriendList>(cc.m_content, cc.m_len);

            // Clear also wipes m_backList, the apply list and the recommendation list, so this
            // message is treated as the complete state. The recommendation list is not refilled
            // here.
            Clear();
            for (int i = 0; i < msg.friendList.Count; i++)
            {
                FriendChatData friendData = new FriendChatData();
                friendData.m_friendData = msg.friendList[i];
                friendData.m_type = (int)FriendType.FRIEND;
                if (msg.friendList[i].onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
                {
                    m_offlineFriendList.Add(friendData);
                }
                else
                {
                    m_onlineFriendList.Add(friendData);
                }
            }

            for (int i = 0; i < msg.strangerList.Count; i++)
            {
                FriendChatData strangerData = new FriendChatData();
                strangerData.m_friendData = msg.strangerList[i];
                strangerData.m_type = (int)FriendType.STRANGER;
                if (msg.strangerList[i].onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
                {
                    m_offlineStrangerList.Add(strangerData);
                }
                else
                {
                    m_onlineStrangerList.Add(strangerData);
                }
            }

            for (int i = 0; i < msg.blackList.Count; i++)
            {
                // Blacklisted roles go into both the online/offline lists and m_backList, guarded
                // against duplicate ids.
                FriendChatData blakcData = new FriendChatData();
                blakcData.m_friendData = msg.blackList[i];
                blakcData.m_type = (int)FriendType.BLACKLIST;
                if (msg.blackList[i].onlineState == (int)EFriendOnLineState.OP_FRIEND_OFF)
                {
                    m_offlinBlackList.Add(blakcData);
                }
                else
                {
                    m_onlineBlackList.Add(blakcData);
                }

                if (!m_backList.ContainsKey(msg.blackList[i].roleId))
                {
                    m_backList.Add(msg.blackList[i].roleId, 1);
                }
            }

            // The apply list is taken over by reference rather than copied, and later PopApplyList
            // calls modify that same list object.
            m_applyList = msg.applyList;
        }

        // 聊天
        void _PrivateChatMsgReceive(IParam obj)
        {
            // This is a direct cast, so an argument that is not a CChatParam throws
            // InvalidCastException.
            CChatParam chatParam = (CChatParam)obj;
            String roleId = string.Empty;
            // The conversation partner is the receiver when the local role sent the message, and
            // the sender otherwise.
            if (chatParam.m_chatData.senderId.Equals(CRole.GetInstance().GetRoleId()))
            {
                roleId = chatParam.m_chatData.receiverId;
            }
            else
            {
                roleId = chatParam.m_chatData.senderId;
            }

            // The prompt is raised before the lookup, so it fires even when the partner is in no
            // friend or stranger list.
            PromptParam promptParam = StaticParam.sPromptParam;
            promptParam.m_type = 1;
            promptParam.m_isPrompt = true;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, promptParam);
            // The entry is popped and appended to the end of the same list, so the latest
            // conversation comes last. The message is added to m_chatList, m_isReading is set and
            // UpdateChat is raised. A partner found only in the blacklist, or nowhere, gets no
            // stored history.
            FriendChatData data = PopOnlineFriends(roleId);
            if (data == null)
            {
                data = PopofflineFriends(roleId);
                if (data == null)
                {
                    data = PopOnlineStranger(roleId);
                    if (data == null)
                    {
                        data = PopOfflineStranger(roleId);
                        if (data != null)
                        {
                            data.m_chatList.Add(chatParam);
                            m_offlineStrangerList.Add(data);
                            data.m_isReading = true;
                            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                        }
                    }
                    else
                    {
                        data.m_chatList.Add(chatParam);
                        m_onlineStrangerList.Add(data);
                        data.m_isReading = true;
                        Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                    }
                }
                else
                {
                    data.m_chatList.Add(chatParam);
                    m_offlineFriendList.Add(data);
                    data.m_isReading = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                }
            }
            else
            {
                data.m_chatList.Add(chatParam);
                m_onlineFriendList.Add(data);
                data.m_isReading = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
            }
        }

        void _ResPrivateChat(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResPrivateChat msg = MessageTools.deserialize<ResPrivateChat>(cc.m_content, cc.m_len);

            // A null or empty role id opens nothing. Otherwise the shared sOpenFriendWndParam
            // carries the id to the Lua window.
            if (!String.IsNullOrEmpty(msg.roleId))
            {
                StaticParam.sOpenFriendWndParam.roleId = msg.roleId;
                LuaBrigde.GetInstance().OpenWindow("Mailfriend/wnd_friendDT", "wnd_friendDT", StaticParam.sOpenFriendWndParam);
            }
        }
        #endregion

        public static FriendsService GetInstance()
        {
            if (instance == null)
            {
                instance = new FriendsService();
            }

            return instance;
        }

        public void InitService()
        {
            // PrivateChatMsgReceive is a client event id rather than a server id, and it delivers
            // an already built CChatParam.
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_FRIEND_LIST, _ResFriendList, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_FRIEND_RECOMMENDED, _ResFriendsRecommended, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_REFRESH_FRIEND_DATA, _ResRefreshFriendData, this);

            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_ADD_FRIEND, _ResAddFriend, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_REMOVE_FRIEND, _ResRemoveFriend, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_ADD_APPLY_FRIEND, _ResAddApplyFriend, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_ADD_STRANGER, _ResAddStranger, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_REMOVE_APPLY, _ResRemoveApply, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_ADD_BLACKLIST, _ResAddBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_REMOVE_STRANGER, _ResRemoveStranger, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_REMOVE_BLACKLIST, _ResRemoveBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_PRIVATE_CHAT, _ResPrivateChat, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PrivateChatMsgReceive, _PrivateChatMsgReceive, this);
        }

        // 排序
        void SortFriend(FriendChatData data)
        {
            // The comparator returns 1 only when a's onlineState is at least b's, a's transLevel
            // is at most b's and a's level is at most b's. Otherwise it returns -1, and it never
            // returns 0. The data argument is not read.
            m_onlineFriendList.Sort(delegate(FriendChatData a, FriendChatData b)
            {
                return a.m_friendData.onlineState >= b.m_friendData.onlineState ? a.m_friendData.transLevel <= b.m_friendData.transLevel ? a.m_friendData.level <= b.m_friendData.level ? 1 : -1 : -1 : -1;
            });
        }

        /// <summary>
        /// Linear search that removes and returns the first entry with the given role id, or null
        /// when none matches. roleId must not be null, because Equals is called on it. The other
        /// Pop methods follow the same pattern on their own lists.
        /// </summary>
        public FriendChatData PopOnlineFriends(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (roleId.Equals(m_onlineFriendList[i].m_friendData.roleId))
                {
                    data = m_onlineFriendList[i];
                    m_onlineFriendList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        public FriendChatData PopofflineFriends(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (roleId.Equals(m_offlineFriendList[i].m_friendData.roleId))
                {
                    data = m_offlineFriendList[i];
                    m_offlineFriendList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        public FriendChatData PopOfflineStranger(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_offlineStrangerList.Count; i++)
            {
                if (roleId.Equals(m_offlineStrangerList[i].m_friendData.roleId))
                {
                    data = m_offlineStrangerList[i];
                    m_offlineStrangerList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        public FriendChatData PopOnlineStranger(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_onlineStrangerList.Count; i++)
            {
                if (roleId.Equals(m_onlineStrangerList[i].m_friendData.roleId))
                {
                    data = m_onlineStrangerList[i];
                    m_onlineStrangerList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        public FriendChatData PopOfflineBlackList(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_offlinBlackList.Count; i++)
            {
                if (roleId.Equals(m_offlinBlackList[i].m_friendData.roleId))
                {
                    data = m_offlinBlackList[i];
                    m_offlinBlackList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        public FriendChatData PopOnlineBlackList(String roleId)
        {
            FriendChatData data = null;
            for (int i = 0; i < m_onlineBlackList.Count; i++)
            {
                if (roleId.Equals(m_onlineBlackList[i].m_friendData.roleId))
                {
                    data = m_onlineBlackList[i];
                    m_onlineBlackList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        /// <summary>
        /// Same removal pattern for pending applications, returning the raw FriendData instead of a
        /// FriendChatData.
        /// </summary>
        public FriendData PopApplyList(String roleId)
        {
            FriendData data = null;
            for (int i = 0; i < m_applyList.Count; i++)
            {
                if (roleId.Equals(m_applyList[i].roleId))
                {
                    data = m_applyList[i];
                    m_applyList.RemoveAt(i);
                    return data;
                }
            }

            return data;
        }

        // 查找是否已有玩家数据
        public FriendChatData FindRoleId(String roleId)
        {
            // Searches strangers and then friends without removing anything, and never finds
            // blacklist entries. It compares with ==, so unlike the Pop methods a null roleId does
            // not throw.
            for (int i = 0; i < m_onlineStrangerList.Count; i++)
            {
                if (m_onlineStrangerList[i].m_friendData.roleId == roleId)
                {
                    return m_onlineStrangerList[i];
                }
            }

            for (int i = 0; i < m_offlineStrangerList.Count; i++)
            {
                if (m_offlineStrangerList[i].m_friendData.roleId == roleId)
                {
                    return m_offlineStrangerList[i];
                }
            }

            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList[i].m_friendData.roleId == roleId)
                {
                    return m_onlineFriendList[i];
                }
            }

            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList[i].m_friendData.roleId == roleId)
                {
                    return m_offlineFriendList[i];
                }
            }

            return null;
        }

        public Boolean IsPrompt()
        {
            // True if any friend or stranger entry, online or offline, has m_isReading set.
            // Blacklist entries are ignored.
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList[i].m_isReading)
                {
                    return true;
                }
            }

            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList[i].m_isReading)
                {
                    return true;
                }
            }

            for (int i = 0; i < m_onlineStrangerList.Count; i++)
            {
                if (m_onlineStrangerList[i].m_isReading)
                {
                    return true;
                }
            }

            for (int i = 0; i < m_offlineStrangerList.Count; i++)
            {
                if (m_offlineStrangerList[i].m_isReading)
                {
                    return true;
                }
            }

            return false;
        }

        public List<FriendChatData> GetOnlineBlackList()
        {
            // These getters return the live lists, so callers that modify them change this
            // service's state.
            return m_onlineBlackList;
        }

        public List<FriendChatData> GetOfflineBlackList()
        {
            return m_offlinBlackList;
        }

        public List<FriendChatData> GetOnlineStrangerList()
        {
            return m_onlineStrangerList;
        }

        public List<FriendChatData> GetOfflineStrangerList()
        {
            return m_offlineStrangerList;
        }

        public List<FriendChatData> GetOnlineList()
        {
            return m_onlineFriendList;
        }
		// 获取上线玩家数据给lua赋值
		public FriendBaseData[] GetOnLineListToLua()
        {
            // The array length equals the online count at call time, and an empty list gives an
            // empty array. Each element is a new object, so the result is a snapshot that later
            // list changes do not affect.
            FriendBaseData[] sFriendArry = new FriendBaseData[m_onlineFriendList.Count];
            for (Int32 i = 0; i < m_onlineFriendList.Count; i++)
            {
                FriendBaseData temp = new FriendBaseData();
                temp.roleId = m_onlineFriendList[i].m_friendData.roleId;
                temp.roleName = m_onlineFriendList[i].m_friendData.roleName;
				temp.profession = m_onlineFriendList[i].m_friendData.profession;
				temp.level = m_onlineFriendList[i].m_friendData.level;
				temp.transLevel = m_onlineFriendList[i].m_friendData.transLevel;
                sFriendArry[i] = temp;
            }
            return sFriendArry;
        }

        public List<FriendChatData> GetOfflineList()
        {
            return m_offlineFriendList;
        }

        public List<FriendData> GetRecList()
        {
            return m_friendRecommendedList;
        }

        public List<FriendData> GetApplyList()
        {
            return m_applyList;
        }

        public Boolean GetIsBlackList(String roleId)
        {
            // A dictionary key lookup, so it reflects only what the blacklist handlers have
            // stored.
            return m_backList.ContainsKey(roleId);
        }

        public void Clear()
        {
            // Empties every collection. The apply list may be the list object taken from the last
            // ResFriendList message.
            m_offlineFriendList.Clear();
            m_onlineFriendList.Clear();
            m_offlineStrangerList.Clear();
            m_onlineStrangerList.Clear();
            m_offlinBlackList.Clear();
            m_onlineBlackList.Clear();
            m_backList.Clear();
            m_applyList.Clear();
            m_friendRecommendedList.Clear();
        }

        public void UninitService()
        {
            // Drops all listeners owned by this service first, then all cached social data.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            Clear();
        }
    }
}
