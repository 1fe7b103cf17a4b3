// Stand-in for UnityEngine.Application, Time and Debug (Unity 5 engine). Paths point under the folder
// given to Player.Init; the platform is Android (the build defines UNITY_ANDROID); Debug writes to the
// console and raises Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static string s_DataPath = "";
        internal static string s_PersistentDataPath = "";
        internal static string s_StreamingAssetsPath = "";
        internal static string s_TemporaryCachePath = "";
        internal static bool s_QuitRequested;
        internal static bool s_IsPlaying;

        public static string dataPath { get { return s_DataPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string streamingAssetsPath { get { return s_StreamingAssetsPath; } }
        public static string temporaryCachePath { get { return s_TemporaryCachePath; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return s_IsPlaying; } }
        /// <summary>
        /// These four are settable here, though Unity's version, productName and companyName are
        /// read-only at runtime.
        /// </summary>
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string bundleIdentifier { get; set; } = "";
        /// <summary>
        /// This is a fixed string, whereas Unity reports the engine it is running on.
        /// </summary>
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        // Quit ends Player.Run at the end of the current frame; OnApplicationQuit is sent then.
        public static void Quit() { s_QuitRequested = true; }

        /// <summary>
        /// This only logs the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        // The device has no camera; its microphone (Microphone.devices) is allowed, as on Android.
        public static bool HasUserAuthorization(UserAuthorization mode) { return mode == UserAuthorization.Microphone; }
        /// <summary>
        /// This completes at once without a prompt, whereas Unity asks the user on platforms that
        /// need permission.
        /// </summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation { m_IsDone = true }; }

        /// <summary>
        /// This always returns false, so delegateMethod is never called; Unity returns false only
        /// where the platform offers no advertising ID.
        /// </summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod) { return false; }

        /// <summary>
        /// Each call adds another handler, whereas Unity's RegisterLogCallback replaces the handler
        /// that an earlier call registered.
        /// </summary>
        [Obsolete("Application.RegisterLogCallback is deprecated. Use Application.logMessageReceived instead.")]
        public static void RegisterLogCallback(LogCallback handler) { logMessageReceived += handler; }

        // As in Unity, logMessageReceived runs on the main thread: logs from other threads wait for the next frame.
        internal static int s_MainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        static readonly System.Collections.Concurrent.ConcurrentQueue<Tuple<string, string, LogType>> s_PendingLogs = new System.Collections.Concurrent.ConcurrentQueue<Tuple<string, string, LogType>>();

        internal static void DeliverPendingLogs()
        {
            Tuple<string, string, LogType> log;
            while (s_PendingLogs.TryDequeue(out log)) RaiseLog(log.Item1, log.Item2, log.Item3);
        }

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            LogCallback t = logMessageReceivedThreaded;
            if (t != null) t(condition, stackTrace, type);
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != s_MainThreadId) s_PendingLogs.Enqueue(Tuple.Create(condition, stackTrace, type));
            else RaiseLog(condition, stackTrace, type);
        }

        static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback h = logMessageReceived;
            if (h != null)
            {
                try { h(condition, stackTrace, type); }
                catch (Exception e) { Console.Error.WriteLine("Exception in a log handler: " + e); }
            }
        }
    }

    public static class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static float s_UnscaledTime;
        internal static float s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixed;
        /// <summary>
        /// The clock starts when Time's static fields initialize, at or before Time is first used.
        /// So realtimeSinceStartup counts from then, not from process start as in Unity.
        /// </summary>
        internal static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        /// <summary>
        /// Unity smooths this value over recent frames; here it is the raw frame delta.
        /// </summary>
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        /// <summary>
        /// Unity resets timeSinceLevelLoad on each scene load and advances fixedTime in
        /// fixedDeltaTime steps; here both simply equal time.
        /// </summary>
        public static float timeSinceLevelLoad { get { return s_Time; } }
        public static float fixedTime { get { return s_Time; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static int renderedFrameCount { get { return s_FrameCount; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int captureFramerate { get; set; }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
        void Log(object message);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        /// <summary>
        /// This filters by Debug.logger's settings, not this instance's, unlike Unity's Logger,
        /// which checks its own logEnabled and filterLogType.
        /// </summary>
        public void Log(LogType logType, object message) { Debug.Write(logType, message, null); }
        public void Log(object message) { Debug.Write(LogType.Log, message, null); }
        internal bool IsLogTypeAllowed(LogType logType)
        {
            if (!logEnabled) return false;
            if (logType == LogType.Exception) return true;
            return filterLogType == LogType.Exception ? false : logType <= filterLogType;
        }
    }

    public static class Debug
    {
        static readonly Logger s_Logger = new Logger();

        public static ILogger logger { get { return s_Logger; } }
        /// <summary>
        /// This is always true; Unity gives true only in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), context); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            if (!s_Logger.IsLogTypeAllowed(LogType.Exception)) return;
            string condition = exception.GetType().Name + ": " + exception.Message;
            Console.Error.WriteLine(condition + Environment.NewLine + exception.StackTrace);
            Application.CallLogCallback(condition, exception.StackTrace ?? "", LogType.Exception);
        }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void Break() { }

        internal static void Write(LogType type, object message, Object context)
        {
            if (!s_Logger.IsLogTypeAllowed(type)) return;
            string text = message == null ? "Null" : message.ToString();
            // Log messages get an empty stack trace, though Unity by default passes a script stack
            // trace for them as well.
            string stack = type == LogType.Log ? "" : new StackTrace(2, true).ToString();
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : "Error: ") + text);
            Application.CallLogCallback(text, stack, type);
        }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }
}
