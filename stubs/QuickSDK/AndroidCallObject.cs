// Stands in for QuickSDK's AndroidCallObject (namespace quicksdk), the helper that calls the
// game's Java side on Android, together with that Java side: the channel SDK (sign-in, billing,
// exit dialog, notifications) and the device queries. The channel SDK answers by a message to the
// GameObject named in "gameInitSuccess", on the next frame. Sign-in answers with the account it
// was given (SignInAs) or else with this device's guest account; billing answers unpaid unless a
// test has called SetPaymentsSucceedForTests(true); the device's dialogs are closed with their
// cancel button unless the player is set to confirm them (ConfirmDialogs). What the game sends
// (order, role report, notifications, dialogs) is written to the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using UnityEngine;

namespace quicksdk
{
    public class AndroidCallObject
    {
        static AndroidCallObject s_singleton;
        static string s_uid;
        static string s_userName;
        static string s_token;
        static bool s_paymentsSucceed;
        static bool s_confirmDialogs;

        string m_callbackObject;
        int m_lastOrder;
        string m_extraData;
        readonly Dictionary<string, string> m_notifications = new Dictionary<string, string>();
        readonly Queue<KeyValuePair<string, string>> m_pending = new Queue<KeyValuePair<string, string>>();
        AndroidCallRunner m_runner;

        public static AndroidCallObject Singleton
        {
            get
            {
                if (s_singleton == null)
                    s_singleton = new AndroidCallObject();
                return s_singleton;
            }
        }

        /// <summary>The channel account the next sign-in answers with (the player typing it on the device).</summary>
        public static void SignInAs(string uid, string userName, string token)
        {
            s_uid = uid;
            s_userName = userName;
            s_token = token;
        }

        /// <summary>Test hook: billing answers paid only after a test has set this.</summary>
        public static void SetPaymentsSucceedForTests(bool succeed)
        {
            s_paymentsSucceed = succeed;
        }

        /// <summary>Which button the player presses in the device's dialogs: OK (true) or cancel.</summary>
        public static void ConfirmDialogs(bool ok)
        {
            s_confirmDialogs = ok;
        }

        public void AndroidCallMethod(string method, params object[] args)
        {
            Call(method, args);
        }

        public T AndroidCallMethod<T>(string method, params object[] args)
        {
            object result = Call(method, args);
            if (result == null)
                return default(T);
            return (T)Convert.ChangeType(result, typeof(T));
        }

        object Call(string method, object[] args)
        {
            switch (method)
            {
                case "gameInitSuccess":
                    m_callbackObject = Arg(args, 0);
                    return null;
                case "login":
                    Login();
                    return null;
                case "logout":
                    Answer("OnLogoutSuccess", null);
                    return null;
                case "pay":
                    Pay(Arg(args, 0));
                    return null;
                case "exit":
                    Debug.Log("AndroidCallObject: exit");
                    Answer("OnExitSuccess", null);
                    return null;
                case "OnShowTips":
                    // The player closes the device's dialog with its OK or its cancel button.
                    Debug.Log("AndroidCallObject: dialog " + Arg(args, 0) + " " + Arg(args, 1) + " -> " + Arg(args, s_confirmDialogs ? 2 : 3));
                    Answer(Arg(args, s_confirmDialogs ? 4 : 5), null);
                    return null;
                case "hasExitConfirm":
                case "isSupportUserCenter":
                    return false;
                case "userCenter":
                case "accountSwitch":
                case "InstallApp":
                    Debug.Log("AndroidCallObject: " + method + " " + Arg(args, 0));
                    return null;
                case "setExtraData":
                    m_extraData = Arg(args, 0);
                    Debug.Log("AndroidCallObject: role report " + m_extraData);
                    return null;
                case "initNotification":
                    m_notifications["init"] = Arg(args, 0);
                    return null;
                case "setNotification":
                    m_notifications[Arg(args, 3)] = Arg(args, 1);
                    Debug.Log("AndroidCallObject: notification " + Arg(args, 3) + " " + Arg(args, 1) + " on " + Arg(args, 2));
                    return null;
                case "cancelNotifies":
                    m_notifications.Clear();
                    return null;
                case "isLowMemory":
                    return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes < 512L * 1024 * 1024;
                case "GetChannelId":
                case "GetAppId":
                    return "0";
                case "getUniqueDeviceId":
                    return DeviceId();
                case "GetPathFreeSpace":
                    return FreeSpace(Arg(args, 0));
                case "GetURLFileSize":
                    return UrlFileSize(Arg(args, 0));
                default:
                    Debug.LogWarning("AndroidCallObject: no Java method " + method);
                    return null;
            }
        }

        void Login()
        {
            string uid = s_uid ?? "guest-" + DeviceId();
            Debug.Log("AndroidCallObject: sign-in as " + uid);
            string data = "{\"uuid\":" + JsonSerializer.Serialize(uid) + ",\"userName\":" + JsonSerializer.Serialize(s_userName ?? uid) + "}";
            Answer("OnLoginSuccess", "{\"data\":" + data + ",\"token\":" + JsonSerializer.Serialize(s_token ?? Guid.NewGuid().ToString("N")) + "}");
        }

        void Pay(string orderJson)
        {
            Debug.Log("AndroidCallObject: pay " + orderJson + (s_paymentsSucceed ? " -> paid" : " -> unpaid"));
            string extra = string.Empty;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(orderJson ?? "{}"))
                {
                    JsonElement v;
                    if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("callBackInfo", out v))
                        extra = v.ToString();
                }
            }
            catch (JsonException)
            {
                Answer("OnPayFailed", "{\"errorMsg\":\"bad order\"}");
                return;
            }
            string orderId = (++m_lastOrder).ToString();
            if (s_paymentsSucceed)
                Answer("OnPaySuccess", "{\"orderId\":\"" + orderId + "\",\"cpOrderId\":\"\",\"extraParam\":" + JsonSerializer.Serialize(extra) + "}");
            else
                Answer("OnPayFailed", "{\"orderId\":\"" + orderId + "\",\"cpOrderId\":\"\",\"extraParam\":" + JsonSerializer.Serialize(extra) + ",\"errorMsg\":\"unpaid\"}");
        }

        static string DeviceId()
        {
            return Environment.MachineName.ToLowerInvariant();
        }

        static long FreeSpace(string path)
        {
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path));
                return new DriveInfo(root).AvailableFreeSpace;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Size in bytes of a file:// or local file, or Content-Length of an http(s) URL; 0 when unknown.</summary>
        static int UrlFileSize(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                    return 0;
                Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
                if (!uri.IsAbsoluteUri || uri.IsFile)
                {
                    string file = uri.IsAbsoluteUri ? uri.LocalPath : url;
                    return File.Exists(file) ? (int)new FileInfo(file).Length : 0;
                }
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    using (HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Head, uri)))
                    {
                        long? length = response.Content.Headers.ContentLength;
                        return response.IsSuccessStatusCode && length.HasValue ? (int)length.Value : 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static string Arg(object[] args, int index)
        {
            return args != null && index < args.Length && args[index] != null ? args[index].ToString() : null;
        }

        void Answer(string method, string message)
        {
            if (string.IsNullOrEmpty(method))
                return;
            m_pending.Enqueue(new KeyValuePair<string, string>(method, message));
            if (m_runner == null)
            {
                GameObject go = new GameObject("[AndroidJava]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                m_runner = go.AddComponent<AndroidCallRunner>();
                m_runner.device = this;
            }
        }

        /// <summary>Sends the answers queued before this frame to the callback object.</summary>
        internal void Drain()
        {
            int n = m_pending.Count;
            for (int i = 0; i < n; i++)
            {
                KeyValuePair<string, string> msg = m_pending.Dequeue();
                GameObject target = string.IsNullOrEmpty(m_callbackObject) ? null : GameObject.Find(m_callbackObject);
                if (target == null)
                    continue;
                if (msg.Value == null)
                    target.SendMessage(msg.Key, SendMessageOptions.DontRequireReceiver);
                else
                    target.SendMessage(msg.Key, msg.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>Delivers the Java side's answers once a frame (Unity's UnitySendMessage arrives on the main thread).</summary>
    public class AndroidCallRunner : MonoBehaviour
    {
        internal AndroidCallObject device;

        void Update()
        {
            if (device != null)
                device.Drain();
        }
    }
}
