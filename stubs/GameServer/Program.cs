// Stand-in for the game's server and its download server, one program on 127.0.0.1:
//   dotnet run --project stubs/GameServer -- [contentFolder=content] [httpPort=8080] [gamePort=9000]
// The download half serves <contentFolder>/cdn over HTTP (CdnHttpServer); the program runs until Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public const int DefaultHttpPort = 8080;
        public const int DefaultGamePort = 9000;

        public static int Main(string[] args)
        {
            string content = args.Length > 0 ? args[0] : "content";
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : DefaultHttpPort;
            int gamePort = args.Length > 2 ? int.Parse(args[2]) : DefaultGamePort;
            if (!Directory.Exists(Path.Combine(content, "cdn")))
            {
                Console.Error.WriteLine("usage: GameServer [contentFolder] [httpPort] [gamePort]  (no cdn folder in " + Path.GetFullPath(content) + ")");
                return 1;
            }

            CdnHttpServer cdn = new CdnHttpServer(Path.Combine(content, "cdn"));
            cdn.Start(httpPort);

            GameTcpServer game = new GameTcpServer(content);
            game.Start(gamePort);
            MoveAnswers.StartPatrol(game);

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            game.Stop();
            cdn.Stop();
            return 0;
        }
    }
}
