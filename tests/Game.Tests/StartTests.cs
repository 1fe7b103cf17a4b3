// The program's start: GameLauncher as the first scene creates it, against a download server in
// the test (HttpListener on 127.0.0.1, a free port, serving content/cdn with its 127.0.0.1:8080 addresses
// turned to that port). The client is pointed at it by a persistent localconfig.json, which LocalConfig
// reads over the shipped one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests : IDisposable
{
    readonly string repo = Path.GetDirectoryName(TestContent.Find());
    readonly string persistent = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
    readonly List<string> log = new List<string>();
    readonly List<string> requests = new List<string>();
    TestCdn server;

    public StartTests()
    {
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        // A run that quits during the start keeps its start-up script cached (startGame clears it): later runs read it anew.
        LuaManager.Singleton.Clear();
        Player.Reset();
        if (server != null) server.Dispose();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    [Fact]
    public void StartFetchesConfigAndForcedFileThenStartsGame_AndSecondStartKeepsTheFile()
    {
        server = new TestCdn(Path.Combine(repo, "content", "cdn"), 9000, r => { lock (requests) requests.Add(r); });
        int port = server.Port;
        string[] stages =
        {
            "startup.lua: showSplash",
            "VersionConfig 下载完成 http://127.0.0.1:" + port + "/version.json",
            "app 没有更新",
            "startup.lua: showUpdatePopup\t资源更新\t发现新的资源，是否下载？\t28.0\t-> yes",
            "ForceFileList 下载 http://127.0.0.1:" + port + "/force/1.0.1/forcepatch.bytes/forcepatch.bytes",
            "强更资源下载完毕 1.0.1",
            "startup.lua: exit",
            "main.lua: init",
        };

        Launch(ConfigUrls("http://127.0.0.1:" + port + "/version.json"), "Notice 下载完成");
        AssertInOrder(stages);
        Assert.Contains(log, l => l.StartsWith("ServerList 下载完成"));
        Assert.Contains("127.0.0.1", ServerList.Singleton.GetServerListContent());
        Assert.NotNull(Notice.Singleton.GetNoticeContent());
        Assert.True(File.Exists(Path.Combine(persistent, "bundles", "forcepatch.bytes", "forcepatch.bytes")));
        Assert.NotEmpty(ConfigBean.getAllBean<Data.Beans.t_mapBean>());

        // Second start: the forced file is already there, so only the list is fetched.
        log.Clear();
        lock (requests) requests.Clear();
        Launch(null, "Notice 下载完成");
        AssertInOrder("ForceFileList 已是最新 forcepatch.bytes/forcepatch.bytes", "强更资源下载完毕 1.0.1", "main.lua: init");
        lock (requests) Assert.DoesNotContain(requests, r => r.StartsWith("/force/"));
        Assert.DoesNotContain(log, l => l.StartsWith("startup.lua: showUpdatePopup"));
    }

    [Fact]
    public void AnsweringNoToTheForcedPatchPopupQuitsWithoutDownloading()
    {
        server = new TestCdn(Path.Combine(repo, "content", "cdn"));
        // The start-up UI answers no: startup.lua from the persistent folder (found before the shipped bundle).
        string startup = File.ReadAllText(Path.Combine(repo, "content", "lua", "startup.lua"));
        string answer = "\"-> yes\")\n    bridge:OnChooseYes()";
        int popup = startup.IndexOf(answer, startup.IndexOf("function showUpdatePopup"));
        Directory.CreateDirectory(Path.Combine(persistent, "bundles", "startup.bytes"));
        File.WriteAllText(Path.Combine(persistent, "bundles", "startup.bytes", "startup.bytes"),
            startup.Substring(0, popup) + "\"-> no\")\n    bridge:OnChooseNo()" + startup.Substring(popup + answer.Length));

        Launch(ConfigUrls("http://127.0.0.1:" + server.Port + "/version.json"), null);

        Assert.True(Player.HasQuit);
        AssertInOrder("ForceFileList 清单 1.0.1 要下载 1 个文件 28 字节", "startup.lua: showUpdatePopup");
        Assert.DoesNotContain(log, l => l.StartsWith("ForceFileList 下载 ") || l.StartsWith("main.lua: init"));
        Assert.False(File.Exists(Path.Combine(persistent, "bundles", "forcepatch.bytes", "forcepatch.bytes")));
    }

    // The login part of main.lua: the notice, the account's login history, and the server it names when the
    // server list holds it, else the first of the list; an empty list is said and nothing is connected.
    [Fact]
    public void LoginShowsTheNoticeAndConnectsToTheHistoryServer_ElseTheFirst_AndNotWithAnEmptyList()
    {
        string cdn = Path.Combine(persistent, "cdn");
        foreach (string file in Directory.GetFiles(Path.Combine(repo, "content", "cdn"), "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(cdn, Path.GetRelativePath(Path.Combine(repo, "content", "cdn"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        int port1 = TestCdn.FreePort(), port2 = TestCdn.FreePort();
        File.WriteAllText(Path.Combine(cdn, "serverlist_1.json"), "{\"servers\": [{\"id\": 1, \"name\": \"One\", \"ip\": \"127.0.0.1\", \"port\": " + port1
            + "}, {\"id\": 2, \"name\": \"Two\", \"ip\": \"127.0.0.1\", \"port\": " + port2 + "}]}");
        File.WriteAllText(Path.Combine(cdn, "loginhistory", "0_guest.json"), "{\"account\": \"guest\", \"servers\": [7, 2]}");
        server = new TestCdn(cdn);
        string config = ConfigUrls("http://127.0.0.1:" + server.Port + "/version.json");

        Launch(config, "main.lua: connecting to 127");
        AssertInOrder("main.lua: [login] asking for the login history of guest",
            "main.lua: [login] login history of guest: {\"account\": \"guest\", \"servers\": [7, 2]}",
            "main.lua: [login] server 2 Two (from the login history)", "main.lua: connecting to 127.0.0.1:" + port2);
        Assert.Contains("main.lua: [login] notice: Notice: Welcome. The server runs on this machine.", log);

        // No history for the account: the first server of the list.
        File.Delete(Path.Combine(cdn, "loginhistory", "0_guest.json"));
        log.Clear();
        Launch(null, "main.lua: connecting to 127");
        AssertInOrder("main.lua: [login] server 1 One (the first of the server list)", "main.lua: connecting to 127.0.0.1:" + port1);
        Assert.DoesNotContain(log, l => l.StartsWith("main.lua: [login] login history of"));

        File.WriteAllText(Path.Combine(cdn, "serverlist_1.json"), "{\"servers\": []}");
        log.Clear();
        Launch(null, "main.lua: [login] the server list is empty");
        for (int i = 0; i < 20; i++) Player.Frame(0.05f);
        Assert.Single(log, l => l == "main.lua: [login] the server list is empty: not connecting");
        Assert.DoesNotContain(log, l => l.StartsWith("main.lua: connecting to 127"));
    }

    [Fact]
    public void WithoutDownloadServerEveryConfigUrlIsTriedThenTheNoNetworkPopupQuits()
    {
        string url1 = "http://127.0.0.1:" + TestCdn.FreePort() + "/version.json";
        string url2 = "http://127.0.0.1:" + TestCdn.FreePort() + "/version.json";

        Launch(ConfigUrls(url1, url2), null);

        Assert.True(Player.HasQuit);
        AssertInOrder("WWWLoader: 下载失败 " + url1, "WWWLoader: 下载失败 " + url2, "startup.lua: showNoNetPopup");
        Assert.DoesNotContain(log, l => l.StartsWith("main.lua: init"));
    }

    // Starts the program as the engine does and runs frames until a log line starts with `until`, the
    // program quits, or 20 s pass. configUrls (if given) becomes the saved local config's URL list.
    void Launch(string configUrls, string until)
    {
        Directory.CreateDirectory(persistent);
        if (configUrls != null)
        {
            string shipped = File.ReadAllText(Path.Combine(repo, "content", "localconfig.json"));
            int start = shipped.IndexOf("\"configUrlList\"");
            int end = shipped.IndexOf(']', start);
            File.WriteAllText(Path.Combine(persistent, "localconfig.json"),
                shipped.Substring(0, start) + "\"configUrlList\": [" + configUrls + shipped.Substring(end));
        }
        TestContent.StartLauncher(Path.Combine(repo, "content"), persistent);
        DateTime limit = DateTime.Now.AddSeconds(20);
        while (!Player.HasQuit && DateTime.Now < limit && (until == null || !Logged(until)))
        {
            Player.Frame(0.05f);
            Thread.Sleep(5);
        }
    }

    bool Logged(string start)
    {
        lock (log) return log.Exists(l => l.StartsWith(start));
    }

    void AssertInOrder(params string[] stages)
    {
        int at = -1;
        foreach (string stage in stages)
        {
            int next = log.FindIndex(at + 1, l => l.StartsWith(stage));
            Assert.True(next > at, "missing after line " + at + ": " + stage + "\n" + string.Join("\n", log));
            at = next;
        }
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (log) log.Add(condition);
    }

    static string ConfigUrls(params string[] urls)
    {
        return "\"" + string.Join("\", \"", urls) + "\"";
    }

}
