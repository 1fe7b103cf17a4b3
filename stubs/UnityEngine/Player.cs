// NOT part of Unity: the stand-in's own entry, which plays the engine's part for the example and the
// tests. Init points Application's paths at a content folder; Frame runs one frame; Run runs frames
// (about 30 a second, Time following the real clock) until Application.Quit or the time is up.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        static readonly Stopwatch s_FrameClock = new Stopwatch();
        static bool s_HasQuit;

        // dataPath and streamingAssetsPath = contentFolder; persistentDataPath = persistentFolder or
        // <contentFolder>/../persistent; temporaryCachePath = <persistent>/cache.
        public static void Init(string contentFolder, string persistentFolder = null)
        {
            string content = Path.GetFullPath(contentFolder);
            string persistent = Path.GetFullPath(persistentFolder ?? Path.Combine(content, "..", "persistent"));
            Application.s_DataPath = content;
            Application.s_StreamingAssetsPath = content;
            Application.s_PersistentDataPath = persistent;
            Application.s_TemporaryCachePath = Path.Combine(persistent, "cache");
            Directory.CreateDirectory(persistent);
            Directory.CreateDirectory(Application.s_TemporaryCachePath);
            Application.s_IsPlaying = true;
            Application.s_MainThreadId = Thread.CurrentThread.ManagedThreadId;
            PlayerPrefs.Reload();
        }

        // True once Application.Quit has been handled (OnApplicationQuit sent, objects destroyed).
        public static bool HasQuit { get { return s_HasQuit; } }

        // One frame, with Time advanced by the real time since the previous frame.
        public static void Frame()
        {
            float dt = s_FrameClock.IsRunning ? (float)s_FrameClock.Elapsed.TotalSeconds : 0f;
            s_FrameClock.Restart();
            Frame(dt);
        }

        // One frame, with Time advanced by deltaTime seconds (tests use it for exact timing).
        public static void Frame(float deltaTime)
        {
            if (s_HasQuit) return;
            Application.s_IsPlaying = true;
            Time.s_FrameCount++;
            Time.s_UnscaledDeltaTime = deltaTime;
            Time.s_UnscaledTime += deltaTime;
            Time.s_DeltaTime = Math.Min(deltaTime, Time.maximumDeltaTime) * Time.timeScale;
            Time.s_Time += Time.s_DeltaTime;
            Application.DeliverPendingLogs();
            EngineLoop.RunFrame();
            Input.EndFrame();
            if (Application.s_QuitRequested)
            {
                s_HasQuit = true;
                EngineLoop.Shutdown();
                PlayerPrefs.Save();
                Application.s_IsPlaying = false;
            }
        }

        // Runs frames for the given real seconds (<= 0: no limit) or until Application.Quit.
        public static void Run(float seconds)
        {
            Stopwatch total = Stopwatch.StartNew();
            s_FrameClock.Restart();
            while (!s_HasQuit && (seconds <= 0f || total.Elapsed.TotalSeconds < seconds))
            {
                long start = total.ElapsedMilliseconds;
                Frame();
                int sleep = 33 - (int)(total.ElapsedMilliseconds - start);
                if (sleep > 0) Thread.Sleep(sleep);
            }
        }

        // Sends a Unity message to every behaviour on an active object, e.g.
        // Broadcast("OnApplicationPause", true) or Broadcast("OnLevelWasLoaded", 1).
        public static void Broadcast(string message, params object[] args) { EngineLoop.Broadcast(message, args ?? new object[] { null }); }

        // Clears the scene, the clock, the quit flag, input and the loaded bundles (for tests).
        public static void Reset()
        {
            EngineLoop.Clear();
            Time.s_Time = 0f;
            Time.s_DeltaTime = 0f;
            Time.s_UnscaledTime = 0f;
            Time.s_UnscaledDeltaTime = 0f;
            Time.s_FrameCount = 0;
            Time.timeScale = 1f;
            Application.s_QuitRequested = false;
            s_HasQuit = false;
            s_FrameClock.Reset();
            Input.ResetInput();
            AssetBundle.ForgetAll();
        }
    }
}
