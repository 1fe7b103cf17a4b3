// Sound, settings and localization: the Lua settings window's switches are
// CGameSetting's Settings (Tower_CGameSetting_SettingWrap), kept in PlayerPrefs; music off stops the map's BGM
// (CAudioManager over the engine's AudioSource, the clip from the map's t_bgm bundle) and on plays it again
// through CMap.PlayBGM; a prefab's LanguageContent fills its Texts from t_language rows when it wakes.
using System;
using System.IO;
using Data.Beans;
using Data.Containers;
using LuaInterface;
using Tower;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class SettingsTests : IDisposable
{
    readonly string content = TestContent.Find();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "settings-tests-" + Guid.NewGuid().ToString("N"));
    readonly LuaState lua = new LuaState();

    public SettingsTests()
    {
        Player.Reset();
        Player.Init(content, persistent);
        GameDataManager.Instance.loadAll();
        CMapSetting.Initialize();
        LuaBinder.Bind(lua);
        lua.Start();
        lua.DoString("setting = Tower.CGameSetting.GetInstance()");
    }

    public void Dispose()
    {
        // CGameSetting is a process-wide singleton: the values the tests change go back to their defaults.
        lua.DoString("setting.SndMusicOn.Value = true; setting.SndEffectVolume.Value = 0.8; setting:Reset()");
        lua.Dispose();
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    // The sound manager's source that plays after a few frames (a bundle loads on the frame after its request).
    static AudioSource Heard()
    {
        for (int i = 0; i < 3; i++) Player.Frame(0.05f);
        CAudioManager audio = UnityEngine.Object.FindObjectOfType<CAudioManager>();
        return audio == null ? null : Array.Find(audio.GetComponents<AudioSource>(), s => s.isPlaying);
    }

    [Fact]
    public void MusicSwitchFromLuaStopsTheMapBgmAndPlaysItAgain()
    {
        // CMap and ResManager are process-wide singletons too: a map entered by an earlier test stays entered, and
        // its BGM's bundle load, cut off by that test's engine reset, is finished here by a synchronous request.
        string bgm = ConfigBean.getBean<t_mapBean, int>(Math.Max(1, CMap.GetInstance().GetMapID())).t_bgm;
        ResManager.Singleton.Request(bgm, null, false);
        lua.DoString("setting.SndMusicOn.Value = true");
        if (CMap.GetInstance().GetMapID() < 0) CMap.GetInstance().Load(1, Vector3.zero); else CMap.GetInstance().PlayBGM();
        AudioSource source = Heard();
        Assert.Equal(bgm, source.clip.name);
        Assert.True(source.loop);

        lua.DoString("setting.SndMusicOn.Value = false");
        Assert.Null(Heard());
        // While music is off no music starts, from Lua either.
        lua.DoString("SndBridge.PlayMusic('snd_bgm_02')");
        Assert.Null(Heard());

        lua.DoString("setting.SndMusicOn.Value = true");
        Assert.Equal(bgm, Heard().clip.name);
    }

    [Fact]
    public void SettingsSetFromLuaComeBackFromPlayerPrefsAfterARestart()
    {
        lua.DoString(@"setting.SndMusicOn.Value = false
            setting.UseBloodPercent.Value = 55
            setting.SndEffectVolume.Value = 0.25
            setting.AutoRevive.Value = true");
        Player.Reset();
        Player.Init(content, persistent);

        // Each Setting reads its key back from the PlayerPrefs file, parsed by the type of its default.
        Assert.False(new CGameSetting.Setting("SndMusicOn", true).GetValue<bool>());
        Assert.Equal(55, new CGameSetting.Setting("UseBloodPercent", 80).GetValue<int>());
        Assert.Equal(0.25f, new CGameSetting.Setting("SndEffectVolume", 0.8f).GetValue<float>());
        Assert.True(new CGameSetting.Setting("AutoRevive", false).GetValue<bool>());
        Assert.Equal(2, new CGameSetting.Setting("XingNeng", 2).GetValue<int>());
    }

    [Fact]
    public void LanguageContentFillsItsTextsFromTLanguageWhenItsPrefabWakes()
    {
        GameObject wnd = new GameObject("wnd_setting");
        wnd.SetActive(false);
        Text music = new GameObject("txt_music").AddComponent<Text>();
        Text unset = new GameObject("txt_unset").AddComponent<Text>();
        unset.text = "kept";
        wnd.AddComponent<LanguageContent>().mContents = new[]
        {
            new SLanguageContent { mText = music, mBeanID = 130101 }, new SLanguageContent { mText = unset }
        };
        // The engine wakes a loaded prefab's components once it is active: Awake reads every entry.
        wnd.SetActive(true);

        Assert.Equal("背景音乐", music.text);
        // An entry without a language id is reported and its Text left as it was.
        Assert.Equal("kept", unset.text);
    }
}
