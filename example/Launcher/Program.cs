// The example that does the engine's part (Unity is not here):
//   dotnet run --project example/Launcher -- [contentFolder=content] [seconds=20] [persistentFolder]
// It points the engine stand-in at the content folder (persistent data defaults to <content>/../persistent),
// creates the first scene's object with its GameLauncher component, as the engine would, and runs frames
// until the program quits or the time is up. The output is the engine's log.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string content = args.Length > 0 ? args[0] : "content";
            float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 20f;
            string persistent = args.Length > 2 ? args[2] : null;

            Player.Init(content, persistent);
            Debug.Log("[Launcher] content " + Application.streamingAssetsPath + ", persistent " + Application.persistentDataPath);

            GameObject first = new GameObject("GameLauncher");
            first.AddComponent<GameLauncher>();

            // Player.Run, with one look after each frame: once startGame has run (it adds GameManagerInCS and
            // then loads the game data in the same call), say so, since those steps log nothing themselves.
            bool started = false;
            Stopwatch clock = Stopwatch.StartNew();
            while (!Player.HasQuit && clock.Elapsed.TotalSeconds < seconds)
            {
                long frameStart = clock.ElapsedMilliseconds;
                Player.Frame();
                MovePlay.Frame();
                WorldLog.Frame();
                SerialLog.Frame();
                SettingsPlay.Frame();
                WindowPlay.Frame();
                if (!started && first.GetComponent<GameManagerInCS>() != null)
                {
                    started = true;
                    Debug.Log("[Launcher] startGame ran: GameManagerInCS added, game data loaded (t_map: "
                        + ConfigBean.getAllBean<Data.Beans.t_mapBean>().Count + " rows)");
                }
                int sleep = 33 - (int)(clock.ElapsedMilliseconds - frameStart);
                if (sleep > 0) Thread.Sleep(sleep);
            }
            Debug.Log(Player.HasQuit ? "[Launcher] the program quit" : "[Launcher] time is up after " + seconds + " s");
            return 0;
        }
    }
}
