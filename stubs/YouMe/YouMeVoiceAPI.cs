// Stands in for the YouMe real-time voice SDK (namespace YouMe) and its voice service, kept in
// this process: channels and their members, the speaking channel, mute and volume settings, and
// the REST queries. The SDK reports back by a message to the GameObject named in SetCallback, on
// the next frame: "OnEvent" with "event,errorcode,channel,param", "OnMemberChange" with
// "channel,user,user,...", "OnRequestRestApi" with "requestID,errorcode,command,result".
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace YouMe
{
    public enum YouMeEvent
    {
        YOUME_EVENT_INIT_OK = 0,
        YOUME_EVENT_INIT_FAILED = 1,
        YOUME_EVENT_JOIN_OK = 2,
        YOUME_EVENT_JOIN_FAILED = 3,
        YOUME_EVENT_LEAVED_ONE = 4,
        YOUME_EVENT_LEAVED_ALL = 5,
        YOUME_EVENT_SPEAK_SUCCESS = 8,
        YOUME_EVENT_SPEAK_FAILED = 9,
        YOUME_EVENT_OTHERS_VOICE_ON = 16,
        YOUME_EVENT_OTHERS_VOICE_OFF = 17
    }

    public enum YouMeErrorCode
    {
        YOUME_SUCCESS = 0,
        YOUME_ERROR_INVALID_PARAM = -2,
        YOUME_ERROR_WRONG_STATE = -5,
        YOUME_ERROR_CHANNEL_NOT_EXIST = -6
    }

    public enum YOUME_RTC_SERVER_REGION
    {
        RTC_CN_SERVER = 0
    }

    public class YouMeVoiceAPI
    {
        static YouMeVoiceAPI s_instance;
        static readonly Dictionary<string, List<string>> s_channels = new Dictionary<string, List<string>>();

        string m_callbackObject;
        bool m_inited;
        bool m_paused;
        string m_userID;
        string m_speakChannel;
        uint m_volume = 100;
        bool m_speakerMute;
        bool m_microphoneMute;
        bool m_releaseMicWhenMute;
        int m_lastRestRequest;
        readonly HashSet<string> m_notListened = new HashSet<string>();
        readonly Queue<KeyValuePair<string, string>> m_pending = new Queue<KeyValuePair<string, string>>();
        VoiceRunner m_runner;

        public static YouMeVoiceAPI GetInstance()
        {
            if (s_instance == null)
                s_instance = new YouMeVoiceAPI();
            return s_instance;
        }

        /// <summary>Names the GameObject that receives the SDK's messages.</summary>
        public void SetCallback(string objName)
        {
            m_callbackObject = objName;
        }

        /// <summary>
        /// This stub only checks that appKey and appSecret are not empty and ignores the region
        /// arguments; no server is contacted and INIT_OK is always reported, unlike the SDK, which
        /// uses them to reach its voice service.
        /// </summary>
        public YouMeErrorCode Init(string appKey, string appSecret, YOUME_RTC_SERVER_REGION serverRegionId, string extServerRegionName)
        {
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret))
                return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            m_inited = true;
            Event(YouMeEvent.YOUME_EVENT_INIT_OK, YouMeErrorCode.YOUME_SUCCESS, string.Empty, string.Empty);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode UnInit()
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            LeaveAll(false);
            m_inited = false;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>Joins one more channel as userID; the channel's member list follows the join.</summary>
        public YouMeErrorCode JoinChannelMultiMode(string strUserID, string strChannelID)
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            if (string.IsNullOrEmpty(strUserID) || string.IsNullOrEmpty(strChannelID))
                return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            m_userID = strUserID;
            List<string> members;
            if (!s_channels.TryGetValue(strChannelID, out members))
            {
                members = new List<string>();
                s_channels.Add(strChannelID, members);
            }
            if (!members.Contains(strUserID))
                members.Add(strUserID);
            Event(YouMeEvent.YOUME_EVENT_JOIN_OK, YouMeErrorCode.YOUME_SUCCESS, strChannelID, strUserID);
            Post("OnMemberChange", strChannelID + "," + string.Join(",", members));
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode LeaveChannelMultiMode(string strChannelID)
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            List<string> members;
            if (m_userID == null || !s_channels.TryGetValue(strChannelID, out members) || !members.Remove(m_userID))
                return YouMeErrorCode.YOUME_ERROR_CHANNEL_NOT_EXIST;
            if (members.Count == 0)
                s_channels.Remove(strChannelID);
            if (m_speakChannel == strChannelID)
                m_speakChannel = null;
            Event(YouMeEvent.YOUME_EVENT_LEAVED_ONE, YouMeErrorCode.YOUME_SUCCESS, strChannelID, m_userID);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode LeaveChannelAll()
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            LeaveAll(true);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>Makes a joined channel the one this user's microphone speaks to.</summary>
        public YouMeErrorCode SpeakToChannel(string strChannelID)
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            List<string> members;
            bool joined = m_userID != null && s_channels.TryGetValue(strChannelID ?? string.Empty, out members) && members.Contains(m_userID);
            if (joined)
                m_speakChannel = strChannelID;
            Event(joined ? YouMeEvent.YOUME_EVENT_SPEAK_SUCCESS : YouMeEvent.YOUME_EVENT_SPEAK_FAILED,
                joined ? YouMeErrorCode.YOUME_SUCCESS : YouMeErrorCode.YOUME_ERROR_CHANNEL_NOT_EXIST, strChannelID, m_userID);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>
        /// Answers "query_talk_channel_user_count" (body {"ChannelID"}) and "query_anchor_info"
        /// (body {"UserID"}) from the channels of this process; other commands fail.
        /// </summary>
        public YouMeErrorCode RequestRestApi(string strCommand, string strQueryBody, ref int requestID)
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            requestID = ++m_lastRestRequest;
            YouMeErrorCode code = YouMeErrorCode.YOUME_SUCCESS;
            string result = "{}";
            try
            {
                using (JsonDocument body = JsonDocument.Parse(string.IsNullOrEmpty(strQueryBody) ? "{}" : strQueryBody))
                {
                    if (strCommand == "query_talk_channel_user_count")
                    {
                        string channel = Field(body, "ChannelID");
                        List<string> members;
                        int count = s_channels.TryGetValue(channel, out members) ? members.Count : 0;
                        result = "{\"ChannelID\":" + JsonSerializer.Serialize(channel) + ",\"UserCount\":" + count + "}";
                    }
                    else if (strCommand == "query_anchor_info")
                    {
                        string user = Field(body, "UserID");
                        bool online = false;
                        foreach (List<string> members in s_channels.Values)
                            online |= members.Contains(user);
                        result = "{\"UserID\":" + JsonSerializer.Serialize(user) + ",\"Online\":" + (online ? "true" : "false") + "}";
                    }
                    else
                    {
                        code = YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
                    }
                }
            }
            catch (JsonException)
            {
                code = YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            }
            Post("OnRequestRestApi", requestID + "," + (int)code + "," + strCommand + "," + result);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>Turns hearing one user's voice on or off.</summary>
        public YouMeErrorCode SetListenOtherVoice(string userID, bool isOn)
        {
            if (string.IsNullOrEmpty(userID))
                return YouMeErrorCode.YOUME_ERROR_INVALID_PARAM;
            if (isOn)
                m_notListened.Remove(userID);
            else
                m_notListened.Add(userID);
            Event(isOn ? YouMeEvent.YOUME_EVENT_OTHERS_VOICE_ON : YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF, YouMeErrorCode.YOUME_SUCCESS, m_speakChannel ?? string.Empty, userID);
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        /// <summary>Volume from 0 to 100.</summary>
        public void SetVolume(uint volume)
        {
            // In this stub volume and the mute flags below are only stored for their getters;
            // unlike the SDK, no speaker or microphone is changed.
            m_volume = Math.Min(volume, 100u);
        }

        public int GetVolume()
        {
            return (int)m_volume;
        }

        public void SetSpeakerMute(bool mute)
        {
            m_speakerMute = mute;
        }

        public bool GetSpeakerMute()
        {
            return m_speakerMute;
        }

        public void SetMicrophoneMute(bool mute)
        {
            m_microphoneMute = mute;
        }

        public bool GetMicrophoneMute()
        {
            return m_microphoneMute;
        }

        public void SetReleaseMicWhenMute(bool enabled)
        {
            // In this stub the setting is stored and never read, so muting does not release any
            // microphone, unlike the SDK.
            m_releaseMicWhenMute = enabled;
        }

        /// <summary>Stops sending and receiving voice until ResumeChannel.</summary>
        public YouMeErrorCode PauseChannel()
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            // In this stub pausing only sets a flag that nothing else reads, so no voice stops
            // until ResumeChannel, unlike the SDK.
            m_paused = true;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public YouMeErrorCode ResumeChannel()
        {
            if (!m_inited)
                return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            m_paused = false;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        void LeaveAll(bool report)
        {
            if (m_userID != null)
            {
                foreach (string channel in new List<string>(s_channels.Keys))
                {
                    List<string> members = s_channels[channel];
                    if (members.Remove(m_userID) && members.Count == 0)
                        s_channels.Remove(channel);
                }
            }
            m_speakChannel = null;
            if (report)
                Event(YouMeEvent.YOUME_EVENT_LEAVED_ALL, YouMeErrorCode.YOUME_SUCCESS, string.Empty, m_userID ?? string.Empty);
        }

        static string Field(JsonDocument body, string name)
        {
            JsonElement value;
            if (body.RootElement.ValueKind == JsonValueKind.Object && body.RootElement.TryGetProperty(name, out value))
                return value.ToString();
            return string.Empty;
        }

        void Event(YouMeEvent evt, YouMeErrorCode code, string channel, string param)
        {
            Post("OnEvent", (int)evt + "," + (int)code + "," + channel + "," + param);
        }

        void Post(string method, string message)
        {
            m_pending.Enqueue(new KeyValuePair<string, string>(method, message));
            if (m_runner == null)
            {
                GameObject go = new GameObject("[YouMeVoice]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                m_runner = go.AddComponent<VoiceRunner>();
                m_runner.api = this;
            }
        }

        /// <summary>Sends the messages queued before this frame to the callback object.</summary>
        internal void Drain()
        {
            int n = m_pending.Count;
            for (int i = 0; i < n; i++)
            {
                KeyValuePair<string, string> msg = m_pending.Dequeue();
                GameObject target = string.IsNullOrEmpty(m_callbackObject) ? null : GameObject.Find(m_callbackObject);
                if (target != null)
                    target.SendMessage(msg.Key, msg.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>Delivers the voice SDK's messages once a frame.</summary>
    public class VoiceRunner : MonoBehaviour
    {
        internal YouMeVoiceAPI api;

        void Update()
        {
            if (api != null)
                api.Drain();
        }
    }
}
