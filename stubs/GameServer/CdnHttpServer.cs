// Stand-in for the game's download server (its CDN): serves the files under one folder (content/cdn) over
// HTTP on 127.0.0.1. GET or HEAD of a file under the folder answers 200 with its bytes; anything else 404
// (or 405 for other methods). The query string (the client's ?v= cache-buster) is ignored. One log line a
// request. It also stands in for the feedback web service: a POST to /feedback (a form,
// application/x-www-form-urlencoded) answers 200 and logs the form's fields, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class CdnHttpServer
    {
        readonly string m_root;
        HttpListener m_listener;
        Thread m_thread;

        public int Port { get; private set; }

        /// <summary>Raised with the fields of each feedback form posted (on the server's thread).</summary>
        public event Action<Dictionary<string, string>> FeedbackPosted;

        public CdnHttpServer(string root)
        {
            m_root = Path.GetFullPath(root);
        }

        /// <summary>Listens on 127.0.0.1:port (0 takes a free port) and returns the port.</summary>
        public int Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "cdn-http" };
            m_thread.Start();
            Log("download server serving " + m_root + " on http://127.0.0.1:" + port + "/");
            return port;
        }

        public void Stop()
        {
            if (m_listener != null && m_listener.IsListening)
            {
                m_listener.Stop();
                m_listener.Close();
            }
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception e)
                {
                    Log("error answering " + ctx.Request.RawUrl + ": " + e.Message);
                }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse resp = ctx.Response;
            string rel = Uri.UnescapeDataString(req.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(m_root, rel));
            bool inside = path.StartsWith(m_root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
            byte[] body = null;
            if (req.HttpMethod == "POST" && rel == "feedback")
            {
                string form = new StreamReader(req.InputStream, System.Text.Encoding.UTF8).ReadToEnd();
                Log("POST " + req.RawUrl + " -> 200, feedback form:");
                var fields = new Dictionary<string, string>();
                foreach (string field in form.Split('&'))
                {
                    int eq = field.IndexOf('=');
                    if (eq <= 0) continue;
                    string key = WebUtility.UrlDecode(field.Substring(0, eq)), value = WebUtility.UrlDecode(field.Substring(eq + 1));
                    fields[key] = value;
                    Log("  " + key + " = " + value);
                }
                if (FeedbackPosted != null) FeedbackPosted(fields);
                resp.StatusCode = 200;
                resp.Close(System.Text.Encoding.UTF8.GetBytes("ok"), false);
                return;
            }
            if (req.HttpMethod != "GET" && req.HttpMethod != "HEAD")
            {
                resp.StatusCode = 405;
            }
            else if (inside && File.Exists(path))
            {
                body = File.ReadAllBytes(path);
                resp.StatusCode = 200;
                resp.ContentType = "application/octet-stream";
            }
            else
            {
                resp.StatusCode = 404;
            }
            Log(req.HttpMethod + " " + req.RawUrl + " -> " + resp.StatusCode + (body != null ? " (" + body.Length + " bytes)" : ""));
            if (body != null)
            {
                resp.ContentLength64 = body.Length;
                if (req.HttpMethod == "GET")
                {
                    resp.OutputStream.Write(body, 0, body.Length);
                }
            }
            resp.Close();
        }

        static void Log(string text)
        {
            Console.WriteLine("[GameServer] " + text);
        }
    }
}
