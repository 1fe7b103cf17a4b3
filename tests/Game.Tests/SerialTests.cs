// Cut-scenes and feedback: the program in the play state (CombatGame), main.lua's
// quest and feedback parts called as its windows call them. serialPlay dispatches PlaySerial (CAIManager →
// CAIPlaySerial → CSerialManager.Play of t_serial 1 "serial_intro", content/bundles/serial_intro); the sequence's
// windows come back to main.lua through LuaBrigde and are logged "main.lua: [serial] ...". feedbackSend calls
// PlayerTickling.UploadingTickling, which posts to t_global 10375, here pointed at an in-test download server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Data.Beans;
using GameServer;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SerialTests : IClassFixture<CombatGame>, IDisposable
{
    readonly List<string> log = new List<string>();

    public SerialTests(CombatGame game)
    {
        game.Start();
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

    List<string> Lines(string prefix)
    {
        lock (log) return log.Where(l => l.StartsWith(prefix)).ToList();
    }

    static void Lua(string chunk)
    {
        GameLauncher.Singleton.GetLuaState().DoString(chunk);
    }

    /// <summary>
    /// A quest's PlaySerial hides the UI, runs the sequence's windows in time order, closes them last first when
    /// the sequence ends, then CAIPlaySerial has its end (the UI back) and the sequence is handed back.
    /// </summary>
    [Fact]
    public void PlaySerialFromLuaRunsTheEventsInOrderAndReportsTheEnd()
    {
        Lua("serialPlay(1)");
        CombatTests.Run(() => Lines("main.lua: [serial] ToggleAllUI true").Count > 0, 20);

        // Without the window ids: " -> window 1001" after an open, "window 1001.0 " in a close.
        IEnumerable<string> steps = Lines("main.lua: [serial] ").Select(l => Regex.Replace(l.Substring(19), @" -> window \d+$|(?<=window) [\d.]+", ""));
        Assert.Equal(new[]
        {
            "PlaySerial 1",
            "ToggleAllUI false: a cut-scene plays",
            "open Serial3D/SerialWndBlackScreen (wnd_heiping) 0.5, 0.5, 0.5",
            "open Serial3D/SerialWndJump (wnd_tiaoguo) ",
            "open Serial3D/SerialWndDialog3D (wnd_dialog3d) 1, 0.10000000149012, true, 1.0",
            "open Serial3D/SerialWndShowText (wnd_showtext) 114031, 1.5, -1.0",
            // The skip button at its end (the sequence's length); then, stopped last first, every event
            // that has fired: the text, the dialog, the skip button again, the black screen.
            "close window Serial3D/SerialWndJump",
            "close window Serial3D/SerialWndShowText",
            "close window Serial3D/SerialWndDialog3D",
            "close window Serial3D/SerialWndJump",
            "close window Serial3D/SerialWndBlackScreen",
            "ToggleAllUI true: the cut-scene is over",
        }, steps);
        Assert.Null(UnityEngine.Object.FindObjectOfType<USSequencer>());
    }

    /// <summary>
    /// A PlaySerial of an id that t_serial lacks ends its AI at once, so the UI comes back.
    /// </summary>
    [Fact]
    public void PlaySerialOfAMissingRowEndsItsAIAtOnce()
    {
        Lua("serialPlay(99999)");
        CombatTests.Run(() => Lines("main.lua: [serial] ToggleAllUI true").Count > 0, 5);
    }

    /// <summary>
    /// A Play while another runs skips the running one to its end (its callback first); the name is taken
    /// lower-cased without spaces; a name with no sequence still calls back.
    /// </summary>
    [Fact]
    public void PlayReplacesTheRunningSequenceAndAMissingOneStillCallsBack()
    {
        List<string> ended = new List<string>();
        CSerialManager.GetInstance().Play("serial_intro", () => ended.Add("first"));
        CombatTests.Run(() => CSerialManager.GetInstance().IsPlaying(false), 5);
        CSerialManager.GetInstance().Play("Serial Intro", () => ended.Add("second"));
        Assert.Equal(new[] { "first" }, ended);
        CombatTests.Run(() => ended.Count == 2, 20);
        Assert.Equal("second", ended[1]);
        Assert.False(CSerialManager.GetInstance().IsPlaying(true));

        CSerialManager.GetInstance().Play("no_such_serial", () => ended.Add("missing"));
        CombatTests.Run(() => ended.Count == 3, 5);
        Assert.Equal("missing", ended[2]);
    }

    /// <summary>
    /// The feedback window's text goes as a form to the URL of t_global 10375 with the role and server; the
    /// answer shows the success tip (t_language 138001), a failed post the failure tip.
    /// </summary>
    [Fact]
    public void FeedbackFromLuaPostsTheFormAndTipsTheAnswer()
    {
        CdnHttpServer feedback = new CdnHttpServer(Path.GetTempPath());
        Dictionary<string, string> posted = null;
        feedback.FeedbackPosted += fields => posted = fields;
        int port = feedback.Start(0);
        t_globalBean url = ConfigBean.getBean<t_globalBean, int>(10375);
        string shipped = url.t_string_param;
        try
        {
            url.t_string_param = "http://127.0.0.1:" + port + "/feedback";
            long sent = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Lua("PlayerTickling.GetInstance():UploadingTickling('任务卡住了', 2015, '一区')");
            CombatTests.Run(() => Lines("main.lua: tip (2) 提交成功，感谢您的反馈").Count > 0, 10);
            Assert.Equal("任务卡住了", posted["content"]);
            Assert.Equal("2015", posted["server_id"]);
            Assert.Equal("2", posted["area_id"]);
            Assert.Equal("一区", posted["server_name"]);
            Assert.Equal(CRole.GetInstance().GetRoleId(), posted["role_id"]);
            Assert.Equal(CRole.GetInstance().GetName(), posted["role_name"]);
            Assert.InRange(long.Parse(posted["commit_at"]), sent, sent + 2);

            feedback.Stop();
            Lua("PlayerTickling.GetInstance():UploadingTickling('再试一次', 2015, '一区')");
            CombatTests.Run(() => Lines("main.lua: tip (1) 提交失败").Count > 0, 10);
        }
        finally
        {
            url.t_string_param = shipped;
            feedback.Stop();
        }
    }
}
