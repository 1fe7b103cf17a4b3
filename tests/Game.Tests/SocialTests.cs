// Sound: Tower.CAudioManager plays a t_sound row's clip through Resource/ResManager and the
// engine stand-in's AudioSource, with the categories, switches and volumes of CGameSetting.
// The clip is a short silent PCM .wav in a bundle of the test's own persistent folder (PathUtil looks
// there first); the t_sound row is the one content/bundles/make_tables.py writes (1: snd_skill_attack).
using System;
using System.IO;
using Data.Beans;
using Data.Containers;
using Tower;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SocialTests : IDisposable
{
    readonly string persistent;

    public SocialTests()
    {
        persistent = Path.Combine(Path.GetTempPath(), "social-tests-" + Guid.NewGuid().ToString("N"));
        Player.Reset();
        Player.Init(TestContent.Find(), persistent);
        GameDataManager.Instance.loadAll();
    }

    public void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(persistent, true); } catch (IOException) { }
    }

    // A bundle folder holding <name>.wav: mono 16-bit PCM silence of the given length.
    void WriteSoundBundle(string name, float seconds)
    {
        const int rate = 8000;
        int dataSize = (int)(rate * seconds) * 2;
        string dir = Path.Combine(persistent, "bundles", name);
        Directory.CreateDirectory(dir);
        using (var w = new BinaryWriter(File.Create(Path.Combine(dir, name + ".wav"))))
        {
            w.Write("RIFF".ToCharArray()); w.Write(36 + dataSize); w.Write("WAVE".ToCharArray());
            w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(dataSize); w.Write(new byte[dataSize]);
        }
    }

    static AudioSource SourceOf(string clip)
    {
        foreach (AudioSource s in CAudioManager.GetInstance().GetComponents<AudioSource>())
        {
            if (s.clip != null && s.clip.name == clip) return s;
        }
        return null;
    }

    [Fact]
    public void EffectAndMusicFollowTheirSettingsAndAnEffectEndsWithItsClip()
    {
        string effect = ConfigBean.getBean<t_soundBean, int>(1).t_resource;
        WriteSoundBundle(effect, 0.1f);
        WriteSoundBundle("snd_bgm_test", 1f);
        CGameSetting setting = CGameSetting.GetInstance();
        setting.SndEffectOn.Value = true;
        setting.SndEffectVolume.Value = 0.5f;
        setting.SndMusicVolume.Value = 0.25f;
        Assert.True(setting.SndMusicOn.GetValue<bool>());
        CAudioManager audio = CAudioManager.GetInstance();

        int ended = 0;
        int bgm = audio.PlayBGM("snd_bgm_test");
        int snd = audio.PlayEffect(effect, () => ended++);
        Player.Frame(0.02f);
        Player.Frame(0.02f);

        AudioSource music = SourceOf("snd_bgm_test"), fx = SourceOf(effect);
        Assert.True(music.isPlaying && music.loop);
        Assert.True(fx.isPlaying && !fx.loop);
        Assert.Equal(0.25f, music.volume, 3);
        Assert.Equal(0.5f, fx.volume, 3);

        // Recording mutes all game sound; -1 restores the set volumes.
        audio._SetVolume(0);
        Assert.Equal(0f, fx.volume);
        audio._SetVolume(-1);
        Assert.Equal(0.5f, fx.volume, 3);

        // The 0.1 s effect ends by itself: its callback runs once and its id is no longer playing.
        for (int i = 0; i < 10; i++) Player.Frame(0.02f);
        Assert.Equal(1, ended);
        Assert.False(audio.IsPlaying(snd));
        Assert.True(audio.IsPlaying(bgm));

        // Switching effects off stops the effects only, and no new effect starts while it is off.
        int second = audio.PlayEffect(effect);
        Player.Frame(0.02f);
        setting.SndEffectOn.Value = false;
        Assert.False(audio.IsPlaying(second));
        Assert.Equal(0, audio.PlayEffect(effect));
        Assert.True(audio.IsPlaying(bgm));
        Assert.Equal(bgm, audio.PlayBGM("snd_bgm_test"));
        setting.SndEffectOn.Value = true;
    }
}
