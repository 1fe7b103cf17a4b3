// Stand-in for the game's download server (its CDN): serves the files under one folder (content/cdn) over
// HTTP on 127.0.0.1. GET or HEAD of a file under the folder answers 200 with its bytes; anything else 404
// (or 405 for other methods). The query string (the client's ?v= cache-buster) is ignored. One log line a
// request.
using System;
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
