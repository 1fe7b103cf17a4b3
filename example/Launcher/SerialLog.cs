// [cut-scenes] What a cut-scene does, in the log (the engine draws nothing here): the sequence
// CSerialManager loaded, each of its events once the sequence's time reaches it, and whenever it changes, what the
// events have done: the effects on the sequence's camera (SerialCamera) and whether it is shaken off its place,
// the models under its holder (Actors), the sounds playing, the time scale and the game's map camera; then the
// sequence handed back and the map camera on again. Lines start with "[serial]".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Launcher
{
    static class SerialLog
    {
        static USSequencer s_sequence;
        static string s_name, s_state;
        static bool s_cameraBack;
        static readonly HashSet<USEventBase> s_reached = new HashSet<USEventBase>();

        /// <summary>Called after each frame.</summary>
        public static void Frame()
        {
            USSequencer sequence = Object.FindObjectOfType<USSequencer>();
            if (!ReferenceEquals(sequence, s_sequence))
            {
                if (!ReferenceEquals(s_sequence, null)) Debug.Log("[serial] sequence " + s_name + " handed back");
                s_cameraBack = sequence == null;
                s_sequence = sequence;
                s_reached.Clear();
                s_state = null;
                if (sequence == null) return;
                s_name = sequence.transform.root.name;
                Debug.Log("[serial] sequence " + s_name + " loaded: " + sequence.Duration + " s, "
                    + sequence.GetComponentsInChildren<USEventBase>(true).Length + " events");
            }
            if (s_cameraBack && Camera.main != null)
            {
                s_cameraBack = false;
                Debug.Log("[serial] map camera on again; time scale " + Time.timeScale);
            }
            if (sequence == null) return;
            string at = "[serial] " + sequence.RunningTime.ToString("0.00") + " s: ";
            foreach (USEventBase e in sequence.GetComponentsInChildren<USEventBase>(true).OrderBy(e => e.FireTime))
            {
                if (sequence.RunningTime >= e.FireTime && s_reached.Add(e))
                    Debug.Log(at + e.GetType().Name + " (" + e.name + ", at " + e.FireTime + " s)");
            }
            string state = State(sequence);
            if (state != s_state)
            {
                s_state = state;
                Debug.Log(at + state);
            }
        }

        static string State(USSequencer sequence)
        {
            List<string> parts = new List<string>();
            Transform camera = sequence.transform.Find("SerialCamera");
            if (camera != null)
            {
                string effects = string.Join(", ", camera.GetComponents<MonoBehaviour>().Select(c => c.GetType().Name));
                parts.Add("camera effects [" + effects + "]" + (camera.localPosition != Vector3.zero ? " shaken" : ""));
            }
            Transform actors = sequence.transform.Find("Actors");
            if (actors != null)
            {
                List<string> models = new List<string>();
                for (int i = 0; i < actors.childCount; i++) models.Add(actors.GetChild(i).name);
                parts.Add("models [" + string.Join(", ", models) + "]");
            }
            IEnumerable<string> sounds = Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && s.clip != null).Select(s => s.clip.name);
            parts.Add("sounds [" + string.Join(", ", sounds) + "]");
            parts.Add("time scale " + Time.timeScale);
            parts.Add("map camera " + (Camera.main != null ? "on" : "off"));
            return string.Join("; ", parts);
        }
    }
}
