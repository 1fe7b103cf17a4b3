// [sound and settings] What is heard and what the settings window's labels say, in the log (the engine
// plays no sound and draws nothing here): each clip that the sound manager's AudioSources start or stop, with
// its loop flag and volume ("[sound]"); and, once in the play state, the settings window's two labels loaded as
// the engine loads a prefab: the LanguageContent's serialized entries (a Text and a t_language id each) are in
// place before its Awake, which fills the Texts from t_language ("[language]").
using System.Collections.Generic;
using Tower;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher
{
    static class SettingsPlay
    {
        static readonly Dictionary<AudioSource, string> s_heard = new Dictionary<AudioSource, string>();
        static bool s_labels;

        /// <summary>Called after each frame.</summary>
        public static void Frame()
        {
            CAudioManager audio = Object.FindObjectOfType<CAudioManager>();
            if (audio != null)
            {
                foreach (AudioSource source in audio.GetComponents<AudioSource>())
                {
                    string now = source.isPlaying && source.clip != null ? source.clip.name : null;
                    string was;
                    s_heard.TryGetValue(source, out was);
                    if (now == was)
                    {
                        continue;
                    }
                    if (was != null) Debug.Log("[sound] stopped " + was);
                    if (now != null) Debug.Log("[sound] playing " + now + (source.loop ? " (loop" : " (once") + ", volume " + source.volume.ToString("0.00") + ")");
                    s_heard[source] = now;
                }
            }
            if (!s_labels && Global.g_gameManagerInCS != null && Global.g_gameManagerInCS.IsInGameState())
            {
                s_labels = true;
                GameObject wnd = new GameObject("wnd_setting");
                wnd.SetActive(false);
                Text music = Label(wnd, "txt_music"), effect = Label(wnd, "txt_effect");
                wnd.AddComponent<LanguageContent>().mContents = new[]
                {
                    new SLanguageContent { mText = music, mBeanID = 130101 }, new SLanguageContent { mText = effect, mBeanID = 130102 }
                };
                wnd.SetActive(true);
                Debug.Log("[language] settings window: txt_music (t_language 130101) \"" + music.text + "\", txt_effect (130102) \"" + effect.text + "\"");
                Object.Destroy(wnd);
            }
        }

        static Text Label(GameObject wnd, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(wnd.transform);
            return go.AddComponent<Text>();
        }
    }
}
