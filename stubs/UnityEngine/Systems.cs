// Stand-in for Unity 5's device and settings classes: Input (no input unless a test sets it through the
// Set* hooks, which Unity does not have), Screen, PlayerPrefs (kept in a file under persistentDataPath),
// QualitySettings, Caching, LayerMask, Microphone, RenderSettings, Gizmos, SleepTimeout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Menu = 319
    }

    public static class Input
    {
        static Vector3 s_MousePosition;
        static readonly bool[] s_Mouse = new bool[3];
        static readonly bool[] s_MousePrev = new bool[3];
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysPrev = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static bool touchSupported { get { return true; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKey { get { return s_Keys.Count > 0 || s_Mouse[0] || s_Mouse[1] || s_Mouse[2]; } }
        public static bool anyKeyDown { get { foreach (KeyCode k in s_Keys) if (!s_KeysPrev.Contains(k)) return true; for (int i = 0; i < 3; i++) if (GetMouseButtonDown(i)) return true; return false; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_Mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && !s_MousePrev[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && !s_Mouse[button] && s_MousePrev[button]; }
        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_KeysPrev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Keys.Contains(key) && s_KeysPrev.Contains(key); }
        /// <summary>
        /// Any axis name not set through SetAxis reads 0 here, and GetAxisRaw returns the same
        /// value; Unity throws an ArgumentException for an axis that is not defined in the input
        /// settings, and only its GetAxis applies smoothing.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return s_Axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }

        // ---- test hooks (not Unity API): what the "device" reports until changed ----
        public static void SetMousePosition(Vector3 position) { s_MousePosition = position; }
        public static void SetMouseButton(int button, bool pressed) { s_Mouse[button] = pressed; }
        public static void SetKey(KeyCode key, bool pressed) { if (pressed) s_Keys.Add(key); else s_Keys.Remove(key); }
        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }
        public static void SetTouches(params Touch[] touches) { s_Touches = touches != null ? (Touch[])touches.Clone() : new Touch[0]; }

        // End of a frame: "down" and "up" are relative to the previous frame.
        internal static void EndFrame()
        {
            Array.Copy(s_Mouse, s_MousePrev, 3);
            s_KeysPrev.Clear();
            foreach (KeyCode k in s_Keys) s_KeysPrev.Add(k);
        }

        internal static void ResetInput()
        {
            s_MousePosition = Vector3.zero;
            Array.Clear(s_Mouse, 0, 3);
            Array.Clear(s_MousePrev, 0, 3);
            s_Keys.Clear();
            s_KeysPrev.Clear();
            s_Axes.Clear();
            s_Touches = new Touch[0];
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // A 1280 x 720 landscape screen until SetResolution changes it.
    public static class Screen
    {
        static int s_Width = 1280;
        static int s_Height = 720;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        /// <summary>
        /// This is a fixed value here; Unity reports the device's DPI, or 0 when it cannot be read.
        /// </summary>
        public static float dpi { get { return 320f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 0); }
        /// <summary>
        /// preferredRefreshRate is ignored and the new size shows at once; Unity applies a
        /// resolution change only when the current frame has finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 1;
        public static int masterTextureLimit { get; set; }
        public static float shadowDistance { get; set; } = 40f;
        public static int GetQualityLevel() { return s_Level; }
        /// <summary>
        /// Only the index is stored, and applyExpensiveChanges is ignored below; in Unity,
        /// switching the level also loads that level's settings, such as vSyncCount, antiAliasing
        /// and shadowDistance, which keep their values here.
        /// </summary>
        public static void SetQualityLevel(int index) { s_Level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = index; }
        static int s_Level = 3;
    }

    // The download cache is a folder under temporaryCachePath.
    public static class Caching
    {
        public static bool enabled { get; set; } = true;
        public static bool ready { get { return true; } }
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool CleanCache()
        {
            string dir = Path.Combine(Application.temporaryCachePath, "UnityCache");
            try { if (Directory.Exists(dir)) Directory.Delete(dir, true); return true; }
            catch (IOException) { return false; }
        }
    }

    // Unity's built-in layers plus the project's own names, which get free user layers (8..31) when first asked.
    public struct LayerMask
    {
        static readonly List<string> s_Names = new List<string>(new string[32]);
        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
        }

        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_Names)
            {
                int i = s_Names.IndexOf(layerName);
                if (i >= 0) return i;
                // Unity returns -1 for a name that is not set in the project's layer settings;
                // here the first free user layer is taken and kept for the rest of the run.
                for (i = 8; i < 32; i++) if (s_Names[i] == null) { s_Names[i] = layerName; return i; }
                return -1;
            }
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? (s_Names[layer] ?? "") : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }

    // One microphone, silent: nothing is recorded through the engine (the voice SDK stand-in records silence).
    public static class Microphone
    {
        public static string[] devices { get { return new[] { "Built-in Microphone" }; } }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// This draws nothing here; Unity draws the line in the editor's Scene view when it is
        /// called from OnDrawGizmos.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    // Values by key, written to <persistentDataPath>/PlayerPrefs.txt on Save and when the application quits.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload()
        {
            lock (s_Values)
            {
                s_Values.Clear();
                s_File = FilePath;
                if (!File.Exists(s_File)) return;
                foreach (string line in File.ReadAllLines(s_File, Encoding.UTF8))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), val = Uri.UnescapeDataString(p[2]);
                    if (p[0] == "i") { int i; if (int.TryParse(val, out i)) s_Values[key] = i; }
                    else if (p[0] == "f") { float f; if (float.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) s_Values[key] = f; }
                    else s_Values[key] = val;
                }
            }
        }

        static void Ensure() { if (s_File != FilePath) Reload(); }

        static T Get<T>(string key, T defaultValue)
        {
            lock (s_Values)
            {
                Ensure();
                object v;
                return s_Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
            }
        }
        static void Set(string key, object value) { lock (s_Values) { Ensure(); s_Values[key] = value; } }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { lock (s_Values) { Ensure(); return s_Values.ContainsKey(key); } }
        public static void DeleteKey(string key) { lock (s_Values) { Ensure(); s_Values.Remove(key); } }
        public static void DeleteAll() { lock (s_Values) { Ensure(); s_Values.Clear(); } }

        public static void Save()
        {
            lock (s_Values)
            {
                Ensure();
                if (string.IsNullOrEmpty(Application.persistentDataPath)) return;
                var sb = new StringBuilder();
                foreach (var p in s_Values)
                {
                    string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                    string val = p.Value is float ? ((float)p.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString();
                    sb.Append(type).Append('\t').Append(Uri.EscapeDataString(p.Key)).Append('\t').Append(Uri.EscapeDataString(val)).Append('\n');
                }
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(s_File, sb.ToString(), Encoding.UTF8);
            }
        }
    }
}
