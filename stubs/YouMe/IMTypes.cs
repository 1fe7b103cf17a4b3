// Stands in for the YouMe IM SDK's types (namespace YIMEngine): error codes, enums, message and
// user data classes and the listener interfaces that the SDK calls back. The game's
// src/YIMEngine/ holds TextMessage, CustomMessage and two extra-info classes of the same SDK;
// their base MessageInfoBase is here.
using System.Collections.Generic;
using System.Text;

namespace YIMEngine
{
    public enum ErrorCode
    {
        Success = 0,
        EngineNotInit = 1,
        NotLogin = 2,
        ParamInvalid = 3,
        AlreadyLogin = 7,
        ForbiddenSpeak = 23,
        UnknowLocation = 31,
        HasIllegalText = 41,
        AdvertisementMessage = 42,
        NotJoinRoom = 47,
        PTT_Start = 2000,
        PTT_Fail = 2001,
        PTT_DownloadFail = 2002,
        PTT_GetUploadTokenFail = 2003,
        PTT_UploadFail = 2004,
        PTT_NotSpeech = 2005,
        PTT_DeviceStatusError = 2006,
        PTT_IsSpeeching = 2007,
        PTT_FileNotExist = 2008,
        PTT_ReachMaxDuration = 2009,
        PTT_SpeechTooShort = 2010,
        PTT_StartAudioRecordFailed = 2011,
        PTT_SpeechTimeout = 2012,
        PTT_IsPlaying = 2013,
        PTT_NotStartPlay = 2014,
        PTT_CancelPlay = 2015,
        PTT_NotStartRecord = 2016,
        Fail = 10000
    }

    public enum ChatType
    {
        Unknow = 0,
        PrivateChat = 1,
        RoomChat = 2
    }

    public enum MessageBodyType
    {
        Unknow = 0,
        TXT = 1,
        CustomMesssage = 2,
        Voice = 5
    }

    public enum ServerZone
    {
        China = 0
    }

    public enum DistrictLevel
    {
        DISTRICT_UNKNOW = 0,
        DISTRICT_COUNTRY,
        DISTRICT_PROVINCE,
        DISTRICT_CITY,
        DISTRICT_COUNTY,
        DISTRICT_STREET
    }

    public enum LanguageCode
    {
        LANG_AUTO = 0,
        LANG_ZH = 1,
        LANG_EN = 2
    }

    public enum UserStatus
    {
        STATUS_ONLINE = 0,
        STATUS_OFFLINE = 1
    }

    public enum AudioDeviceStatus
    {
        STATUS_AVAILABLE = 0,
        STATUS_NO_AUTHORITY = 1
    }

    public enum AccusationDealResult
    {
        ACCUSATIONRESULT_IGNORE = 0,
        ACCUSATIONRESULT_WARNING = 1
    }

    public class MessageInfoBase
    {
        public ulong RequestID { get; set; }
        public MessageBodyType MessageType { get; set; }
        public string SenderID { get; set; }
    }

    public class VoiceMessage : MessageInfoBase
    {
        /// <summary>Recognised text of the recording (the stand-in's microphone hears none).</summary>
        public string Text { get; set; }
        /// <summary>The extra parameter the sender attached in StopAudioMessage.</summary>
        public string Param { get; set; }
        /// <summary>Length of the recording in seconds.</summary>
        public int Duration { get; set; }
    }

    public class IMUserInfo
    {
        public string NickName { get; set; }
        public string ServerAreaID { get; set; }
        public string ServerArea { get; set; }
        public string Platform { get; set; }
        public string PlatformID { get; set; }
        public int Level { get; set; }

        public string ToJsonString()
        {
            StringBuilder sb = new StringBuilder("{");
            Append(sb, "nickname", NickName);
            Append(sb, "server_area_id", ServerAreaID);
            Append(sb, "server_area", ServerArea);
            Append(sb, "platform", Platform);
            Append(sb, "platform_id", PlatformID);
            Append(sb, "level", Level.ToString());
            sb.Length--;
            return sb.Append('}').ToString();
        }

        static void Append(StringBuilder sb, string key, string value)
        {
            sb.Append('"').Append(key).Append("\":\"");
            foreach (char c in value ?? string.Empty)
            {
                if (c == '"' || c == '\\')
                    sb.Append('\\');
                sb.Append(c);
            }
            sb.Append("\",");
        }
    }

    public class GeographyLocation
    {
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string DistrictCounty { get; set; }
        public string Street { get; set; }
    }

    public class RelativeLocation
    {
        public string UserID { get; set; }
        public uint Distance { get; set; }
    }

    public class HistoryMsg
    {
    }

    public class ForbiddenSpeakInfo
    {
        public string ChannelID { get; set; }
        public ulong EndTime { get; set; }
    }

    public interface LoginListen
    {
        void OnLogin(ErrorCode errorcode, string strYouMeID);
        void OnLogout();
    }

    public interface MessageListen
    {
        void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, ulong forbidEndTime);
        void OnStartSendAudioMessage(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration);
        void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, bool isForbidRoom, int reasonType, ulong forbidEndTime);
        void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText);
        void OnRecvMessage(MessageInfoBase message);
        void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList);
    }

    public interface ChatRoomListen
    {
        void OnJoinRoom(ErrorCode errorcode, string strChatRoomID);
        void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID);
        void OnUserJoinChatRoom(string strRoomID, string strUserID);
        void OnUserLeaveChatRoom(string strRoomID, string strUserID);
    }

    public interface AudioPlayListen
    {
        void OnPlayCompletion(ErrorCode errorcode, string path);
    }

    public interface DownloadListen
    {
        void OnDownload(ErrorCode errorcode, MessageInfoBase message, string strSavePath);
    }

    public interface LocationListen
    {
        void OnUpdateLocation(ErrorCode errorcode, GeographyLocation location);
        void OnGetNearbyObjects(ErrorCode errorcode, List<RelativeLocation> neighbourList, uint startDistance, uint endDistance);
    }

    /// <summary>The SDK's contact callbacks; the stand-in has no contact list and calls none.</summary>
    public interface ContactListen
    {
    }
}
