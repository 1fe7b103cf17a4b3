/*
 * Wraps the YouMe real-time voice API for the game as a single component attached to the
 * GameLauncher object. GetInstance must run first: it adds the component, which registers
 * dispatcher listeners in Awake, and it names this object as the target of the SDK's callback
 * messages. The SDK's string callbacks are converted into dispatcher events that this same object
 * listens to; CallbackProcess then keeps the room ids in step with join and leave results. Room
 * ids come in two kinds, type 1 for the world room (m_roomId) and any other type for the anchor
 * room (m_anchorRoomId). The component also caches anchor avatar sprites by role id and keeps a
 * per-role mute record for other players' voices.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using YouMe;
using LuaInterface;
using Tower;

public class YoumeTalkService : BaseBehaviour
{
    private static YoumeTalkService _instance;

    /// <summary>
    /// These request ids are passed by reference to RequestRestApi, so the SDK can write into them.
    /// </summary>
    private int m_userCountId = 0;
    private int m_anchorInfoId = 1;
    private int m_userStateId = 2;
    /// <summary>
    /// The same request objects are reused on every query; only the fields set before each call
    /// change before JsonUtility serializes them.
    /// </summary>
    private YoumeRequestChannelUserCount m_requestChannelUserCount = new YoumeRequestChannelUserCount();
    private YoumeRequestAnchorInfo m_youmeRequestAnchorInfo = new YoumeRequestAnchorInfo();
    /// <summary>
    /// Maps a role id to its avatar sprite; a null value means the download has started but not
    /// finished.
    /// </summary>
    Dictionary<string, Sprite> m_anchorSpriteInfo = new Dictionary<string, Sprite>();
    public string m_roomId = string.Empty;                      // 世界房间id
    public string m_anchorRoomId = string.Empty;                      // 主播房间id
    public string m_tempRoomId = string.Empty;                      //临时房间id
    /// <summary>
    /// Maps a role id to the flag last given to SetOtherVoiceStatus, where true means that role's
    /// voice is not listened to.
    /// </summary>
    Dictionary<string, bool> m_muteList = new Dictionary<string, bool>();
    public YoumeTalkService() { }

    public static YoumeTalkService GetInstance()
    {
        if (_instance == null)
        {
            // Adding the component runs Awake, so the listeners exist before SetCallback points
            // the SDK's messages at this object's name.
            _instance = GameLauncher.Singleton.gameObject.GetOrAddComponent<YoumeTalkService>();
             YouMeVoiceAPI.GetInstance().SetCallback(_instance.gameObject.name);
            _instance.m_roomId = string.Empty;
        }
        return _instance;
    }

    public void Awake()
    {
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.YoumeOnEvent, CallbackProcess, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.YoumeOnMemberChange, OnMemberChangeEvent, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.YoumeOnRequestRestApi, OnRequestRestApi, this);
    }


    public bool Inited { get; private set; }
    public void Init()
    {
        // The flag is set before the SDK Init call is made, so it reports that Init was called,
        // not that the SDK succeeded.
        Inited = true;
        YouMeVoiceAPI.GetInstance().Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET", YouMe.YOUME_RTC_SERVER_REGION.RTC_CN_SERVER, "cn");
    }

    /// <summary>
    /// On quit this leaves the temporary chat room and all voice channels, shuts the SDK down, and
    /// removes every dispatcher listener owned by this object.
    /// </summary>
    private void OnApplicationQuit()
    {
        //typeId  1 世界聊天    2主播聊天
        if (!string.IsNullOrEmpty(m_tempRoomId))
        {
            Tower.ChatService.GetInstance().ReqLeaveRoom(m_tempRoomId);
        }
        YouMeVoiceAPI.GetInstance().LeaveChannelAll();
        YouMeVoiceAPI.GetInstance().UnInit();
        Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    /// <summary>
    /// Leaves the world room (type 1) and the anchor room (type 2) through LeaveConference, which
    /// also clears their ids. Unlike OnApplicationQuit, this keeps the dispatcher listeners
    /// registered.
    /// </summary>
    public void UnInit()
    {
        if (_instance != null)
        {
            Inited = false;
            if (!string.IsNullOrEmpty(m_roomId))
            {
                LeaveConference(1, m_roomId);
            }
            if (!string.IsNullOrEmpty(m_tempRoomId))
            {
                Tower.ChatService.GetInstance().ReqLeaveRoom(m_tempRoomId);
            }
            if (!string.IsNullOrEmpty(m_anchorRoomId))
            {
                LeaveConference(2, m_anchorRoomId);
            }
            ClearMuteList();
            YouMeVoiceAPI.GetInstance().UnInit();
            Debuger.Err("Unit...................................................");
        }
    }

    /// <summary>
    /// There are four cases. A cached sprite dispatches SpriteLoadComplete at once. A pending null
    /// entry does nothing, because its coroutine will dispatch. An unknown role with an empty url
    /// dispatches without caching anything. Otherwise a null placeholder is stored and a download
    /// starts. The event carries no data, so listeners fetch the result with GetSprite.
    /// </summary>
    public void ReqLoadSprite(string url,string roleId)
    {
        if (m_anchorSpriteInfo.ContainsKey(roleId))
        {
            if (m_anchorSpriteInfo[roleId] != null)
            {
                Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.SpriteLoadComplete, null);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(url))
            {
                Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.SpriteLoadComplete, null);
                return;
            }
            // The placeholder stops a second request for the same role from starting another
            // download.
            m_anchorSpriteInfo.Add(roleId, null);
            startCoroutine(LoadImage(roleId, url));
        }
    }

    [NoToLua]
    IEnumerator LoadImage(string roleId,string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // On error the null placeholder is removed from the map, so a later request for this role
        // can download again.
        if (www.error == null)
        {
            Texture2D texture2d = www.texture;
            // The sprite covers the whole downloaded texture and has its pivot at the centre.
            Sprite sprite = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0.5f, 0.5f));
            // The sprite is stored only if the role's entry still exists in the map.
            if (m_anchorSpriteInfo.ContainsKey(roleId))
            {
                Debuger.Log("---------下载完成");
                m_anchorSpriteInfo[roleId] = sprite;
                Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.SpriteLoadComplete, null);
            }
        }
        else
        {
            m_anchorSpriteInfo.Remove(roleId);
            Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.SpriteLoadComplete, null);
        }
    }

    /// <summary>
    /// Returns null both for an unknown role and for a download still in progress.
    /// </summary>
    public Sprite GetSprite(string roleId)
    {
        if (m_anchorSpriteInfo.ContainsKey(roleId))
        {
            Debuger.Log("---------下载完成11111111111" + roleId);
            return m_anchorSpriteInfo[roleId];
        }
        return null;
    }
    #region 函数
    /// <summary>
    /// 设置播放声音音量
    /// </summary>
    /// <param name="volume">范围 0-100</param>
    public void SetVolume(uint volume)
    {
        YouMeVoiceAPI.GetInstance().SetVolume(volume);
    }

    /// <summary>
    /// 获取当前的音量大小
    /// </summary>
    /// <returns></returns>
    public int GetVolume()
    {
       return YouMeVoiceAPI.GetInstance().GetVolume();
    }

    /// <summary>
    /// Returns only the world room id; the anchor room id is read from the public field.
    /// </summary>
    public string GetCurRoomId()
    {
        return m_roomId;
    }

    public void SetSpeakerMute(bool bOn)
    {
        YouMeVoiceAPI.GetInstance().SetSpeakerMute(bOn);
    }

    public bool GetSpeakerMute()
    {
        return YouMeVoiceAPI.GetInstance().GetSpeakerMute();
    }
    /// <summary>
    ///  设置是否禁止麦克风，如果禁止，此用户将不能发言
    /// </summary>
    /// <param name="bOn"> true禁止麦克风 false开启麦克风 </param>
    public void SetMicrophoneMute(bool bOn)
    {
        YouMeVoiceAPI.GetInstance().SetMicrophoneMute(bOn);
    }
    /// <summary>
    /// 获取麦克风禁用状态，SetMicrophoneMute 设置
    /// </summary>
    /// <returns></returns>
    public bool GetMicrophoneMute()
    {
        return YouMeVoiceAPI.GetInstance().GetMicrophoneMute();
    }
    public void PauseChannel()
    {
        YouMeVoiceAPI.GetInstance().PauseChannel();
    }
    public void ResumeChannel()
    {
        YouMeVoiceAPI.GetInstance().ResumeChannel();
    }
    /// <summary>
    /// 多模式匹配频道（多模式需要先进入临时房间  然后进入世界房间或者主播房间）
    /// </summary>
    /// <param name="strUserID"></param>
    /// <param name="strRoomID"></param>
    public void JoinChannelMultiMode(int type, string strUserID, string strRoomID)
    {
        if (string.IsNullOrEmpty(strRoomID))
        {
            Debuger.Log(" 房间id不能为空" + strRoomID);
            return;
        }

        if (type == 1)
        {
            if (m_roomId.Equals(strRoomID))
            {
                Debuger.Log("已经在该房间了" + strRoomID);
                return;
            }
            if (!string.IsNullOrEmpty(m_roomId))
            {
                // LeaveConference clears m_roomId, so it is assigned again on the next line.
                LeaveConference(type, m_roomId);
                m_roomId = strRoomID;
                YouMeVoiceAPI.GetInstance().JoinChannelMultiMode(strUserID, strRoomID);
            }
            else
            {
                m_roomId = strRoomID;
                YouMeVoiceAPI.GetInstance().JoinChannelMultiMode(strUserID, strRoomID);
            }
        }
        else
        {
            if (m_anchorRoomId.Equals(strRoomID))
            {
                Debuger.Log("已经在该房间了" + strRoomID);
                return;
            }
            if (!string.IsNullOrEmpty(m_anchorRoomId))
            {
                LeaveConference(type, m_anchorRoomId);
                Tower.ChatService.GetInstance().ReqLeaveRoom(m_anchorRoomId);
                //游密房间切换
                m_anchorRoomId = strRoomID;
                Tower.ChatService.GetInstance().ReqEnterRoom(m_anchorRoomId);
                YouMeVoiceAPI.GetInstance().JoinChannelMultiMode(strUserID, strRoomID);
            }
            else
            {
                m_anchorRoomId = strRoomID;
                Tower.ChatService.GetInstance().ReqEnterRoom(m_anchorRoomId);
                YouMeVoiceAPI.GetInstance().JoinChannelMultiMode(strUserID, strRoomID);
            }
        }
    }

    public void SpeakToChannel(string strRoomID)
    {
        YouMeVoiceAPI.GetInstance().SpeakToChannel(strRoomID);
    }

    /// <summary>
    /// 主播在线人数
    /// </summary>
    /// <param name="ChannelID"></param>
    public void RequestChannelUserCount(string ChannelID)
    {
        m_requestChannelUserCount.AreaID = 0;
        m_requestChannelUserCount.ChannelID = ChannelID;
        // The answer comes back as an OnRequestRestApi message and is then dispatched as
        // YoumeOnRequestRestApi.
        YouMeVoiceAPI.GetInstance().RequestRestApi("query_talk_channel_user_count", JsonUtility.ToJson(m_requestChannelUserCount), ref m_userCountId);
    }

    /// <summary>
    /// 主播在线状态  是否可以查询
    /// </summary>
    /// <param name="roleId"></param>
    public void RequestAnchorInfo(string roleId)
    {
        m_youmeRequestAnchorInfo.UserID = roleId;
        YouMeVoiceAPI.GetInstance().RequestRestApi("query_anchor_info", JsonUtility.ToJson(m_youmeRequestAnchorInfo), ref m_anchorInfoId);
    }
    /// <summary>
    /// 离开频道  不在接受某人的语音信息
    /// </summary>
    /// <param name="strRoomID"></param>
    public void LeaveConference(int type, string strRoomID)
    {
        if (string.IsNullOrEmpty(strRoomID))
        {
            Debuger.Log("Leave 房间id不能为空" + strRoomID);
            return;
        }
        Debuger.Log("离开房间id ： " + strRoomID);
        YouMeVoiceAPI.GetInstance().LeaveChannelMultiMode(strRoomID);
        if (type == 1)
        {
            m_roomId = string.Empty;
        }
        else
        {
            m_anchorRoomId = string.Empty;
        }
    }

    /// <summary>
    /// 离开房间所有房间  只有下线的时候才调用
    /// </summary>
    public void LeaveChannelAll()
    {
        YouMeVoiceAPI.GetInstance().LeaveChannelAll();
        m_roomId = string.Empty;
         m_anchorRoomId = string.Empty;
    }
    
    /// <summary>
    /// isOn true turns listening off for that role, since the SDK receives !isOn. A true flag is
    /// always recorded, but false only updates an existing entry. So muting "r1" adds "r1"=true,
    /// while unmuting a role never muted leaves the map unchanged.
    /// </summary>
    public void SetOtherVoiceStatus(string roleId, bool isOn)
    {
        if (isOn)
        {
            if (!m_muteList.ContainsKey(roleId))
            {
                //添加
                m_muteList.Add(roleId, isOn);
            }
            else
            {
                //更新
                m_muteList[roleId] = isOn;
            }
        }
        else
        {
            if (m_muteList.ContainsKey(roleId))
            {
                //更新
                m_muteList[roleId] = isOn;
            }
        }
        YouMeVoiceAPI.GetInstance().SetListenOtherVoice(roleId, !isOn);
    }

    //角色退出游戏清空列表
    public void ClearMuteList()
    {
        // Calls SetListenOtherVoice with false for every recorded role, whatever its stored flag,
        // and then empties the map.
        Dictionary<string, bool>.Enumerator enumerator = m_muteList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            YouMeVoiceAPI.GetInstance().SetListenOtherVoice(enumerator.Current.Key, false);
        }
        enumerator.Dispose();
        m_muteList.Clear();
    }

    /// <summary>
    /// Removes only the local record; no SDK call is made, so the role's listen state in the SDK
    /// stays as it was.
    /// </summary>
    public void RemoveMuteList(string roleId)
    {
        if (m_muteList.ContainsKey(roleId))
        {
            m_muteList.Remove(roleId);
        }
    }

    /// <summary>
    /// Roles never muted report false.
    /// </summary>
    public bool GetOtherVoiceStateus(string roleId)
    {
        if (m_muteList.ContainsKey(roleId))
        {
            return m_muteList[roleId];
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region 回调
    // The voice SDK reports by a message to the object named in SetCallback (this one): each message
    // goes on as the event whose listeners Awake registered.
    [NoToLua]
    public void OnEvent(string strParam)
    {
        _DispatchYoumeEvent(Tower.EEventID.YoumeOnEvent, strParam);
    }

    [NoToLua]
    public void OnMemberChange(string strParam)
    {
        _DispatchYoumeEvent(Tower.EEventID.YoumeOnMemberChange, strParam);
    }

    [NoToLua]
    public void OnRequestRestApi(string strParam)
    {
        _DispatchYoumeEvent(Tower.EEventID.YoumeOnRequestRestApi, strParam);
    }

    /// <summary>
    /// Each message gets a new YoumeParam carrying the raw SDK string.
    /// </summary>
    void _DispatchYoumeEvent(Tower.EEventID eventId, string strParam)
    {
        YoumeParam param = new YoumeParam();
        param.m_youmeMsgParam = strParam;
        Tower.Global.g_eventDispatcher.DispatchEvent(eventId, param);
    }

    [NoToLua]
    public void OnMemberChangeEvent(Tower.IParam objParam)
    {
        YoumeParam YouParam = objParam as YoumeParam;
        if (YouParam == null)
        {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }

        // The message is treated as a comma-separated list of channel users, and each entry is
        // only logged.
        string strParam = YouParam.m_youmeMsgParam;
        string[] VarList = strParam.Split(',');
        if (VarList == null || VarList.Length < 1)
        {
            return;
        }
        Debuger.Log("OnCommonStatusEvent :_______" + strParam);
        for (int i = 0; i < VarList.Length; i++)
        {
            Debuger.Log("频道所有用户 ：" + VarList[i]);
        }
    }

    [NoToLua]
    public void OnRequestRestApi(Tower.IParam objParam)
    {
        YoumeParam YouParam = objParam as YoumeParam;
        if (YouParam == null)
        {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }
    }

    //常用语音状态回调(语音通道连接状态和后台命令请求)
   public void OnCommonStatusEvent(string strParam)
    {
        string[] VarList = strParam.Split(',');
        if (VarList == null || VarList.Length != 3)
        {
            return;
        }
        Debuger.Log("OnCommonStatusEvent :_______" + strParam);
    }

    /// <summary>
    /// 游密回看处理      每次的切换频道回调的都是切换后的频道   不存在其他频道
    /// </summary>
    [NoToLua]
    void CallbackProcess(Tower.IParam objParam)
    {
        YoumeParam YouParam = objParam as YoumeParam;
        if (YouParam == null)
        {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }

        string strMsg = YouParam.m_youmeMsgParam;
        string[] VarList = strMsg.Split(',');
        if (VarList == null)
        {
            return;
        }
        YouMeEvent eventType = (YouMeEvent)(int.Parse(VarList[0]));
        YouMeErrorCode error = (YouMeErrorCode)(int.Parse(VarList[1]));
        string strChannelID = VarList[2];
        string strParam = VarList[3];
        // A non-success error code is only logged; the switch below still acts on the event.
        if (error != YouMeErrorCode.YOUME_SUCCESS)
        {
            Debuger.Log(eventType + ".....游密实时语音错误码...." + error);
        }
        switch (eventType)
        {
            case YouMeEvent.YOUME_EVENT_INIT_OK:
                Debuger.Log(".....游密初始化成功....");
                break;
            case YouMeEvent.YOUME_EVENT_INIT_FAILED:
                Debuger.Log(".....游密初始化失败....");
                break;
            case YouMeEvent.YOUME_EVENT_JOIN_OK:
                Debuger.Log(".....jin房间...." + strChannelID);
                EnterRoom(strChannelID);
                break;
            case YouMeEvent.YOUME_EVENT_JOIN_FAILED:
                Debuger.Log(".....进入房间失败....");
                break;
            case YouMeEvent.YOUME_EVENT_LEAVED_ONE:
                Debuger.Log(".....离开房间...." + strChannelID);
                LeaveRoom(strChannelID);
                break;
            // After a leave-all event, both the world and anchor ids are cleared.
            case YouMeEvent.YOUME_EVENT_LEAVED_ALL:
                Debuger.Log(".....离开房间所有房间....");
                m_roomId = string.Empty;
                m_anchorRoomId = string.Empty;
                break;
            case YouMeEvent.YOUME_EVENT_SPEAK_SUCCESS:
                Debuger.Log("切换频道说话成功" + strChannelID);
                break;
            case YouMeEvent.YOUME_EVENT_SPEAK_FAILED:
                Debuger.Log("切换频道说话失败" + strChannelID);
                break;

            case YouMeEvent.YOUME_EVENT_OTHERS_VOICE_ON:
                Debuger.Err("YOUME_EVENT_OTHERS_VOICE_ON:" + strParam);
                break;
            case YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF:
                Debuger.Err("YOUME_EVENT_OTHERS_VOICE_OFF:" + strParam);
                break;
            default:
                break;
        }
    }

    public void SetReleaseMicWhenMute(bool isTrue)
    {
        YouMeVoiceAPI.GetInstance().SetReleaseMicWhenMute(isTrue);
    }
    /// <summary>
    /// 进入频道
    /// </summary>
    /// <param name="roomId"></param>
    void EnterRoom(string roomId)
    {
        int indexType = roomId.IndexOf("ZLL_");
        Tower.CAudioManager.GetInstance()._SetVolume(0.3f);
        if (indexType != -1)
        {
            //世界频道
            SpeakToChannel(roomId);
        }
        Tower.ChatService.GetInstance().ReqChatLog(1);
    }
    /// <summary>
    /// Passes -1 to _SetVolume where EnterRoom passes 0.3. It uses the same "ZLL_" test as
    /// EnterRoom to decide whether to clear the world id or the anchor id.
    /// </summary>
    void LeaveRoom(string roomId)
    {
        Tower.CAudioManager.GetInstance()._SetVolume(-1);
        int indexType = roomId.IndexOf("ZLL_");
        if (indexType != -1)
        {
            m_roomId = string.Empty;
        }
        else
        {
            m_anchorRoomId = string.Empty;
        }
    }
    #endregion
}
