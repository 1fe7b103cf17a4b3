using System;
using System.IO;
using System.Runtime.CompilerServices;

// The repository's content folder, found above the test binaries or above this source file.
static class TestContent
{
    public static string Find([CallerFilePath] string sourceFile = "")
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(sourceFile) })
        {
            for (string dir = start; !string.IsNullOrEmpty(dir); dir = Path.GetDirectoryName(dir))
            {
                if (Directory.Exists(Path.Combine(dir, "content", "bundles")))
                {
                    return Path.Combine(dir, "content");
                }
            }
        }
        throw new DirectoryNotFoundException("content/bundles not found");
    }

    // A map grid bundle in the persistent folder (found before the shipped one): cells row by row, a wall
    // (barricade type 2) where isWall(column, row) says so; CMapTileManager asks for the bundle's main
    // asset, the one named like the bundle.
    public static void WriteGrid(string persistent, string bundle, int cols, int rows, float xSize, float ySize, Func<int, int, bool> isWall)
    {
        Message.MapGrid grid = new Message.MapGrid { xNum = cols, yNum = rows, xGridSize = xSize, yGridSize = ySize };
        for (int r = 0; r < rows; r++)
        {
            for (int c = 0; c < cols; c++)
            {
                grid.barricadesType.Add(isWall(c, r) ? 2 : 1);
                grid.isLucency.Add(false);
                grid.isSafety.Add(false);
                grid.isBubblePoint.Add(false);
            }
        }
        string dir = Path.Combine(persistent, "bundles", bundle);
        Directory.CreateDirectory(dir);
        using (FileStream fs = File.Create(Path.Combine(dir, bundle + ".bytes")))
        {
            ProtoBuf.Serializer.Serialize(fs, grid);
        }
    }

    // Starts the program as the engine does: a fresh scene, then GameLauncher as the first scene creates it.
    // main.lua builds the UI root through WindowManager.Singleton, a process-wide singleton whose root an earlier
    // run's Player.Reset took: each program run starts without one, as the program does.
    public static void StartLauncher(string content, string persistent)
    {
        UnityEngine.Player.Reset();
        UnityEngine.Player.Init(content, persistent);
        typeof(WindowManager).GetField("mSingleton", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        // Likewise LuaBrigde (it holds an earlier run's Lua table), SceneEffects (the map it loaded effects for),
        // ChatService (its channel cool-downs, which a second start adds again and throws on) and the login-history
        // server EntityToLuaTools picked per account (an earlier run's download server).
        foreach (Type single in new[] { typeof(Tower.LuaBrigde), typeof(SceneEffects), typeof(Tower.ChatService) })
        {
            System.Reflection.FieldInfo field = single.GetField("m_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                ?? single.GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(null, null);
        }
        ((System.Collections.IDictionary)typeof(EntityToLuaTools).GetField("loginMsg", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
        new UnityEngine.GameObject("GameLauncher").AddComponent<GameLauncher>();
    }
}

// content/cdn over HTTP on a free 127.0.0.1 port, its JSON files' stand-in addresses (download server
// 127.0.0.1:8080, game server port 9000) turned to the test's ports; onRequest sees every path asked for.
sealed class TestCdn : System.IDisposable
{
    readonly System.Net.HttpListener listener = new System.Net.HttpListener();
    public readonly int Port;

    public TestCdn(string cdnFolder, int gamePort = 9000, Action<string> onRequest = null)
    {
        Port = FreePort();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        new System.Threading.Thread(() =>
        {
            while (true)
            {
                try
                {
                    System.Net.HttpListenerContext ctx = listener.GetContext();
                    string rel = ctx.Request.Url.AbsolutePath.TrimStart('/');
                    if (onRequest != null) onRequest("/" + rel);
                    string path = Path.Combine(cdnFolder, rel);
                    if (File.Exists(path))
                    {
                        byte[] body = File.ReadAllBytes(path);
                        if (path.EndsWith(".json"))
                            body = System.Text.Encoding.UTF8.GetBytes(System.Text.Encoding.UTF8.GetString(body)
                                .Replace("127.0.0.1:8080", "127.0.0.1:" + Port).Replace("\"port\": 9000", "\"port\": " + gamePort));
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                }
                catch (Exception) { return; }   // closed by the test, possibly while answering
            }
        }) { IsBackground = true }.Start();
    }

    // A 127.0.0.1 port nothing listens on now.
    public static int FreePort()
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Points the client at this server: a persistent localconfig.json (LocalConfig reads it over the shipped
    // one), the shipped one with its download server address turned to this port.
    public void WriteLocalConfig(string content, string persistent)
    {
        Directory.CreateDirectory(persistent);
        string shipped = File.ReadAllText(Path.Combine(content, "localconfig.json"));
        File.WriteAllText(Path.Combine(persistent, "localconfig.json"), shipped.Replace("127.0.0.1:8080", "127.0.0.1:" + Port));
    }

    public void Dispose()
    {
        listener.Close();
    }
}
