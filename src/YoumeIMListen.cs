/*
 * Bridges the IM engine's callbacks into the game. After SetListen registers one instance with
 * IMAPI for every listener role, login, send, receive, location and download results arrive here.
 * They are forwarded to YoumeIMManager, ChatService, the Lua tip UI or the global event
 * dispatcher. Login failures other than EngineNotInit start a 60-second retry chain through
 * CTimerManager that continues only while the game reports its in-game state. Send failures map
 * error codes to tips read from language config beans with built-in fallback text, and received
 * voice messages are downloaded to a cache path whose result is broadcast as a
 * YoumeDownLoadComplete event.
 */
using Data.Beans;
using Tower;
using UnityEngine;
using YIMEngine;
using System.Collections.Generic;
using System;

public class YoumeIMListen : BaseBehaviour,
    AudioPlayListen,
    ChatRoomListen,
    ContactListen,
    DownloadListen,
    LocationListen,
    LoginListen,
    MessageListen
{
    /// <summary>
    /// Reset to 0 by ClearLoginNum and whenever login reports Success or AlreadyLogin.
    /// </summary>
    private int LoginNum;
    /// <summary>
    /// One instance is shared by every OnDownload call and dispatched by reference, so a handler
    /// that keeps it sees its fields overwritten by the next download result.
    /// </summary>
    private YoumeDownLoadCompleteParam m_completeParam = new YoumeDownLoadCompleteParam();

    /// <summary>
    /// Registers this object with the IMAPI singleton for all seven listener roles it implements; a
    /// callback category reaches this class only after its Set...Listen call has run.
    /// </summary>
    public void SetListen()
    {
        IMAPI.Instance().SetLoginListen(this);
        IMAPI.Instance().SetMessageListen(this);
        IMAPI.Instance().SetChatRoomListen(this);
        IMAPI.Instance().SetAudioPlayListen(this);
        IMAPI.Instance().SetContactListen(this);
        IMAPI.Instance().SetLocationListen(this);
        IMAPI.Instance().SetDownloadListen(this);
    }

	public void ClearLoginNum()
	{
		LoginNum = 0;
	}

    /// <summary>
    /// Success and AlreadyLogin are both treated as logged in: the manager flag is set, then the
    /// default chat room check and the user info update run in that order. EngineNotInit goes to
    /// ErrorHandling with no retry, and any other code schedules DelayLogin.
    /// </summary>
    public void OnLogin(ErrorCode errorcode, string strYouMeID)
    {
        if (errorcode == ErrorCode.Success || errorcode == ErrorCode.AlreadyLogin)
        {
			LoginNum = 0;
            YoumeIMManager.GetInstance().m_isLogin = true;
            YoumeIMManager.GetInstance().CheckJoinChatDefaultRoom();
            YoumeIMManager.GetInstance().SetUserInfo();
        }
        else if (errorcode == ErrorCode.EngineNotInit)
        {
            YoumeIMManager.GetInstance().ErrorHandling(errorcode);
        }
        else
        {
            DelayLogin();
            Debug.Log(errorcode + "错误码-------------");
        }
    }

    /// <summary>
    /// Schedules one login attempt 60 seconds later. The attempt runs only if the game manager
    /// reports the in-game state; otherwise nothing is rescheduled and the retry chain ends. A
    /// failed Login() other than EngineNotInit calls DelayLogin again from inside the callback, so
    /// retries are spaced 60 seconds apart: a failure at 60 s leads to the next try at 120 s, then
    /// 180 s.
    /// </summary>
    public void DelayLogin()
    {
        CTimerManager.GetInstance().AddDelay(60.0f, this, (IParam param) =>
        {
            if (Global.g_gameManagerInCS.IsInGameState())
            {
                ErrorCode errcode = YoumeIMManager.GetInstance().Login();
                // An uninitialised engine ends the chain and is reported through ErrorHandling
                // instead of being retried.
                if (errcode == ErrorCode.EngineNotInit)
                {
                    YoumeIMManager.GetInstance().ErrorHandling(errcode);
                    return;
                }
                if (errcode != ErrorCode.Success && errcode != ErrorCode.AlreadyLogin)
                {
                    DelayLogin();
                    Debug.Log("聊天服务器尝试重连" + errcode);
                    return;
                }
            }
        },null);
    }

    public void OnLogout()
    {
        Debugger.Log("OnLogout");
    }


    /// <summary>
    /// 禁言提示
    /// </summary>
    /// <param name="forbidEndTime"></param>
    private void ForbidTips(UInt64 forbidEndTime)
    {
        if (forbidEndTime < 0)
        {
            Debuger.Err("禁言时间异常");
            return;
        }

        // The config text, or this fallback, is used as a format string whose {0} receives the end
        // time rendered with a year-month-day pattern; a config entry without {0} shows no time at
        // all.
        string strlang = "你被禁言了，不能发送聊天信息，解禁时间{0}";
        t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(100342);
        if (bean != null)
        {
            strlang = bean.t_content;
        }
        // The UInt64 end time is multiplied by 1000 and passed through Convert.ToInt64, which
        // throws OverflowException for results above Int64.MaxValue.
        string str = string.Format(strlang, TimeUtils.TimeToStringFormat(System.Convert.ToInt64(forbidEndTime * 1000), "{0}年{1}月{2}日"));
        LuaBrigde.GetInstance().ShowOneButtonTips(str);
    }

    // 查询历史消息回调
    public void OnQueryHistoryMessage(YIMEngine.ErrorCode errorcode, string targetID, int remain, List<HistoryMsg> messageList)
    {
        
    }

    /// <summary>
    /// 发送消息状态回调
    /// </summary>
    /// <param name="iRequestID">请求ID</param>
    /// <param name="errorcode">错误码</param>
    /// <param name="isForbidRoom">是否被禁言。errorCode == FORBIDDEN_SPEAK时有效</param>
    /// <param name="reasonType">禁言类型。errorCode == FORBIDDEN_SPEAK时有效</param>
    /// <param name="forbidEndTime">禁言截止时间。errorCode == FORBIDDEN_SPEAK时有效</param>
    public void OnSendMessageStatus(UInt64 iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
        // Success records the sent item through the same ChatService entry used for received
        // messages. It passes the manager's lastAudioParam with empty text and path, and zero
        // request ID and duration.
        if (errorcode==ErrorCode.Success )
        {
            int iCacheVoicecRecordType = 0;
            iCacheVoicecRecordType = ChatService.GetInstance().IMResReceiveData(YoumeIMManager.GetInstance().lastAudioParam, string.Empty, 0, string.Empty, 0);
            // A return value of 1 from IMResReceiveData also triggers SystemChatNumDataBuild;
            // other values end the handling here.
            if(iCacheVoicecRecordType ==1)
            {
                ChatService.GetInstance().SystemChatNumDataBuild();
            }
        }
        else if (errorcode == ErrorCode.ForbiddenSpeak)
        {
            //禁言
            ForbidTips(forbidEndTime);
        }
        else if (errorcode == ErrorCode.HasIllegalText || errorcode == ErrorCode.AdvertisementMessage)
        {
            // Advertisement rejections share the sensitive-word tip with illegal-text rejections;
            // AdvertisementTips is not called on this path.
            HasIllegalTextTips();
        }
        else
        {

            // Unhandled codes go to the manager's ErrorHandling first; then a generic send-failure
            // warning is shown and the code is logged.
            YoumeIMManager.GetInstance().ErrorHandling(errorcode);


            string strlang = "聊天服务器异常，消息发送失败";
            t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(210015);
            if (bean != null)
            {
                strlang = bean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(ETipLevel.WARNING, strlang);
            Debuger.Wrn("错误码" + errorcode);
        }
    }
    /// <summary>
    /// 广告提示
    /// </summary>
    public void AdvertisementTips()
    {

        // Uses the same lookup pattern as the other tips: the config text for id -120 replaces the
        // fallback when that bean exists.
        string strlang = "聊天内容涉嫌广告，消息发送失败";
        t_languageBean bean = ConfigBean.getBean<t_languageBean,int>(-120);
        if(bean != null)
        {
            strlang = bean.t_content;
        }

        LuaBrigde.GetInstance().ShowTip(ETipLevel.WARNING, strlang);
        Debuger.Wrn("内容涉嫌广告");


    }
    /// <summary>
    /// 内容敏感提示
    /// </summary>
    public void HasIllegalTextTips()
    {
       
        // The config text for id 181006 overrides the fallback; with no bean, the built-in text is
        // shown.
        string strlang = "聊天内容包含敏感词，消息发送失败";
        t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(181006);
        if (bean != null)
        {
            strlang = bean.t_content;
        }

        LuaBrigde.GetInstance().ShowTip(ETipLevel.WARNING, strlang);
        Debuger.Wrn("内容包含敏感词");
    }

    /// <summary>
    /// 开始发送语音消息回调
    /// </summary>
    /// <param name="iRequestID">请求ID</param>
    /// <param name="errorcode">错误码</param>
    /// <param name="strText">文本信息（若消息为语音文本）</param>
    /// <param name="strAudioPath">录音文件路径（若消息为录音）</param>
    /// <param name="iDuration">录音时长（若消息为录音）</param>
    public void OnStartSendAudioMessage(UInt64 iRequestID, ErrorCode errorcode, string strText, string strAudioPath, Int32 iDuration)
    {
    }

    /// <summary>
    /// 发送语音消息状态回调
    /// </summary>
    /// <param name="iRequestID">请求ID</param>
    /// <param name="errorcode">错误码</param>
    /// <param name="strText">文本消息内容（如果发送消息为文本类型）</param>
    /// <param name="strAudioPath">录音文件路径（如果发送消息为录音类型）</param>
    /// <param name="iDuration">录音时长（如果发送消息为录音类型）</param>
    /// <param name="isForbidRoom">是否被禁言。errorCode == FORBIDDEN_SPEAK时有效</param>
    /// <param name="reasonType">禁言类型。errorCode == FORBIDDEN_SPEAK时有效</param>
    /// <param name="forbidEndTime">禁言截止时间。errorCode == FORBIDDEN_SPEAK时有效</param>
    public void OnSendAudioMessageStatus(UInt64 iRequestID, ErrorCode errorcode, string strText, string strAudioPath, Int32 iDuration, bool isForbidRoom, int reasonType, UInt64 forbidEndTime)
    {
        if (errorcode == ErrorCode.Success)
        {
            //通知消息中心系统小红点数据更新
            ChatService.GetInstance().ReqChatLog(3);

            int iCacheVoicecRecordType = 0;
            // Unlike the text-send path, this call passes the recognised text, request ID, local
            // audio path and duration along with lastAudioParam.
            iCacheVoicecRecordType= ChatService.GetInstance().IMResReceiveData(YoumeIMManager.GetInstance().lastAudioParam, strText, iRequestID, strAudioPath, iDuration);
            if (iCacheVoicecRecordType == 1)
            {
                ChatService.GetInstance().SystemChatNumDataBuild();
            }
        }else if(errorcode ==ErrorCode.PTT_SpeechTooShort  )
        {
            // A too-short recording shows only a warning and does not reach ErrorHandling.
            t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(116248);
            string str = "语音时间过短，发送语音消息失败";
            if (bean != null)
            {
                str = bean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(ETipLevel.WARNING, str);
        }
        else if (errorcode == ErrorCode.ForbiddenSpeak)
        {
            //禁言
            ForbidTips(forbidEndTime);
        }
        else
        {
            // The remaining voice failures go through ErrorHandling and show a
            // device-or-permission warning, and the request details are logged.
            YoumeIMManager.GetInstance().ErrorHandling(errorcode);

            t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(114044);
            string str = "无法发送语音，请确认是否已连接设备或拥有权限";
            if (bean != null)
            {
                str = bean.t_content;
            }
            LuaBrigde.GetInstance().ShowTip(ETipLevel.WARNING,str);
            Debugger.Log("OnSendAudioMessageStatus request:" + iRequestID + "errorcode:" + errorcode + " text:" + strText + " path:" + strAudioPath);
        }
    }

    /// <summary>
    /// 停止录音回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="iRequestID">请求ID</param>
    /// <param name="strDownloadURL">下载地址（发送语音消息回调失败时将返回语音下载地址，稍后调用接口可重新上传）</param>
    /// <param name="iDuration">语音时长</param>
    /// <param name="iFileSize">录音文件大小</param>
    /// <param name="strLocalPath">录音文件本地路径</param>
    /// <param name="strText">默认传递为空</param>
    public void OnStopAudioSpeechStatus(ErrorCode errorcode, UInt64 iRequestID, string strDownloadURL, Int32 iDuration, Int32 iFileSize, string strLocalPath, string strText)
    {

    }

    /// <summary>
    /// 收到消息回调
    /// </summary>
    /// <param name="message">消息对象</param>
    public void OnRecvMessage(MessageInfoBase message)
    {

        // Dispatches on MessageType and casts to the matching concrete type; message types other
        // than text, custom and voice are ignored.
        if (message.MessageType == MessageBodyType.TXT)
        {
            // The cast and the ChatService call are wrapped so that a failure is logged with its
            // stack trace instead of escaping the engine callback.
            try
            {
                TextMessage textMsg = (TextMessage)message;
                // Null or empty text is dropped without notifying ChatService.
                if (!string.IsNullOrEmpty(textMsg.Content))
                {
                    ChatService.GetInstance().IMResReceiveData(textMsg.Content, string.Empty, 0, string.Empty, 0);
                }
            }
            catch (Exception ex)
            {
                Debuger.Err(ex.Message, ex.StackTrace);
            }
        }
        else if (message.MessageType == MessageBodyType.CustomMesssage)
        {
            CustomMessage customMsg = (CustomMessage)message;
        }
        
        else if (message.MessageType == MessageBodyType.Voice)
        {
            VoiceMessage voiceMsgInfos = (VoiceMessage)message;
            // The local file name is the cache path, then RequestID, then SenderID, then .wav. For
            // example, cache "/c/", request 42 and sender "u7" give "/c/42u7.wav".
            string path = string.Format("{0}{1}{2}.wav", YoumeIMManager.GetInstance().GetAudioCachePath(), voiceMsgInfos.RequestID, voiceMsgInfos.SenderID);
            // ChatService receives the path before the file exists; the download that fills it is
            // started on the next line and reports back through OnDownload.
            ChatService.GetInstance().IMResReceiveData(voiceMsgInfos.Param, voiceMsgInfos.Text, voiceMsgInfos.RequestID, path, voiceMsgInfos.Duration);
            IMAPI.Instance().DownloadAudioFile(voiceMsgInfos.RequestID, path);
        }
    }
    /// <summary>
    /// 收到新消息通知
    /// </summary>
    /// <param name="chatType">聊天类型</param>
    /// <param name="targetID">接收者ID（发送者ID或者聊天室ID）</param>
    public void OnRecvNewMessage(YIMEngine.ChatType chatType, string targetID)
    {
    }

    /// <summary>
    /// 翻译回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="requestID">请求ID</param>
    /// <param name="text">文本内容</param>
    /// <param name="destLangCode">翻译语言</param>
    public void OnTranslateTextComplete(ErrorCode errorcode, uint requestID, string text, LanguageCode destLangCode)
    {
        
    }

    /// <summary>
    /// 被举报的用户接受到的通知
    /// </summary>
    /// <param name="result">处理结果（成功/失败）</param>
    /// <param name="userID">用户ID</param>
    /// <param name="accusationTime">举报时间</param>
    public void OnAccusationResultNotify(AccusationDealResult result, string userID, uint accusationTime)
    {
        
    }

    /// <summary>
    /// 获取禁言信息回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="forbiddenSpeakList">禁言信息列表</param>
    public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList)
    {
        
    }

    /// <summary>
    /// 加入聊天室回调
    /// </summary>
    /// <param name="errorcode">请求加入聊天室结果</param>
    /// <param name="strChatRoomID">聊天室ID</param>
    public void OnJoinRoom(ErrorCode errorcode, string strChatRoomID)
    {
        Debug.Log("进入房间" + errorcode + "        " + strChatRoomID );
    }

    /// <summary>
    /// 离开聊天室回调
    /// </summary>
    /// <param name="errorcode">请求离开聊天室结果</param>
    /// <param name="strChatRoomID">聊天室ID</param>
    public void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID)
    {
        Debug.Log("离开房间" + errorcode + "        " + strChatRoomID);
    }

    public void OnUserJoinChatRoom(string strRoomID, string strUserID)
    {
    }

    public void OnUserLeaveChatRoom(string strRoomID, string strUserID)
    {
    }

    /// <summary>
    /// 语音播放完成回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="path">语音文件路径</param>
    public void OnPlayCompletion(ErrorCode errorcode, string path)
    {

    }



    /// <summary>
    /// 麦克风状态回调
    /// </summary>
    /// <param name="status">麦克风设备状态</param>
    public void OnGetMicrophoneStatus(AudioDeviceStatus status)
    {
    }


    /// <summary>
    /// 获取联系人回调
    /// </summary>
    /// <param name="contactLists">联系人列表，通过调用GetContactList向服务器请求</param>
    public void OnGetContact(List<string> contactLists)
    {

    }

    /// <summary>
    /// 根据用户ID获取用户信息回调
    /// </summary>
    /// <param name="code">错误代码</param>
    /// <param name="userInfo">用户信息（仅当错误代码为ECODE_SUCCESS为有效，具体参考IMUserInfo说明）</param>
    public void OnGetUserInfo(ErrorCode code, IMUserInfo userInfo)
    {
        Debug.Log("OnGetUserInfo code:" + code + " userInfo: " + userInfo.ToJsonString());
    }

    /// <summary>
    /// 查询用户在线状态回调
    /// </summary>
    /// <param name="code">错误代码</param>
    /// <param name="userID">用户ID</param>
    /// <param name="status">在线状态</param>
    public void OnQueryUserStatus(ErrorCode code, string userID, UserStatus status)
    {
        Debug.Log("OnQueryUserStatus code:" + code + " userID: " + userID + " status:" + status);
    }

    /// <summary>
    /// 更新经纬度回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="location">地图位置信息，包含国家、省、市、区、街道</param>
    public void OnUpdateLocation(ErrorCode errorcode, GeographyLocation location)
    {
        // Only a successful update is logged and passed to YoumeIMManager; failed updates are
        // ignored.
        if (errorcode == ErrorCode.Success)
        {
            Debug.Log(location);
            Debug.Log(location.City + "  " + location.DistrictCounty + "    " + location.Street + "    " + location.Province + "    " + location.Country);
            YoumeIMManager.GetInstance().UpdateLocation(location);
        }
    }

    /// <summary>
    /// 获取附近的人/获取附近的聊天室回调
    /// </summary>
    /// <param name="errorcode">错误码</param>
    /// <param name="neighbourList">附近的人/聊天室列表</param>
    /// <param name="startDistance">起始距离（单位：m）</param>
    /// <param name="endDistance">结束距离（单位：m）</param>
    public void OnGetNearbyObjects(ErrorCode errorcode, List<RelativeLocation> neighbourList, uint startDistance, uint endDistance)
    {
    }

    public void OnGetUserInfo(ErrorCode code, String userID, IMUserInfo userInfo)
    {
    }

    /// <summary>
    /// 下载请求回调
    /// </summary>
    public void OnDownload(ErrorCode errorcode, MessageInfoBase message, string strSavePath)
    {
        // Both branches fill the shared param with the save path and the message's request ID,
        // differing only in m_isSuccess. Listeners can therefore match a result to its voice
        // message by m_requestID.
        if (errorcode == ErrorCode.Success)
        {
            m_completeParam.m_path = strSavePath;
            m_completeParam.m_requestID = message.RequestID;
            m_completeParam.m_isSuccess = true;
            Global.g_eventDispatcher.DispatchEvent(EEventID.YoumeDownLoadComplete, m_completeParam);
        }
        else
        {
            m_completeParam.m_path = strSavePath;
            m_completeParam.m_requestID = message.RequestID;
            m_completeParam.m_isSuccess = false;
            Global.g_eventDispatcher.DispatchEvent(EEventID.YoumeDownLoadComplete, m_completeParam);
        }
    }

    public void OnDownloadByUrl(ErrorCode errorcode, string strFromUrl, string strSavePath)
    {

    }


    /// <summary>
    /// The base shutdown runs first, then the IM manager is uninitialised.
    /// </summary>
    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        YoumeIMManager.GetInstance().UnInit();
    }
}

/// <summary>
/// Payload of the YoumeDownLoadComplete event. OnDownload reuses one instance, so its fields hold
/// only the latest result.
/// </summary>
public class YoumeDownLoadCompleteParam : IParam
{
    public ulong m_requestID;
    /// <summary>
    /// Holds an empty string rather than null until the first download result is written.
    /// </summary>
    public string m_path = string.Empty;
    public bool m_isSuccess;
}
