// [world] Stand-in answers of the game server: The world after log-in: the role joins its map's screen (server.World) and gets the map's
// screen list; the first role on a map fills it from the tables:
// - map 1: monster 1001 (t_monster), NPC 2001 (t_npc), another player, a ground item (t_item 1001), gate 5001
//   (t_transfor_gate, at its t_position_floor) and fly-board 6001 (t_fly); AddLaterMs after that a second
//   monster 1002 comes into view (one more add list), and RemoveLaterMs after it the other player walks out
//   of view (a remove list);
// - map 2: monster 1003 and gate 5002.
using System.Threading;

namespace GameServer
{
    public static class WorldAnswers
    {
        public static int AddLaterMs = 4000;
        public static int RemoveLaterMs = 8000;

        public static void Register(GameTcpServer server)
        {
            ServerWorld world = server.World;
            Answer login = server.Answers[GameTcpServer.REQ_LOGIN];
            server.Answers[GameTcpServer.REQ_LOGIN] = (session, id, body) =>
            {
                login(session, id, body);
                if (session.Player != null)
                {
                    world.EnterMap(session);
                }
            };
            world.MapOpened += mapId => Populate(world, mapId);
        }

        static void Populate(ServerWorld world, int mapId)
        {
            if (mapId == 1)
            {
                world.Add(world.NewMonster(1001, 1, 36, 18));
                world.Add(world.NewNpc(2001, 1, 29, 14));
                ServerEntity walker = world.Add(new ServerEntity
                {
                    Kind = EntityKind.Player, MapId = 1, X = 34, Z = 13, Name = "路人甲", RoleId = "200001", Profession = 2,
                    Level = 3, Camp = 3, Speed = 400, MaxHp = 1600, Hp = 1600,
                });
                walker.Skills.Add("1001");
                world.Add(world.NewThing(EntityKind.Goods, 1001, 1, 26, 12));
                world.Add(world.NewGate(5001));
                world.Add(world.NewThing(EntityKind.FlyBoard, 6001, 1, 38, 12));
                Later(AddLaterMs, () => world.Add(world.NewMonster(1002, 1, 27, 19)));
                Later(RemoveLaterMs, () => world.Remove(walker.Id));
            }
            else if (mapId == 2)
            {
                world.Add(world.NewMonster(1003, 2, 14, 14));
                world.Add(world.NewGate(5002));
            }
        }

        // Timers are kept here until they fire (an unreferenced Timer may be collected before it fires).
        static readonly System.Collections.Generic.List<Timer> s_timers = new System.Collections.Generic.List<Timer>();

        static void Later(int ms, System.Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (s_timers) s_timers.Remove(timer);
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    GameTcpServer.Log("world: " + e.Message);
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            lock (s_timers) s_timers.Add(timer);
            timer.Change(ms, Timeout.Infinite);
        }
    }
}
