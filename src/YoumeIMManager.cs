/*
 * Wraps the YIM chat SDK for the game as a single Unity component. GetInstance attaches it lazily
 * to the launcher object, and Awake adds and arms the listener component. Init must run before
 * Login, room joins and sends. Joined rooms are tracked per channel in m_chatRoomMap, with ids
 * built from role, team, guild and map state. Sends look up the room there and fall back to
 * joining it, and failed sends go through ErrorHandling, which re-initialises or logs in again.
 * Voice playback pauses the talk channel, and each played path's callback is kept until a delayed
 * or explicit stop fires it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tower;
using YIMEngine;

public class YoumeIMManager : BaseBehaviour
{
    /// <summary>
    /// Message type code for voice: SendTextMessage rejects it and SendAudioMessage accepts only
    /// it.
    /// </summary>
    private const int VoiceMessageType = 2;

    YoumeIMListen listen;
    /// <summary>
    /// Set after the first Init call whether or not the SDK init succeeded; only ErrorHandling
    /// clears it to force a new init.
    /// </summary>
    private bool m_isInit = false;
    public bool m_isLogin = false;
    /// <summary>
    /// One room id per channel; an entry is added before the SDK join and removed when that join
    /// fails or the room is left.
    /// </summary>
    Dictionary<EChannelType, string> m_chatRoomMap = new Dictionary<EChannelType, string>();
    /// <summary>
    /// Completion callback per audio path, taken out and invoked once by _StopAudio.
    /// </summary>
    Dictionary<string, Action<string>> m_PlayAudioMap = new Dictionary<string, Action<string>>();
    private static YoumeIMManager _instance;
    private string m_lastAudioParam;
    private GeographyLocation m_myLocation;

    public YoumeIMManager()
    { }
     
    public string lastAudioParam
    {
        get
        {
            return m_lastAudioParam;
        }
    }

    public static YoumeIMManager GetInstance()
    {
        if (_instance == null)
        {
            // Reuses an existing component on the launcher object if there is one, so repeated
            // calls share one instance.
            _instance = GameLauncher.Singleton.gameObject.GetOrAddComponent<YoumeIMManager>();
        }
        return _instance;
    }

    // Use this for initialization
    void Awake()
    {
        listen = this.gameObject.GetOrAddComponent<YoumeIMListen>();
        // Arming the listener on component creation wires SDK callbacks before Init triggers any
        // login.
        listen.SetListen();
    }

    #region 初始化

    public void Init()
    {
        if (!m_isInit)
        {
            IMAPI.Instance().SetServerZone(ServerZone.China);
            ErrorCode code = IMAPI.Instance().Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET");
            if (code != ErrorCode.Success)
            {
                Debug.LogError("-----------------------游密初始化状态错误-----------------------" + code);
            }
            // Marked true even when init returned an error code, so later calls skip the SDK init.
            m_isInit = true;

        }
        // Every Init call, including repeats, clears the login flag and logs in again.
        m_isLogin = false;
        Login();
    }

    public void UnInit()
    {
        m_chatRoomMap.Clear();
        Logout();
    }

    public ErrorCode Login()
    {
        //使用角色id
        ErrorCode code = IMAPI.Instance().Login(CRole.GetInstance().GetRoleId(), "123456", string.Empty);
        if (code != ErrorCode.Success)
        {
            // AlreadyLogin is treated as logged in and joins the default rooms, and the error line
            // below is still written for it; a Success result leaves m_isLogin untouched here.
            if (code == ErrorCode.AlreadyLogin)
            {
                //成功
                m_isLogin = true;

                CheckJoinChatDefaultRoom();
            }

            Debug.LogError("-----------------------游密IM登录状态错误-----------------------" + code);
        }
        else
        {
            Debuger.Log("登录游密帐号成功");
        }
        return code;
    }

    public void Logout()
    {
        if (listen != null)
        {
            // The listener's login counter is reset before the SDK logout.
            listen.ClearLoginNum();
        }

        ErrorCode code = IMAPI.Instance().Logout();
        if (code != ErrorCode.Success)
        {
            Debuger.Err("-----------------------游密IM退出状态错误-----------------------" + code);
        }
        else
        {
            Debuger.Log("退出游密IM帐号");
        }
    }

    #endregion

    public void OnPause()
    {
        IMAPI.Instance().OnPause();
    }

    public void OnResume()
    {
        IMAPI.Instance().OnResume();
    }


    #region 房间管理

    //检查加入系统房间
    public void CheckJoinChatDefaultRoom()
    {
        // Does nothing until m_isLogin is true; each join builds its own room id, so Team or Party
        // gets no room when no team or guild is known.
        if (m_isLogin)
        {
            JoinChatRoom((int)EChannelType.World);
            JoinChatRoom((int)EChannelType.Team);
            JoinChatRoom((int)EChannelType.Party);
            JoinChatRoom((int)EChannelType.Scene);
        }
    }

    public ErrorCode JoinChatRoom(int type, string anchorRoomId = "")
    {
        ErrorCode code = ErrorCode.Fail;
        // These channels have no chat room and return Fail without touching the map.
        if (type == (int)EChannelType.PrivateChat ||
            type == (int)EChannelType.System ||
            type == (int)EChannelType.Mail)
        {
            Debuger.Err("加入房间类型不支持" + type);
            return code;
        }

        // Type 0 and ExpressionAction are folded into World and Scene before any map lookup, so
        // they share those rooms.
        if (type == 0)
        {
            type = (int)EChannelType.World;
        }

        if (type == (int)EChannelType.ExpressionAction)
        {
            type = (int)EChannelType.Scene;
        }

        string roomId = string.Empty;
        // When the channel already has a room, the freshly built id decides: empty aborts, equal
        // returns without rejoining, different leaves the old room first, e.g. a Scene room moving
        // from map 30 to map 31.
        if (m_chatRoomMap.ContainsKey((EChannelType)type))
        {
            roomId = CreateRoom((EChannelType)type, anchorRoomId);
            if (string.IsNullOrEmpty(roomId))
            {
                Debuger.Err("创建房间失败：" + type);
                return code;
            }
            else
            {
                if (roomId.Equals(m_chatRoomMap[(EChannelType)type]))
                {
                    Debuger.Log("已经在该房间了..不需要在进入房间：" + type);
                    return code;
                }
                else
                {
                    LeaveChatRoom(type);
                }
            }
        }
        else
        {
            roomId = CreateRoom((EChannelType)type, anchorRoomId);
        }

        if (!string.IsNullOrEmpty(roomId))
        {
            if (!m_chatRoomMap.ContainsKey((EChannelType)type))
            {
                // After LeaveChatRoom above the key is gone, so the new id is stored here on both
                // paths.
                m_chatRoomMap.Add((EChannelType)type, roomId);
            }
            else
            {
                Debuger.Err("离开失败：相同房间" + type);
            }

            // The id is recorded before this call so a failed join can be undone by removing it.
            code = IMAPI.Instance().JoinChatRoom(roomId);
            if (code != ErrorCode.Success)
            {
                Debuger.Err("游密IM进入房间失败：移除房间" + type + "   错误码" + code);
                m_chatRoomMap.Remove((EChannelType)type);
            }
        }

        return code;
    }

    private string CreateRoom(EChannelType type, string anchorRoomId = "")
    {
        string roomId = string.Empty;

        // Server id -1 yields no room for any channel.
        if (CRole.GetInstance().GetServerID() == -1)
        {
            return roomId;
        }

        int teamId;
        string guildId;
        switch (type)
        {
            case EChannelType.All:
                break;
            case EChannelType.World:
                // The channel is formatted by its enum name, so the World id is the prefix, server
                // id and that name with no separator.
                roomId = string.Format("ZLLIMChat{0}{1}", CRole.GetInstance().GetServerID(), type);
                break;
            case EChannelType.System:
                break;
            case EChannelType.Team:
                teamId = Tower.LuaBrigde.GetInstance().GetTeamId();
                // -1 means no team, leaving the id empty so no Team room is joined.
                if (teamId != -1)
                {
                    roomId = string.Format("ZLLIMTeam{0}_{1}", CRole.GetInstance().GetServerID(), teamId);
                }
                break;
            case EChannelType.Trumpet:
                break;
            case EChannelType.PrivateChat:

                break;
            case EChannelType.Party:
                guildId = CRole.GetInstance().GetPlayerGuildId();
                // A null, empty or "-1" guild id means no guild, so no Party room is built.
                if (!string.IsNullOrEmpty(guildId) && !guildId.Equals("-1"))
                {
                    roomId = string.Format("ZLLIMParty{0}_{1}", CRole.GetInstance().GetServerID(), guildId);
                }
                break;
            case EChannelType.Scene:
                // Values are joined with a separator, e.g. server 1, line 2, map 30 give
                // "ZLLIMScene1_2_30", so server 12, line 3, map 0 gets another room.
                roomId = string.Format("ZLLIMScene{0}_{1}_{2}", CRole.GetInstance().GetServerID(), CRole.GetInstance().GetLineId(), CMap.GetInstance().GetMapID());
                break;
            case EChannelType.Mail:
                break;
            case EChannelType.ExpressionAction:
                break;
            case EChannelType.Anchor:
                // Anchor rooms use the id the caller passes; the default empty string yields no
                // room.
                roomId = anchorRoomId;
                break;
            case EChannelType.Max:
                break;
            default:
                break;
        }

        return roomId;
    }

    public void LeaveChatRoom(int type)
    {
        // Channels without a tracked room are ignored.
        if (!m_chatRoomMap.ContainsKey((EChannelType)type))
        {
            return;
        }

        ErrorCode code = IMAPI.Instance().LeaveChatRoom(m_chatRoomMap[(EChannelType)type]);
        // The entry is dropped even when the SDK leave fails, so the map no longer tracks that
        // room.
        m_chatRoomMap.Remove((EChannelType)type);

        if (code != ErrorCode.Success)
        {
            Debuger.Err("游密IM离开房间失败：" + type + "   错误码" + code);
        }
    }

    #endregion

    #region 发送消息

    public ErrorCode SendTextMessage(int channelType, int msgType, string strContent, string receiverId = "")
    {
        ErrorCode code = ErrorCode.Fail;

        ulong requestId = 0;
        if (channelType == (int)EChannelType.PrivateChat)
        {
            if (msgType == VoiceMessageType)
            {
                Debuger.Err("错误的接口调用， 请调用SendAudioMessage");
            }
            else
            {
                code = IMAPI.Instance().SendTextMessage(receiverId, ChatType.PrivateChat, strContent, ref requestId);
            }
        }
        else
        {
            if (msgType == VoiceMessageType)
            {
                Debuger.Err("错误的接口调用， 请调用SendAudioMessage");
            }
            else
            {
                // Trumpet and All are sent to the World room, and ExpressionAction to the Scene
                // room.
                int type = _GetType(channelType);
                if (m_chatRoomMap.ContainsKey((EChannelType)type))
                {
                    code = IMAPI.Instance().SendTextMessage(m_chatRoomMap[(EChannelType)type], ChatType.RoomChat, strContent, ref requestId);
                }
                else
                {
                    Debuger.Err("发送消息失败， 房间不存在尝试加入");
                    // The text is not sent in this case; the join result is returned instead, so
                    // even after a successful join the message must be sent again.
                    code = JoinChatRoom(type);
                }
            }
        }

        if (code != ErrorCode.Success)
        {
            // EngineNotInit or NotLogin trigger re-init or login; other codes are only logged.
            ErrorHandling(code);
            Debuger.Err("发送文本消息失败：" + msgType + "   错误码" + code);
        }

        return code;
    }

    private int _GetType(int type)
    {
        int returnType = type;
        if (type == (int)EChannelType.Trumpet)
        {
            returnType = (int)EChannelType.World;
        }
        else if (type == (int)EChannelType.ExpressionAction)
        {
            returnType = (int)EChannelType.Scene;
        }
        else if (type == (int)EChannelType.All)
        {
            returnType = (int)EChannelType.World;
        }

        return returnType;
    }

    public void SetUserInfo()
    {
        IMUserInfo userInfo = new IMUserInfo();
        // Profile fields come from the role, the SDK channel and a Lua lookup of the server name,
        // and are pushed to the SDK in one call.
        userInfo.Level = CRole.GetInstance().GetLevel();
        userInfo.Platform = SDKManager.Singleton.GetChannelName();
        userInfo.PlatformID = SDKManager.Singleton.GetChannelType();
        userInfo.ServerAreaID = CRole.GetInstance().GetServerID().ToString();
        userInfo.ServerArea = LuaBrigde.GetInstance().CallLua<string>("GetServerName");
        userInfo.NickName = CRole.GetInstance().GetNickname();

        IMAPI.Instance().SetUserInfo(userInfo);
    }
    public void SendAudioMessage(int channelType, int msgType, string strContent, string receiverId = "")
    {
        ErrorCode code = ErrorCode.Fail;
        ulong reuestID = 0;

        if (channelType == (int)EChannelType.PrivateChat)
        {
            if (msgType == VoiceMessageType)
            {
                code = IMAPI.Instance().SendAudioMessage(receiverId, ChatType.PrivateChat, ref reuestID);
            }
            else
            {
                Debuger.Err("错误的接口调用， 请调用SendTextMessage");
            }
        }
        else
        {
            if (msgType == VoiceMessageType)
            {
                // Same channel folding as text messages.
                int type = _GetType(channelType);
                if (m_chatRoomMap.ContainsKey((EChannelType)type))
                {
                    code = IMAPI.Instance().SendAudioMessage(m_chatRoomMap[(EChannelType)type], ChatType.RoomChat, ref reuestID);
                }
                else
                {
                    Debuger.Err("发送消息失败， 房间不存在尝试加入");
                    // The join result is discarded, so code stays Fail, which ErrorHandling
                    // ignores.
                    JoinChatRoom(type);
                }
            }
            else
            {
                Debuger.Err("错误的接口调用， 请调用SendTextMessage");
            }
        }
        if (code != ErrorCode.Success)
        {
            Debuger.Err("发送消息失败：" + msgType + "   错误码" + code);
            ErrorHandling(code);
        }
    }

    public ErrorCode StopAudioMessage(string param)
    {
        ErrorCode code = IMAPI.Instance().StopAudioMessage(param);
        // The param is stored even when the SDK call fails, and lastAudioParam exposes it
        // afterwards.
        m_lastAudioParam = param;
        if (code != ErrorCode.Success)
        {
            ErrorHandling(code);
            Debuger.Err("语音消息发送失败：   错误码" + code);
        }
        return code;
    }

    public void SetLastParam(string param)
    {
        m_lastAudioParam = param;
    }

    public void CancleAudioMessage()
    {
        ErrorCode code = IMAPI.Instance().CancleAudioMessage();
        if (code != ErrorCode.Success)
        {
            Debuger.Err("取消语音消息发送失败：   错误码" + code);
        }
    }

    #endregion

    #region 播放语音
    public void SetVolume(float volume)
    {
        IMAPI.Instance().SetVolume(volume);
    }

    public void PlayAudio(string path, int time, Action<string> callback)
    {
        // 暂停 [0]
        YoumeTalkService.GetInstance().PauseChannel();
        // A running playback is stopped only when a callback is given and this path was already
        // registered; otherwise StartPlayAudio is issued over whatever is playing.
        if (callback != null && m_PlayAudioMap.ContainsKey(path) && GetIsPlaying())
        {
            IMAPI.Instance().StopPlayAudio();
        }

        ErrorCode code = IMAPI.Instance().StartPlayAudio(path);
        if (code != ErrorCode.Success)
        {
            Debuger.Err("播放语音失败：   错误码" + code);
            // The talk channel paused above is resumed here only on failure; on success the
            // delayed stop resumes it.
            YoumeTalkService.GetInstance().ResumeChannel();
        }
        else
        {
            ChatService.GetInstance().ReqChatLog(2);
            if (!m_PlayAudioMap.ContainsKey(path))
            {
                // A path already registered keeps its first callback, and the new one is dropped.
                m_PlayAudioMap.Add(path, callback);
            }
            // The delay is the given time plus 0.1, e.g. time 5 fires after 5.1; this only resumes
            // the channel and fires the callback, it does not stop SDK playback.
            CTimerManager.GetInstance().AddDelay(time + 0.1f, this, (ip) => _StopAudio(path), null);
        }
    }

    public void StopAudio(string path)
    {
        // The callback fires and the channel resumes before playback is stopped; the delay
        // scheduled by PlayAudio still fires later, finds no entry and only resumes the channel
        // again.
        _StopAudio(path);
        if (!GetIsPlaying())
        {
            return;
        }
        ErrorCode code = IMAPI.Instance().StopPlayAudio();
        if (code != ErrorCode.Success)
        {
            Debuger.Err("Stop播放语音失败：   错误码" + code);
        }
        Debug.Log(code + "-------------------");
    }

    private void _StopAudio(string path)
    {
        // 取消暂停 [0]
        YoumeTalkService.GetInstance().ResumeChannel();
        if (!m_PlayAudioMap.ContainsKey(path))
        {
            return;
        }

        Action<string> callback = m_PlayAudioMap[path];
        // Removed before invoking, so a callback that plays the same path again registers afresh.
        m_PlayAudioMap.Remove(path);
        if (callback != null)
        {
            callback(path);
            callback = null;
        }
    }

    public bool GetIsPlaying()
    {
        return IMAPI.Instance().IsPlaying();
    }

    public string GetAudioCachePath()
    {
        return IMAPI.Instance().GetAudioCachePath();
    }
    #endregion

    #region 管理API
    //删除聊天历史消息
    /*
        实例：1小时之前的消息删除，那么需要算出1小时前的时间大小
        这个时间是需要转换成秒级，IM引擎对这个time字段的说明：删除time字段之前的消息，该字段为秒级别的UTC时间戳
        为了方便计算，先算出1小时前的毫秒数，然后/1000 变成秒


     */
    public void DeleteHistoryMessage(ChatType type, ulong time)
    {
        IMAPI.Instance().DeleteHistoryMessage(type, time);
    }

    //设置房间历史消息开关
    public void SetRoomHistoryMessageSwitch(List<string> m_roomIds, bool isSave)
    {
        IMAPI.Instance().SetRoomHistoryMessageSwitch(m_roomIds, isSave);
    }

    //清空音频缓存文件夹
    public void ClearAudioCachePath()
    {
        IMAPI.Instance().ClearAudioCachePath();
    }
    #endregion

    #region 工具方法

    public void ErrorTips(ErrorCode code)
    {
        switch (code)
        {
            case ErrorCode.PTT_Start:
                break;
            case ErrorCode.PTT_Fail:
                break;
            case ErrorCode.PTT_DownloadFail:
                break;
            case ErrorCode.PTT_GetUploadTokenFail:
                break;
            case ErrorCode.PTT_UploadFail:
                break;
            case ErrorCode.PTT_NotSpeech:
                break;
            case ErrorCode.PTT_DeviceStatusError:
                break;
            case ErrorCode.PTT_IsSpeeching:
                break;
            case ErrorCode.PTT_FileNotExist:
                break;
            case ErrorCode.PTT_ReachMaxDuration:
                break;
            case ErrorCode.PTT_SpeechTooShort:
                break;
            case ErrorCode.PTT_StartAudioRecordFailed:
                break;
            case ErrorCode.PTT_SpeechTimeout:
                break;
            case ErrorCode.PTT_IsPlaying:
                break;
            case ErrorCode.PTT_NotStartPlay:
                break;
            case ErrorCode.PTT_CancelPlay:
                break;
            case ErrorCode.PTT_NotStartRecord:
                break;
            case ErrorCode.Fail:
                break;

            default:
                break;
        }
    }

    public void ErrorHandling(ErrorCode code)
    {
        switch (code)
        {
            case ErrorCode.EngineNotInit:
                // Clearing the flag makes Init run the SDK init again and then log in.
                m_isInit = false;
                Init();
                break;
            case ErrorCode.NotLogin:
                // A fresh login attempt; the failed send is not retried.
                Login();
                break;
            default:
                break;
        }
    }


    public void ReqCurrentLocation()
    {
        // Only requests the position; this class stores one solely through UpdateLocation, and
        // GetLocation returns the last stored value.
        ErrorCode code = IMAPI.Instance().GetCurrentLocation();
        if (code != ErrorCode.Success)
        {
            Debuger.Log("-获取地理位置失败-" + code);
        }
    }

    public GeographyLocation GetLocation()
    {
        return m_myLocation;
    }

    public void UpdateLocation(GeographyLocation gl)
    {
        m_myLocation = gl;
    }

    public void ReqNearbyObjects(int num)
    {
        // Only the request status is logged; no result is handled in this class.
        ErrorCode code = IMAPI.Instance().GetNearbyObjects(num, string.Empty, DistrictLevel.DISTRICT_UNKNOW, false);
        if (code != ErrorCode.Success)
        {
            Debuger.Log("-获取地理位置失败-" + code);
        }
        Debug.Log("----------------------------" + code);
    }

    public bool GetForbiddenSpeakInfo()
    {
        // Returns only whether the request was accepted, not whether the user is muted.
        ErrorCode code = IMAPI.Instance().GetForbiddenSpeakInfo();
        if (code == ErrorCode.Success)
        {
            return true;
        }
        return false;
    }

    #endregion

}
