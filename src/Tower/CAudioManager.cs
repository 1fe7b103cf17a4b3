/*
 * Plays background music, looping music and one-shot effects on AudioSource components added to
 * one GameObject that survives scene loads and is created by the first GetInstance call. Each play
 * call takes a fresh id, a cached AudioData and a pooled source, records the bundle name, then
 * requests the bundle; _OnLoaded attaches the clip and starts it only if the id is still
 * registered. Update reapplies the setting volumes every frame and collects finished one-shot
 * sounds, releasing each one before its callback runs. _Release is the only way a sound leaves: it
 * clears the id from every table, returns the bundle reference only once playback had started,
 * pools the source and clears the BGM id if it matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 声音管理：背景音乐、循环音乐和音效都在自己物体上的 AudioSource 里播放。
    /// A sound is named by its bundle (a t_sound row's t_resource, a map's t_bgm, "snd_ui_click"): the
    /// bundle is requested through Resource and its main AudioClip plays once loaded. Every play returns
    /// an id (from 1) that Stop and IsPlaying take; 0 means nothing plays (empty name, or its category is
    /// switched off in CGameSetting). Volumes follow CGameSetting (SndMusicVolume / SndEffectVolume) times
    /// the factor set by _SetVolume. A finished effect calls its callback and gives its source back.
    /// </summary>
    public class CAudioManager : MonoBehaviour
    {
        /// <summary>
        /// Set by GetInstance and cleared by OnDestroy only when it still points at the destroyed
        /// component.
        /// </summary>
        private static CAudioManager m_instance;

        /// <summary>
        /// Pre-incremented in _Play, so the first id is 1 and 0 never names a sound.
        /// </summary>
        private int m_lastId = 0;
        /// <summary>
        /// Current background music id or 0; PlayBGM, StopBGM, StopAllType and _Release always
        /// reset it together with m_bgmName.
        /// </summary>
        private int m_bgmId = 0;
        private string m_bgmName = string.Empty;
        // _SetVolume: 0 mutes the game while recording, -1 restores the set volumes
        private float m_volumeScale = 1f;

        // id → 声音（加载中或播放中）
        private Dictionary<int, AudioData> m_sounds = new Dictionary<int, AudioData>();
        // id → 声音AB名（归还引用用）
        private Dictionary<int, string> m_resNames = new Dictionary<int, string>();
        /// <summary>
        /// Ids played with louder; _ApplyVolume reads it, and _Release drops the id.
        /// </summary>
        private HashSet<int> m_louder = new HashSet<int>();
        /// <summary>
        /// Sources given back by _Release and reused last-in first-out by _GetSource; nothing here
        /// removes the components, so their number equals the most sounds ever alive at once.
        /// </summary>
        private List<AudioSource> m_freeSources = new List<AudioSource>();
        /// <summary>
        /// Scratch list shared by Update and StopAllType: ids are collected first because _Release
        /// removes entries from m_sounds, which cannot change while it is being enumerated.
        /// </summary>
        private List<int> m_ended = new List<int>();

        public static CAudioManager GetInstance()
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("[CAudioManager]");
                // Keeps the manager, its pooled sources and any playing music alive across scene
                // loads.
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<CAudioManager>();
            }
            return m_instance;
        }

        /// <summary>
        /// 背景音乐（循环，同时只有一首）；正在放的同一首不重新开始
        /// </summary>
        public int PlayBGM(string name)
        {
            // The same name that is still loading or playing keeps its id and is not restarted.
            if (m_bgmId != 0 && m_bgmName == name && m_sounds.ContainsKey(m_bgmId))
            {
                return m_bgmId;
            }
            // Stopping first keeps at most one background track alive.
            StopBGM();
            m_bgmId = _Play(name, SndTypeMusic.SndTypeMusic, true, null, false);
            // When _Play returns 0 (empty name or music switched off) the name is forgotten, so a
            // later call with the same name tries again.
            m_bgmName = m_bgmId != 0 ? name : string.Empty;
            return m_bgmId;
        }

        public void StopBGM()
        {
            if (m_bgmId != 0)
            {
                Stop(m_bgmId);
            }
            m_bgmId = 0;
            m_bgmName = string.Empty;
        }

        /// <summary>
        /// 循环音乐（音乐类），由 Stop 停止
        /// </summary>
        public int PlayMusic(string name)
        {
            // Not recorded as background music, so StopBGM leaves it alone; Stop(id) or
            // StopAllType(SndTypeMusic) ends it.
            return _Play(name, SndTypeMusic.SndTypeMusic, true, null, false);
        }

        /// <summary>
        /// 音效，放一次；放完时调用 onEnd。louder 的音量是音效音量的两倍（最大为1）
        /// </summary>
        public int PlayEffect(string name, Action onEnd = null, bool louder = false)
        {
            // loop is false, which is what lets Update notice the end and call onEnd.
            return _Play(name, SndTypeMusic.SndTypeEffect, false, onEnd, louder);
        }

        /// <summary>
        /// 停止，不调用放完回调
        /// </summary>
        public void Stop(int id)
        {
            AudioData data;
            // Ids of 0, unknown ids and ids already released are ignored.
            if (!m_sounds.TryGetValue(id, out data))
            {
                return;
            }
            _Release(data);
        }

        /// <summary>
        /// 加载中或正在播放
        /// </summary>
        public bool IsPlaying(int id)
        {
            // True from the moment _Play returns a non-zero id, before the clip has loaded.
            return m_sounds.ContainsKey(id);
        }

        public void StopAllType(SndTypeMusic type)
        {
            // Ids are gathered before any Stop because _Release edits m_sounds.
            m_ended.Clear();
            foreach (var pair in m_sounds)
            {
                if (pair.Value.m_sndType == type)
                {
                    m_ended.Add(pair.Key);
                }
            }
            for (int i = 0; i < m_ended.Count; i++)
            {
                Stop(m_ended[i]);
            }
            m_ended.Clear();
            // Clears the remembered name too, so the next PlayBGM with the same name starts the
            // track again.
            if (type == SndTypeMusic.SndTypeMusic)
            {
                m_bgmId = 0;
                m_bgmName = string.Empty;
            }
        }

        /// <summary>
        /// 所有声音的音量系数；小于0恢复设置的音量
        /// </summary>
        public void _SetVolume(float volume)
        {
            // Examples: -1 gives 1 (the set volumes), 0 mutes, 0.5 halves, and 3 is clamped to 1.
            m_volumeScale = volume < 0f ? 1f : Mathf.Clamp01(volume);
            foreach (var pair in m_sounds)
            {
                // Sounds still loading get the scale as well; _OnLoaded applies it again once the
                // clip arrives.
                _ApplyVolume(pair.Value);
            }
        }

        private int _Play(string name, SndTypeMusic type, bool loop, Action onEnd, bool louder)
        {
            // Returns 0 without touching any state; sounds already started in that category keep
            // playing.
            if (string.IsNullOrEmpty(name) || !_IsOn(type))
            {
                return 0;
            }

            int id = ++m_lastId;
            // The AudioData comes from a cache and may be reused, so every field is set here.
            AudioData data = CClassCacheManager.New<AudioData>();
            data.id = id;
            data.m_sndType = type;
            data.callback = onEnd;
            // Stays false while loading: Update skips the sound and _Release will not return a
            // bundle reference for it.
            data.m_playing = false;
            data.m_source = _GetSource();
            data.m_source.loop = loop;
            // Registered before the request so that _OnLoaded finds the id whenever the callback
            // runs.
            m_sounds.Add(id, data);
            m_resNames.Add(id, name);
            if (louder)
            {
                m_louder.Add(id);
            }
            // The closure captures the id rather than data, because data may be recycled for
            // another sound if this one is stopped while loading.
            Resource.Singleton.Request(name, delegate (string res) { _OnLoaded(id, res); });
            return id;
        }

        private void _OnLoaded(int id, string res)
        {
            AudioData data;
            // 加载期间已被停止
            if (!m_sounds.TryGetValue(id, out data))
            {
                return;
            }
            // The bundle's main object is cast to AudioClip; any other asset type gives null.
            AudioClip clip = Resource.Singleton.GetLoadedObj(res, null, typeof(AudioClip)) as AudioClip;
            if (clip == null)
            {
                Debuger.Err("声音资源不存在：" + res);
                // Returned here because _Release returns the reference only for playing sounds;
                // removing the name stops _Release from looking at it again.
                Resource.Singleton.ReturnObj(res);
                m_resNames.Remove(id);
                _Release(data);
                return;
            }
            data.m_source.clip = clip;
            // Volume is set before Play so the clip never starts at the source's previous volume.
            _ApplyVolume(data);
            data.m_source.Play();
            data.m_playing = true;
        }

        void Update()
        {
            m_ended.Clear();
            foreach (var pair in m_sounds)
            {
                AudioData data = pair.Value;
                if (!data.m_playing)
                {
                    continue;
                }
                // 设置里的音量随时生效
                _ApplyVolume(data);
                // Looping sounds never end here; only Stop or StopAllType releases them.
                if (!data.m_source.loop && !data.m_source.isPlaying)
                {
                    m_ended.Add(pair.Key);
                }
            }
            for (int i = 0; i < m_ended.Count; i++)
            {
                AudioData data;
                // A callback run earlier in this loop may already have stopped a later id, so it
                // is looked up again.
                if (!m_sounds.TryGetValue(m_ended[i], out data))
                {
                    continue;
                }
                // Saved before _Release clears it; releasing first means IsPlaying(id) is false
                // inside the callback and the callback can start a new sound on the freed source.
                Action callback = data.callback;
                _Release(data);
                if (callback != null)
                {
                    callback();
                }
            }
            m_ended.Clear();
        }

        /// <summary>
        /// Reads the setting on every play, so switching a category off affects only later calls.
        /// </summary>
        private bool _IsOn(SndTypeMusic type)
        {
            CGameSetting setting = CGameSetting.GetInstance();
            if (type == SndTypeMusic.SndTypeMusic)
            {
                return setting.SndMusicOn.GetValue<bool>();
            }
            return setting.SndEffectOn.GetValue<bool>();
        }

        private void _ApplyVolume(AudioData data)
        {
            CGameSetting setting = CGameSetting.GetInstance();
            float volume = data.m_sndType == SndTypeMusic.SndTypeMusic
                ? setting.SndMusicVolume.GetValue<float>()
                : setting.SndEffectVolume.GetValue<float>();
            // Worked example: effect volume 0.6 becomes min(1, 1.2) = 1 for a louder sound, and
            // with a scale of 0.5 the source gets 0.5; without louder it would get 0.3.
            if (m_louder.Contains(data.id))
            {
                volume = Mathf.Min(1f, volume * 2f);
            }
            data.m_source.volume = volume * m_volumeScale;
        }

        private AudioSource _GetSource()
        {
            AudioSource source;
            if (m_freeSources.Count > 0)
            {
                source = m_freeSources[m_freeSources.Count - 1];
                m_freeSources.RemoveAt(m_freeSources.Count - 1);
            }
            else
            {
                source = gameObject.AddComponent<AudioSource>();
                // Keeps a new source from playing anything before a clip is assigned.
                source.playOnAwake = false;
            }
            return source;
        }

        // 停止并回收声音和它的 AudioSource，归还声音AB的引用
        private void _Release(AudioData data)
        {
            int id = data.id;
            // The id leaves m_sounds first, so IsPlaying is false from here on.
            m_sounds.Remove(id);
            m_louder.Remove(id);
            string res;
            if (m_resNames.TryGetValue(id, out res))
            {
                m_resNames.Remove(id);
                if (data.m_playing)
                {
                    Resource.Singleton.ReturnObj(res);
                }
            }
            if (data.m_source != null)
            {
                data.m_source.Stop();
                // The pooled source drops its clip, so it keeps no hold on an asset whose bundle
                // reference was returned.
                data.m_source.clip = null;
                m_freeSources.Add(data.m_source);
            }
            data.m_source = null;
            data.callback = null;
            data.m_playing = false;
            if (m_bgmId == id)
            {
                m_bgmId = 0;
                m_bgmName = string.Empty;
            }
            // data goes back to the cache; callers must not touch it after this call.
            CClassCacheManager.Delete(data);
        }

        void OnDestroy()
        {
            // Only the registered instance clears the field; GetInstance then creates a new
            // object.
            if (m_instance == this)
            {
                m_instance = null;
            }
        }
    }
}
