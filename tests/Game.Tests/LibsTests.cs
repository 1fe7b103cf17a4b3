// Tests for the outside libraries' stand-ins (DOTween, uSequencer, YouMe IM) and the project's
// SimpleJSON, each going through the project's own code where it joins the library.
// Frames are stepped with the engine stand-in's UnityEngine.Player.Frame(deltaTime).
using System;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using JaltaVan;
using SimpleJSON;
using UnityEngine;
using Xunit;
using YIMEngine;

/// <summary>
/// Shares the Engine collection with EngineTests, so tests that use Player's static frame loop
/// never run in parallel.
/// </summary>
[Collection("Engine")]
public class LibsTests : IDisposable
{
    public LibsTests()
    {
        // A fresh temporary root per test, so no two tests share content or persistent files.
        string root = Path.Combine(Path.GetTempPath(), "libs-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(root, "content"));
        Player.Reset();
        Player.Init(Path.Combine(root, "content"), Path.Combine(root, "persistent"));
    }

    public void Dispose()
    {
        Player.Reset();
    }

    static void Frames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
            Player.Frame(deltaTime);
    }

    /// <summary>DotweenLua's DOLocalMove: the position moves over frames, ends on the target, OnComplete runs once.</summary>
    [Fact]
    public void Tween_MovesOverFrames_AndCompletes()
    {
        GameObject go = new GameObject("tweened");
        int completed = 0;
        Tweener tween = DotweenLua.DOLocalMove(go.transform, new Vector3(10f, 0f, 0f), 1f, false, null, null);
        Assert.NotNull(tween);
        tween.SetEase(Ease.Linear).OnComplete(() => completed++);

        // Five frames are 0.5 s of a 1 s linear move from 0 to 10, so x is near 5; the 4 to 6
        // range allows for one frame's difference in when the tween starts.
        Frames(5, 0.1f);
        float x = go.transform.localPosition.x;
        Assert.InRange(x, 4f, 6f);
        Assert.Equal(0, completed);

        Frames(10, 0.1f);
        // 15 frames (1.5 s) are past the end, so x sits on the target to three decimals and
        // OnComplete has run once.
        Assert.Equal(10f, go.transform.localPosition.x, 3);
        Assert.Equal(1, completed);

        Frames(3, 0.1f);
        Assert.Equal(1, completed);
    }

    /// <summary>A tween killed before its end stays where it was and does not call OnComplete.</summary>
    [Fact]
    public void Tween_KilledByTarget_DoesNotComplete()
    {
        GameObject go = new GameObject("killed");
        bool completed = false;
        DotweenLua.DOScale(go.transform, 3f, 1f, null, null).OnComplete(() => completed = true);
        Frames(3, 0.1f);
        // Kill by target returns how many tweens it stopped, here the one scale tween, after 0.3 s
        // of its 1 s run.
        Assert.Equal(1, DotweenLua.Kill(go.transform));
        float scale = go.transform.localScale.x;
        Frames(20, 0.1f);
        // The scale stays where the kill left it through 2 s more frames, and OnComplete never
        // runs.
        Assert.Equal(scale, go.transform.localScale.x);
        Assert.False(completed);
    }

    /// <summary>Receiver of the project's USSendMessageEvent signals.</summary>
    public class SignalRecorder : MonoBehaviour
    {
        public readonly List<string> received = new List<string>();

        /// <summary>
        /// Recording Time.frameCount shows on which frame each signal arrived.
        /// </summary>
        public void First() { received.Add("First:" + Time.frameCount); }
        public void Second() { received.Add("Second:" + Time.frameCount); }
    }

    /// <summary>The project's USSendMessageEvent in a USSequencer: events fire in time order, then PlaybackFinished runs.</summary>
    [Fact]
    public void Sequence_FiresEventsInTimeOrder_ThenFinishes()
    {
        GameObject receiver = new GameObject("receiver");
        SignalRecorder recorder = receiver.AddComponent<SignalRecorder>();

        GameObject root = new GameObject("sequence");
        USSequencer sequencer = root.AddComponent<USSequencer>();
        sequencer.Duration = 1f;

        // Added in the reverse of their time order.
        GameObject late = new GameObject("late");
        late.transform.SetParent(root.transform, false);
        USSendMessageEvent second = late.AddComponent<USSendMessageEvent>();
        second.receiver = receiver;
        second.action = "Second";
        second.FireTime = 0.55f;

        GameObject early = new GameObject("early");
        early.transform.SetParent(root.transform, false);
        USSendMessageEvent first = early.AddComponent<USSendMessageEvent>();
        first.receiver = receiver;
        first.action = "First";
        first.FireTime = 0.25f;

        int finished = 0;
        sequencer.PlaybackFinished = s => { finished++; Assert.Same(sequencer, s); };
        sequencer.Play();
        Assert.True(sequencer.IsPlaying);

        // After 0.4 s only the event at 0.25 s has fired, even though it was added second.
        Frames(4, 0.1f);
        Assert.Single(recorder.received);
        Assert.StartsWith("First:", recorder.received[0]);

        // At 0.8 s the event at 0.55 s has fired too, but the 1 s Duration is not over, so
        // PlaybackFinished has not run.
        Frames(4, 0.1f);
        Assert.Equal(2, recorder.received.Count);
        Assert.StartsWith("Second:", recorder.received[1]);
        Assert.Equal(0, finished);

        // At 1.2 s the sequence is past its Duration: PlaybackFinished has run once and IsPlaying
        // is false.
        Frames(4, 0.1f);
        Assert.Equal(1, finished);
        Assert.False(sequencer.IsPlaying);
    }

    /// <summary>
    /// Records only successful joins and sends, and every received message; the other callbacks do
    /// nothing.
    /// </summary>
    class RoomListener : LoginListen, ChatRoomListen, MessageListen
    {
        public readonly List<MessageInfoBase> received = new List<MessageInfoBase>();
        public readonly List<ulong> sent = new List<ulong>();
        public readonly List<string> joined = new List<string>();

        public void OnLogin(ErrorCode errorcode, string strYouMeID) { }
        public void OnLogout() { }
        public void OnJoinRoom(ErrorCode errorcode, string strChatRoomID) { if (errorcode == ErrorCode.Success) joined.Add(strChatRoomID); }
        public void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID) { }
        public void OnUserJoinChatRoom(string strRoomID, string strUserID) { }
        public void OnUserLeaveChatRoom(string strRoomID, string strUserID) { }
        public void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode, bool isForbidRoom, int reasonType, ulong forbidEndTime) { if (errorcode == ErrorCode.Success) sent.Add(iRequestID); }
        public void OnStartSendAudioMessage(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration) { }
        public void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration, bool isForbidRoom, int reasonType, ulong forbidEndTime) { }
        public void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText) { }
        public void OnRecvMessage(MessageInfoBase message) { received.Add(message); }
        public void OnGetForbiddenSpeakInfo(ErrorCode errorcode, List<ForbiddenSpeakInfo> forbiddenSpeakList) { }
    }

    static IMAPI Client(string user, RoomListener listener)
    {
        // Each IMAPI is a separate client in this process, with the listeners set before Init and
        // Login so no callback is missed.
        IMAPI api = new IMAPI();
        api.SetLoginListen(listener);
        api.SetChatRoomListen(listener);
        api.SetMessageListen(listener);
        Assert.Equal(ErrorCode.Success, api.Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET"));
        Assert.Equal(ErrorCode.Success, api.Login(user, "123456", string.Empty));
        return api;
    }

    /// <summary>
    /// The SDK calls YoumeIMManager makes (JoinChatRoom, SendTextMessage to a RoomChat): the text
    /// reaches the other member's MessageListen as the project's TextMessage; the sender gets
    /// OnSendMessageStatus, on a later frame, as YoumeIMListen expects.
    /// </summary>
    [Fact]
    public void IM_TextToJoinedRoom_ReachesMessageListen()
    {
        RoomListener me = new RoomListener();
        RoomListener other = new RoomListener();
        IMAPI mine = Client("role-1", me);
        IMAPI theirs = Client("role-2", other);
        const string room = "ZLLIMChat3World";
        Assert.Equal(ErrorCode.Success, mine.JoinChatRoom(room));
        Assert.Equal(ErrorCode.Success, theirs.JoinChatRoom(room));

        ulong requestId = 0;
        Assert.Equal(ErrorCode.Success, mine.SendTextMessage(room, ChatType.RoomChat, "{\"text\":\"hello\"}", ref requestId));
        Assert.NotEqual(0UL, requestId);
        // Nothing has been delivered or confirmed yet right after sending, since the callbacks
        // come on a later frame.
        Assert.Empty(other.received);
        Assert.Empty(me.sent);

        // Two frames are enough to deliver the join callback, the message and the send status.
        Frames(2, 0.05f);
        Assert.Contains(room, me.joined);
        Assert.Single(other.received);
        TextMessage text = Assert.IsType<TextMessage>(other.received[0]);
        Assert.Equal("{\"text\":\"hello\"}", text.Content);
        Assert.Equal(MessageBodyType.TXT, text.MessageType);
        Assert.Equal("role-1", text.SenderID);
        Assert.Equal(new[] { requestId }, me.sent);
        // The sender does not receive its own room message.
        Assert.Empty(me.received);

        ulong ignored = 0;
        // Sending to a room this client never joined fails at once with NotJoinRoom.
        Assert.Equal(ErrorCode.NotJoinRoom, mine.SendTextMessage("another-room", ChatType.RoomChat, "x", ref ignored));
        mine.Logout();
        theirs.Logout();
    }

    /// <summary>The project's SimpleJSON: a nested document parses, reads, writes back and parses again the same.</summary>
    [Fact]
    public void SimpleJSON_NestedDocument_ParsesAndWritesBack()
    {
        string text = "{\"exp\": 120, \"name\": \"A \\\"quoted\\\" \\u4e2d\", \"ok\": true,"
            + " \"attacker\": {\"defender\": {\"camp\": 2, \"currentHp\": 12.5},"
            + " \"skills\": [{\"key\": 1, \"time\": 1500000000000}, {\"key\": 7}]}, \"empty\": []}";
        JSONClass data = JSON.Parse(text) as JSONClass;
        Assert.NotNull(data);
        Assert.Equal(120, data["exp"].AsInt);
        Assert.Equal("A \"quoted\" \u4e2d", data["name"].Value);
        Assert.True(data["ok"].AsBool);
        JSONClass defender = data["attacker"]["defender"].AsObject;
        Assert.Equal(2, defender["camp"].AsInt);
        Assert.Equal(12.5f, defender["currentHp"].AsFloat);
        JSONArray skills = data["attacker"]["skills"].AsArray;
        Assert.Equal(2, skills.Count);
        // 1500000000000 does not fit in an int, so it is read back as a double.
        Assert.Equal(1500000000000.0, skills[0]["time"].AsDouble);
        Assert.Equal(7, skills[1]["key"].AsInt);
        Assert.Equal(0, data["empty"].Count);
        // Compared with == instead of Assert.Null because the indexer gives a placeholder node
        // that only equals null; the next line calls AsObject on it without failing, and AsObject
        // gives a real null.
        Assert.True(data["missing"] == null);
        Assert.Null(data["missing"].AsObject);

        // Writing through a missing member creates it, as SelroTor does with evJson["t_id"].AsInt.
        data["added"]["inner"].AsInt = 5;

        string written = data.ToString();
        JSONNode again = JSONNode.Parse(written);
        Assert.Equal(120, again["exp"].AsInt);
        Assert.Equal("A \"quoted\" \u4e2d", again["name"].Value);
        Assert.Equal(2, again["attacker"]["defender"]["camp"].AsInt);
        Assert.Equal(1500000000000.0, again["attacker"]["skills"][0]["time"].AsDouble);
        Assert.Equal(5, again["added"]["inner"].AsInt);
        // Writing the reparsed tree gives the same text again, so the output is stable.
        Assert.Equal(written, again.ToString());
        // An array left unclosed must throw exactly Exception, since Assert.Throws does not accept
        // derived types.
        Assert.Throws<Exception>(() => JSON.Parse("{\"a\": [1, 2}"));
    }
}
