// Stand-in for UnityEngine.WWW and WWWForm (Unity 5 engine): file:// URLs are read at once, http(s):// URLs
// with HttpClient in the background; isDone, error, bytes, text, progress. A failed request sets error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        byte[] m_Bytes;
        string m_Error;
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();
        Texture2D m_Texture;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, form != null ? form.headers : null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile(url);
            else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                Task.Run(() => Fetch(url, postData, headers));
            else Fail("<url> malformed");
        }

        void Fail(string error) { m_Error = error; m_Bytes = new byte[0]; m_Done = true; }

        void ReadFile(string url)
        {
            string path = Uri.UnescapeDataString(url.Substring("file://".Length));
            try
            {
                m_Bytes = File.ReadAllBytes(path);
                m_Done = true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Fail("Couldn't open file " + path); }
        }

        void Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using (var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url))
                {
                    if (postData != null)
                    {
                        req.Content = new ByteArrayContent(postData);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                        foreach (var h in headers)
                        {
                            if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                req.Content.Headers.Remove(h.Key);
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    using (HttpResponseMessage resp = s_Http.SendAsync(req).GetAwaiter().GetResult())
                    {
                        byte[] body = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        var rh = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        rh["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        foreach (var h in resp.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        foreach (var h in resp.Content.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        m_ResponseHeaders = rh;
                        m_Bytes = body;
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        m_Done = true;
                    }
                }
            }
            catch (Exception e)
            {
                Fail(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public bool isDone { get { return m_Done; } }
        public string url { get { return m_Url; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public string text { get { return m_Done ? TextAsset.DecodeText(m_Bytes) : ""; } }
        public int bytesDownloaded { get { return m_Done && m_Bytes != null ? m_Bytes.Length : 0; } }
        /// <summary>
        /// progress is only ever 0 or 1 in this stub, jumping to 1 when the request finishes,
        /// whereas Unity reports intermediate values while a download runs; uploadProgress below
        /// behaves the same way.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
        public float uploadProgress { get { return m_Done ? 1f : 0f; } }
        public Dictionary<string, string> responseHeaders { get { return m_Done ? m_ResponseHeaders : new Dictionary<string, string>(); } }
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        // The downloaded bytes kept as an (undecoded) texture; see Texture2D.LoadImage.
        public Texture2D texture
        {
            get
            {
                // This stub builds the texture once and returns the same Texture2D on every
                // access, whereas Unity allocates a new Texture2D each time texture is read.
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    if (m_Done && m_Bytes != null) m_Texture.LoadImage(m_Bytes);
                }
                return m_Texture;
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub, whereas Unity's Dispose aborts a download still in
        /// progress.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        /// <summary>
        /// This stub ignores the Encoding argument because WebUtility always encodes as UTF-8,
        /// whereas Unity escapes with the encoding it is given.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : System.Net.WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return s == null ? null : System.Net.WebUtility.UrlDecode(s); }
        public static string UnEscapeURL(string s, Encoding e) { return UnEscapeURL(s); }
    }

    // Fields sent as application/x-www-form-urlencoded.
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        /// <summary>
        /// This stub sends binary data as a Base64 text field in the URL-encoded body, whereas
        /// Unity switches the form to multipart/form-data and sends the raw bytes.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents)); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }
}
