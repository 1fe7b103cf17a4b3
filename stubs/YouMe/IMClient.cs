// Stands in for the YouMe IM SDK's client and its service (namespace YIMEngine). IMClient is the
// SDK's API (the game's YIMEngine.IMAPI derives from it and only adds Instance() and the
// construction of its TextMessage); IMService is the chat service itself, kept in this process:
// rooms, members, text and voice messages, voice files. Callbacks reach the listeners on the
// next frames, as the SDK delivers them on the main thread after the call has returned.
// The microphone is a stand-in that records silence for as long as the recording runs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

namespace YIMEngine
{
    public abstract class IMClient
    {
        LoginListen m_loginListen;
        MessageListen m_messageListen;
        ChatRoomListen m_chatRoomListen;
        AudioPlayListen m_audioPlayListen;
        DownloadListen m_downloadListen;
        LocationListen m_locationListen;
        ContactListen m_contactListen;

        bool m_inited;
        string m_userID;
        bool m_paused;
        float m_volume = 1f;
        ServerZone m_zone;
        IMUserInfo m_userInfo;
        readonly HashSet<string> m_rooms = new HashSet<string>();
        readonly Queue<Action> m_pending = new Queue<Action>();

        // The recording in progress.
        ulong m_recordRequestID;
        string m_recordReceiver;
        ChatType m_recordChatType;
        Stopwatch m_recordClock;

        // The clip being played.
        string m_playPath;
        float m_playLength;
        Stopwatch m_playClock;

        /// <summary>The game's TextMessage (declared with the game's copy of the SDK classes).</summary>
        protected abstract MessageInfoBase NewTextMessage(string content);

        public void SetLoginListen(LoginListen listen) { m_loginListen = listen; }
        public void SetMessageListen(MessageListen listen) { m_messageListen = listen; }
        public void SetChatRoomListen(ChatRoomListen listen) { m_chatRoomListen = listen; }
        public void SetAudioPlayListen(AudioPlayListen listen) { m_audioPlayListen = listen; }
        public void SetDownloadListen(DownloadListen listen) { m_downloadListen = listen; }
        public void SetLocationListen(LocationListen listen) { m_locationListen = listen; }
        public void SetContactListen(ContactListen listen) { m_contactListen = listen; }

        /// <summary>
        /// The zone is stored but never read, so no server region is chosen here, whereas the SDK
        /// connects to the region it is given.
        /// </summary>
        public void SetServerZone(ServerZone zone)
        {
            m_zone = zone;
        }

        public ErrorCode Init(string appKey, string appSecret)
        {
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret))
                return ErrorCode.ParamInvalid;
            m_inited = true;
            IMService.Attach(this);
            return ErrorCode.Success;
        }

        /// <summary>
        /// This stub ignores password and token and logs in any non-empty user ID, whereas the SDK
        /// checks them with its server.
        /// </summary>
        public ErrorCode Login(string userID, string password, string token)
        {
            if (!m_inited)
                return ErrorCode.EngineNotInit;
            if (string.IsNullOrEmpty(userID))
                return ErrorCode.ParamInvalid;
            if (m_userID != null)
                return ErrorCode.AlreadyLogin;
            m_userID = userID;
            Post(() => { if (m_loginListen != null) m_loginListen.OnLogin(ErrorCode.Success, userID); });
            return ErrorCode.Success;
        }

        public ErrorCode Logout()
        {
            if (!m_inited)
                return ErrorCode.EngineNotInit;
            if (m_userID == null)
                return ErrorCode.NotLogin;
            foreach (string room in new List<string>(m_rooms))
                LeaveChatRoom(room);
            m_recordClock = null;
            m_userID = null;
            Post(() => { if (m_loginListen != null) m_loginListen.OnLogout(); });
            return ErrorCode.Success;
        }

        /// <summary>While paused, callbacks wait and are delivered after OnResume.</summary>
        public void OnPause()
        {
            m_paused = true;
        }

        public void OnResume()
        {
            m_paused = false;
        }

        public ErrorCode JoinChatRoom(string roomID)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            if (string.IsNullOrEmpty(roomID))
                return ErrorCode.ParamInvalid;
            if (m_rooms.Add(roomID))
            {
                foreach (IMClient other in IMService.Members(roomID, this))
                {
                    string user = m_userID;
                    other.Post(() => { if (other.m_chatRoomListen != null) other.m_chatRoomListen.OnUserJoinChatRoom(roomID, user); });
                }
            }
            Post(() => { if (m_chatRoomListen != null) m_chatRoomListen.OnJoinRoom(ErrorCode.Success, roomID); });
            return ErrorCode.Success;
        }

        public ErrorCode LeaveChatRoom(string roomID)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            if (!m_rooms.Remove(roomID))
                return ErrorCode.NotJoinRoom;
            foreach (IMClient other in IMService.Members(roomID, this))
            {
                string user = m_userID;
                other.Post(() => { if (other.m_chatRoomListen != null) other.m_chatRoomListen.OnUserLeaveChatRoom(roomID, user); });
            }
            Post(() => { if (m_chatRoomListen != null) m_chatRoomListen.OnLeaveRoom(ErrorCode.Success, roomID); });
            return ErrorCode.Success;
        }

        /// <summary>
        /// Sends text to a room this client joined or to a user. The sender gets OnSendMessageStatus;
        /// the room's other members (or the user) in this process get OnRecvMessage.
        /// </summary>
        public ErrorCode SendTextMessage(string receiverID, ChatType chatType, string text, ref ulong requestID)
        {
            ErrorCode check = CheckReceiver(receiverID, chatType);
            if (check != ErrorCode.Success)
                return check;
            ulong id = IMService.NextRequestID();
            requestID = id;
            string sender = m_userID;
            foreach (IMClient other in IMService.Receivers(receiverID, chatType, this))
            {
                MessageInfoBase msg = other.NewTextMessage(text);
                msg.RequestID = id;
                msg.MessageType = MessageBodyType.TXT;
                msg.SenderID = sender;
                other.Post(() => { if (other.m_messageListen != null) other.m_messageListen.OnRecvMessage(msg); });
            }
            Post(() => { if (m_messageListen != null) m_messageListen.OnSendMessageStatus(id, ErrorCode.Success, false, 0, 0); });
            return ErrorCode.Success;
        }

        /// <summary>Starts recording a voice message for a room or a user; StopAudioMessage sends it.</summary>
        public ErrorCode SendAudioMessage(string receiverID, ChatType chatType, ref ulong requestID)
        {
            ErrorCode check = CheckReceiver(receiverID, chatType);
            if (check != ErrorCode.Success)
                return check;
            if (m_recordClock != null)
                return ErrorCode.PTT_IsSpeeching;
            m_recordRequestID = IMService.NextRequestID();
            m_recordReceiver = receiverID;
            m_recordChatType = chatType;
            m_recordClock = Stopwatch.StartNew();
            requestID = m_recordRequestID;
            return ErrorCode.Success;
        }

        /// <summary>
        /// Ends the recording and sends it with extraParam. Under one second it is reported as too
        /// short; otherwise the sender gets the stop and send callbacks and the receivers get a
        /// VoiceMessage whose file they fetch with DownloadAudioFile.
        /// </summary>
        public ErrorCode StopAudioMessage(string extraParam)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            if (m_recordClock == null)
                return ErrorCode.PTT_NotStartRecord;
            ulong id = m_recordRequestID;
            double seconds = m_recordClock.Elapsed.TotalSeconds;
            m_recordClock = null;
            if (seconds < 1.0)
            {
                Post(() => { if (m_messageListen != null) m_messageListen.OnSendAudioMessageStatus(id, ErrorCode.PTT_SpeechTooShort, string.Empty, string.Empty, 0, false, 0, 0); });
                return ErrorCode.Success;
            }
            int duration = (int)Math.Round(seconds);
            string path = GetAudioCachePath() + id + ".wav";
            byte[] wav = Wav.Silence(duration);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, wav);
            IMService.StoreVoice(id, wav);

            string sender = m_userID;
            foreach (IMClient other in IMService.Receivers(m_recordReceiver, m_recordChatType, this))
            {
                VoiceMessage msg = new VoiceMessage();
                msg.RequestID = id;
                msg.MessageType = MessageBodyType.Voice;
                msg.SenderID = sender;
                msg.Param = extraParam;
                msg.Text = string.Empty;
                msg.Duration = duration;
                other.Post(() => { if (other.m_messageListen != null) other.m_messageListen.OnRecvMessage(msg); });
            }
            string url = "yim://voice/" + id;
            Post(() =>
            {
                if (m_messageListen == null)
                    return;
                m_messageListen.OnStopAudioSpeechStatus(ErrorCode.Success, id, url, duration, wav.Length, path, string.Empty);
                m_messageListen.OnStartSendAudioMessage(id, ErrorCode.Success, string.Empty, path, duration);
                m_messageListen.OnSendAudioMessageStatus(id, ErrorCode.Success, string.Empty, path, duration, false, 0, 0);
            });
            return ErrorCode.Success;
        }

        public ErrorCode CancleAudioMessage()
        {
            if (m_recordClock == null)
                return ErrorCode.PTT_NotStartRecord;
            m_recordClock = null;
            return ErrorCode.Success;
        }

        /// <summary>Writes the voice file of a received message to savePath, then calls OnDownload.</summary>
        public ErrorCode DownloadAudioFile(ulong requestID, string savePath)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            VoiceMessage msg = new VoiceMessage();
            msg.RequestID = requestID;
            msg.MessageType = MessageBodyType.Voice;
            byte[] wav = IMService.FindVoice(requestID);
            ErrorCode result = ErrorCode.PTT_DownloadFail;
            if (wav != null)
            {
                try
                {
                    string dir = Path.GetDirectoryName(savePath);
                    if (!string.IsNullOrEmpty(dir))
                        Directory.CreateDirectory(dir);
                    File.WriteAllBytes(savePath, wav);
                    msg.Duration = Wav.Seconds(wav);
                    result = ErrorCode.Success;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            Post(() => { if (m_downloadListen != null) m_downloadListen.OnDownload(result, msg, savePath); });
            return ErrorCode.Success;
        }

        /// <summary>
        /// The clamped volume is stored but never applied to playback, whereas the SDK sets the
        /// playback volume for voice messages.
        /// </summary>
        public void SetVolume(float volume)
        {
            m_volume = Mathf.Clamp01(volume);
        }

        /// <summary>Plays a voice file for its length; OnPlayCompletion follows when it has run out.</summary>
        public ErrorCode StartPlayAudio(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return ErrorCode.PTT_FileNotExist;
            if (m_playClock != null)
                StopPlayAudio();
            m_playPath = path;
            m_playLength = Wav.Seconds(File.ReadAllBytes(path));
            m_playClock = Stopwatch.StartNew();
            return ErrorCode.Success;
        }

        public ErrorCode StopPlayAudio()
        {
            if (m_playClock == null)
                return ErrorCode.PTT_NotStartPlay;
            EndPlay(ErrorCode.PTT_CancelPlay);
            return ErrorCode.Success;
        }

        public bool IsPlaying()
        {
            return m_playClock != null;
        }

        /// <summary>The folder for voice files, ending with a separator.</summary>
        public string GetAudioCachePath()
        {
            return Path.Combine(Application.persistentDataPath, "YIMAudioCache") + Path.DirectorySeparatorChar;
        }

        public bool ClearAudioCachePath()
        {
            string dir = GetAudioCachePath();
            if (!Directory.Exists(dir))
                return true;
            foreach (string file in Directory.GetFiles(dir))
                File.Delete(file);
            return true;
        }

        /// <summary>The stand-in keeps no message history on this device, so there is nothing to delete.</summary>
        public ErrorCode DeleteHistoryMessage(ChatType chatType, ulong time)
        {
            return CheckLogin();
        }

        public ErrorCode SetRoomHistoryMessageSwitch(List<string> roomIDs, bool save)
        {
            return CheckLogin();
        }

        public ErrorCode SetUserInfo(IMUserInfo userInfo)
        {
            ErrorCode check = CheckLogin();
            if (check == ErrorCode.Success)
                m_userInfo = userInfo;
            return check;
        }

        /// <summary>The device has no location service: the answer is UnknowLocation.</summary>
        public ErrorCode GetCurrentLocation()
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            Post(() => { if (m_locationListen != null) m_locationListen.OnUpdateLocation(ErrorCode.UnknowLocation, null); });
            return ErrorCode.Success;
        }

        public ErrorCode GetNearbyObjects(int count, string serverAreaID, DistrictLevel districtlevel, bool resetStartDistance)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            Post(() => { if (m_locationListen != null) m_locationListen.OnGetNearbyObjects(ErrorCode.UnknowLocation, new List<RelativeLocation>(), 0, 0); });
            return ErrorCode.Success;
        }

        /// <summary>Nobody is forbidden to speak by this service: the answer is an empty list.</summary>
        public ErrorCode GetForbiddenSpeakInfo()
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            Post(() => { if (m_messageListen != null) m_messageListen.OnGetForbiddenSpeakInfo(ErrorCode.Success, new List<ForbiddenSpeakInfo>()); });
            return ErrorCode.Success;
        }

        internal bool InRoom(string roomID)
        {
            return m_userID != null && m_rooms.Contains(roomID);
        }

        internal string UserID
        {
            get { return m_userID; }
        }

        internal void Post(Action callback)
        {
            m_pending.Enqueue(callback);
            IMService.EnsureRunner();
        }

        /// <summary>Delivers the callbacks queued before this frame and finishes a clip that has run out.</summary>
        internal void Drain()
        {
            if (m_playClock != null && m_playClock.Elapsed.TotalSeconds >= m_playLength)
                EndPlay(ErrorCode.Success);
            if (m_paused)
                return;
            int n = m_pending.Count;
            for (int i = 0; i < n && m_pending.Count > 0; i++)
                m_pending.Dequeue()();
        }

        /// <summary>Ends the clip being played; OnPlayCompletion follows with code.</summary>
        void EndPlay(ErrorCode code)
        {
            string path = m_playPath;
            m_playClock = null;
            m_playPath = null;
            Post(() => { if (m_audioPlayListen != null) m_audioPlayListen.OnPlayCompletion(code, path); });
        }

        ErrorCode CheckLogin()
        {
            if (!m_inited)
                return ErrorCode.EngineNotInit;
            if (m_userID == null)
                return ErrorCode.NotLogin;
            return ErrorCode.Success;
        }

        ErrorCode CheckReceiver(string receiverID, ChatType chatType)
        {
            ErrorCode check = CheckLogin();
            if (check != ErrorCode.Success)
                return check;
            if (string.IsNullOrEmpty(receiverID))
                return ErrorCode.ParamInvalid;
            if (chatType == ChatType.RoomChat && !m_rooms.Contains(receiverID))
                return ErrorCode.NotJoinRoom;
            if (chatType != ChatType.RoomChat && chatType != ChatType.PrivateChat)
                return ErrorCode.ParamInvalid;
            return ErrorCode.Success;
        }
    }

    /// <summary>The IM service of this process: the clients that called Init, and the voice files sent.</summary>
    internal static class IMService
    {
        static readonly List<IMClient> s_clients = new List<IMClient>();
        static readonly Dictionary<ulong, byte[]> s_voices = new Dictionary<ulong, byte[]>();
        static ulong s_lastRequestID;
        static IMServiceRunner s_runner;

        internal static void Attach(IMClient client)
        {
            if (!s_clients.Contains(client))
                s_clients.Add(client);
            EnsureRunner();
        }

        internal static void EnsureRunner()
        {
            if (s_runner == null)
            {
                GameObject go = new GameObject("[YIMService]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_runner = go.AddComponent<IMServiceRunner>();
            }
        }

        internal static ulong NextRequestID()
        {
            return ++s_lastRequestID;
        }

        internal static IEnumerable<IMClient> Members(string roomID, IMClient except)
        {
            foreach (IMClient c in s_clients.ToArray())
                if (c != except && c.InRoom(roomID))
                    yield return c;
        }

        /// <summary>The other members of a room, or the logged-in clients of the user for a private message.</summary>
        internal static IEnumerable<IMClient> Receivers(string receiverID, ChatType chatType, IMClient sender)
        {
            if (chatType == ChatType.RoomChat)
                return Members(receiverID, sender);
            return s_clients.FindAll(c => c != sender && c.UserID == receiverID);
        }

        internal static void StoreVoice(ulong requestID, byte[] wav)
        {
            s_voices[requestID] = wav;
        }

        internal static byte[] FindVoice(ulong requestID)
        {
            byte[] wav;
            return s_voices.TryGetValue(requestID, out wav) ? wav : null;
        }

        internal static void Drain()
        {
            foreach (IMClient c in s_clients.ToArray())
                c.Drain();
        }
    }

    /// <summary>Delivers the service's callbacks once a frame.</summary>
    public class IMServiceRunner : MonoBehaviour
    {
        void Update()
        {
            IMService.Drain();
        }
    }

    /// <summary>16-bit mono PCM WAV files at 8 kHz, the format of the stand-in's recordings.</summary>
    internal static class Wav
    {
        const int Rate = 8000;

        internal static byte[] Silence(int seconds)
        {
            int dataSize = seconds * Rate * 2;
            MemoryStream ms = new MemoryStream(44 + dataSize);
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(new[] { (byte)'R', (byte)'I', (byte)'F', (byte)'F' });
            w.Write(36 + dataSize);
            w.Write(new[] { (byte)'W', (byte)'A', (byte)'V', (byte)'E', (byte)'f', (byte)'m', (byte)'t', (byte)' ' });
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(Rate);
            w.Write(Rate * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(new[] { (byte)'d', (byte)'a', (byte)'t', (byte)'a' });
            w.Write(dataSize);
            w.Write(new byte[dataSize]);
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>Length in whole seconds, from the header's byte rate and data size.</summary>
        internal static int Seconds(byte[] wav)
        {
            if (wav == null || wav.Length < 44)
                return 0;
            int byteRate = BitConverter.ToInt32(wav, 28);
            int dataSize = BitConverter.ToInt32(wav, 40);
            return byteRate > 0 ? (int)Math.Round((double)dataSize / byteRate) : 0;
        }
    }
}
