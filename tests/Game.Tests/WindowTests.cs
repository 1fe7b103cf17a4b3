// Windows: the windows that have a C# class, opened as the program opens them (main.lua's LuaBrigde window calls
// through WindowManager, from their prefabs in content/Resources) in the program in the play state (CombatGame),
// and used through their controls as a player uses them (pointer events, typed text).
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One CombatGame is shared by all tests in this class, so state such as gold, friends and open
/// windows can carry from one test to the next. Start is called again in each constructor.
/// </summary>
[Collection("Engine")]
public class WindowTests : IClassFixture<CombatGame>, IDisposable
{
    readonly CombatGame game;
    /// <summary>
    /// Every Unity log text, appended under a lock; the tests look for the exact tip lines main.lua
    /// logs.
    /// </summary>
    readonly List<string> log = new List<string>();

    public WindowTests(CombatGame game)
    {
        this.game = game;
        game.Start();
        // Unsubscribed in Dispose, so log lines from later tests do not reach this instance.
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
    }

    void OnLog(string text, string stack, LogType type)
    {
        lock (log) log.Add(text);
    }

    static bool TalkPaused()
    {
        // Reads the private m_paused field of the voice API's single instance by reflection.
        return (bool)typeof(YouMe.YouMeVoiceAPI).GetField("m_paused", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(YouMe.YouMeVoiceAPI.GetInstance());
    }

    [Fact]
    public void GoldPickedUpShowsItsTipInTheTipsWindowOpenedWithThePlayState()
    {
        // Starting gold is read first, so the wait expects exactly one more after the pickup.
        int gold = CRole.GetInstance().GetGold();
        Vector3 role = CRole.GetInstance().GetPosition();
        // Places a goods item in the server's world, on the current map, half a unit along x from
        // the role.
        game.Server.World.Add(game.Server.World.NewThing(EntityKind.Goods, -1, CMap.GetInstance().GetMapID(), role.x + 0.5f, role.z));

        // Waits for the gold to rise by one, then for the matching text in the tips window.
        CombatTests.Run(() => CRole.GetInstance().GetGold() == gold + 1, 10);
        CombatTests.Run(() => CExpAndGoldTips.GetInstance().GetComponentsInChildren<ZUIText>().Any(t => t.text == "金币+1"), 5);
    }

    [Fact]
    public void ChatWindowRefusesAnEmptyLine_SendsAnEmoticonLine_AndRecordsAndPlaysVoice_ThenCloses()
    {
        // The chat rooms of the IM service are joined after its log-in (the play state starts it).
        CombatTests.Run(() => YoumeIMManager.GetInstance().m_isLogin, 10);
        CombatTests.Frames(1f);
        // Opens the chat window the way main.lua does, through LuaBrigde.
        Lua("LuaBrigde.OpenWindow('Chat/ChatWnd', 'wnd_chat', false)");
        ChatWnd wnd = UnityEngine.Object.FindObjectOfType<ChatWnd>();
        Transform t = wnd.transform;
        ZUIList lines = t.Find("WindowContent/contentList").GetComponent<ZUIList>();

        // Sending with an empty input must log main.lua's tip and add no line.
        Click(t.Find("WindowContent/btnSent"));
        Assert.Contains("main.lua: tip (1) 发送内容不能为空", log);
        CombatTests.Frames(0.2f);   // past the send button's cool-down (100 ms)

        // The line count is taken before sending, so the wait below sees the new line.
        int before = lines.GetViews().Count;
        Click(t.Find("imgbiaoqing/imgBg/imgMask/cellBiaoqing1"));
        // Uses += so the emoticon the click put into the input stays in front of the typed text.
        t.Find("WindowContent/intchat").GetComponent<ZUIInputField>().text += "你好";
        Click(t.Find("WindowContent/btnSent"));
        // The new line must be both added and showing before its controls are read.
        CombatTests.Run(() => lines.GetViews().Count > before && lines.GetViews().Last().IsShowing, 10);
        ChatText line = Assert.IsType<ChatText>(lines.GetViews().Last());
        Transform rich = line.ShowObj.transform.Find("imgqipao/ZUIImageRichText");
        // The typed text shows as a Text in magenta (1, 0, 1), and the emoticon as an image with
        // sprite emoji_01.
        Assert.Contains(rich.GetComponentsInChildren<Text>(), l => l.text == "你好" && l.color == new Color(1f, 0f, 1f));
        Assert.Contains(rich.GetComponentsInChildren<ZUIImage>(), i => i.sprite != null && i.sprite.name == "emoji_01");

        // A tap under 1.5 s is refused, and the talk channel paused while it records plays again; a 2 s
        // hold comes back as a 2〃 message.
        before = lines.GetViews().Count;
        // Pointer down and up go straight to the voice button, which is how a held press is made
        // here.
        Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerDownHandler);
        Assert.True(TalkPaused());
        CombatTests.Frames(0.5f);
        Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerUpHandler);
        Assert.Contains("main.lua: tip (1) 语音时间过短，发送语音消息失败", log);
        Assert.False(TalkPaused());
        Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerDownHandler);
        CombatTests.Frames(2f);
        Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerUpHandler);
        CombatTests.Run(() => lines.GetViews().Count > before && lines.GetViews().Last().IsShowing, 5);
        ChatVoice voice = Assert.IsType<ChatVoice>(lines.GetViews().Last());
        // Exactly one line was added, so the refused short recording left no line.
        Assert.Equal(before + 1, lines.GetViews().Count);
        Assert.Equal("2〃", voice.ShowObj.transform.Find("btnvoice/texmiaoshu").GetComponent<ZUIText>().text);
        // Tapping the voice message starts playback at once; the test then waits for playback to
        // end.
        Click(voice.ShowObj.transform.Find("btnvoice"));
        Assert.True(YoumeIMManager.GetInstance().GetIsPlaying());
        CombatTests.Run(() => !YoumeIMManager.GetInstance().GetIsPlaying(), 10);

        // Closing must remove the window within 0.1 s of frames.
        Click(t.Find("WindowContent/btnclose"));
        CombatTests.Frames(0.1f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ChatWnd>());
    }

    [Fact]
    public void FriendWindowsAddByName_InviteTheFriendToATeam_AndAgreeToAnApply()
    {
        // Opens the friend window through LuaBrigde, as main.lua does.
        Lua("LuaBrigde.OpenWindow('Mailfriend/wnd_friendDT', 'wnd_friendDT', false)");
        Transform friends = UnityEngine.Object.FindObjectOfType<FriendsWnd>().transform;
        Click(friends.Find("WindowContent/Down/btnAdd"));
        Transform add = UnityEngine.Object.FindObjectOfType<AddFriendsWnd>().transform;
        Transform first = add.Find("WindowContent/imglistDT/imgrecommendDT1");
        // The first recommended entry becomes active once the recommendations arrive; its shown
        // name is used below.
        CombatTests.Run(() => first.gameObject.activeSelf, 10);
        Click(add.Find("WindowContent/middle/btnpreciseAdd"));
        Assert.Contains("main.lua: tip (1) 搜索条件不能为空", log);
        CombatTests.Frames(0.2f);   // past the add button's cool-down (100 ms)
        // Types the recommended player's shown name into the search field, so the add by name
        // targets an existing player.
        add.Find("WindowContent/middle/inputName").GetComponent<ZUIInputField>().text = first.Find("txtplayerName").GetComponent<ZUIText>().text;
        Click(add.Find("WindowContent/middle/btnpreciseAdd"));

        ZUIList list = friends.Find("WindowContent/friendList").GetComponent<ZUIList>();
        CombatTests.Run(() => list.GetViews().OfType<FriendItem>().Any(v => v.IsShowing), 10);
        // Clicking the friend's head opens the drop-down that holds the team invite button.
        Click(list.GetViews().OfType<FriendItem>().First().ShowObj.transform.Find("imghead"));
        // Counts the invite requests the server has got, so the click must add exactly one.
        int invites = game.Requests((int)Message.ReqInviteTeam.MsgID.eMsgID);
        Click(friends.Find("WindowContent/imgdropDown/btnteamInvite"));
        CombatTests.Run(() => game.Requests((int)Message.ReqInviteTeam.MsgID.eMsgID) == invites + 1, 5);

        // Off the blacklist, the other player applies again; main.lua opens the apply list.
        EntityToLuaTools.ReqFriendService(FriendReqType.AddBlacklist, FriendsAnswers.OtherRoleId, false);
        EntityToLuaTools.ReqFriendService(FriendReqType.RomveBlacklist, FriendsAnswers.OtherRoleId, false);
        CombatTests.Run(() => UnityEngine.Object.FindObjectOfType<ApplyListWnd>() != null, 10);
        ZUIList applies = UnityEngine.Object.FindObjectOfType<ApplyListWnd>().transform.Find("WindowContent/friendList").GetComponent<ZUIList>();
        CombatTests.Run(() => applies.GetViews().Any(v => v.IsShowing), 5);
        // Agreeing to the first apply must make the other player a friend and leave the apply list
        // empty.
        Click(applies.GetViews()[0].ShowObj.transform.Find("Listcontent/btnagree"));
        CombatTests.Run(() => FriendsService.GetInstance().FindRoleId(FriendsAnswers.OtherRoleId) != null, 10);
        Assert.Equal(0, EntityToLuaTools.GetApplyListNum());
    }

    [Fact]
    public void SelectingAMonsterShowsItsLabelWithItsNameAndHp()
    {
        Vector3 role = CRole.GetInstance().GetPosition();
        // Places monster 1001 in the server's world, two units along x from the role, and keeps
        // its id. The client knows the monster once its entity manager holds that id.
        int wolf = game.Server.World.Add(game.Server.World.NewMonster(1001, CMap.GetInstance().GetMapID(), role.x + 2f, role.z)).Id;
        CombatTests.Run(() => CEntityManager.GetInstance().GetEntity(wolf) != null, 10);

        // Selecting the target is what brings up the label window.
        CPlayerInput.GetInstance().SetTarget(wolf);
        CombatTests.Run(() => UnityEngine.Object.FindObjectOfType<MonsterHangPointWnd>() != null, 5);
        Transform label = UnityEngine.Object.FindObjectOfType<MonsterHangPointWnd>().transform;
        Assert.Equal("野狼(2)", label.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>().text);
        // Full hp shows as a fill amount of 1.
        Assert.Equal(1f, label.Find("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>().fillAmount);
    }

    static void Lua(string chunk)
    {
        // Runs the chunk in the Lua state GameLauncher holds, the state main.lua and LuaBrigde run
        // in.
        GameLauncher.Singleton.GetLuaState().DoString(chunk);
    }

    static void Click(Transform control)
    {
        UiTests.Click(control.gameObject);
    }

    static void Pointer<T>(Transform control, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler
    {
        // Sends the event straight to the control's handler, with no hit testing, using event data
        // from the current EventSystem.
        ExecuteEvents.Execute(control.gameObject, new PointerEventData(EventSystem.current), handler);
    }
}
