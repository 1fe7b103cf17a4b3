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
}

// content/cdn over HTTP on a free 127.0.0.1 port, its JSON files' stand-in addresses (download server
// 127.0.0.1:8080, game server port 9000) turned to the test's ports; onRequest sees every path asked for.
sealed class TestCdn : System.IDisposable
{
    readonly System.Net.HttpListener listener = new System.Net.HttpListener();
    public readonly int Port;

    public TestCdn(string cdnFolder, int gamePort = 9000, Action<string> onRequest = null)
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        Port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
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

    public void Dispose()
    {
        listener.Close();
    }
}
