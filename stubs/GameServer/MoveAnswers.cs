// [move] Stand-in answers for moving, transfer gates and flying (request ids as CMapService sends them):
// - ReqStartMove (101201) / ReqStopMove (101202): the role's way points and stop, kept in the world and passed on
//   to the other sessions on the map as ResStartMove (1011101) / ResStopMove (1011102) of that entity;
// - ReqUseTransfroGate (101204): a gate on the role's map, with the role near it (GateRange; the client asks
//   within t_global 10035, 2 units), takes the role to the gate's next map (t_next) at that
//   map's t_start_point: ResAddTransfor (1911116) starts the transfer, ResPlayerLeaveMap / ResPlayerEnterMap and
//   the new screen list move it, ResTransforResult (1011107) ends it; refused otherwise (result false);
// - ReqFly (1011207): a flight from a fly-board (t_fly row of the board) goes to the others on the map as ResFly
//   (1911114) of the role with the flown path;
// - ReqDart (1032107): a dash (a t_teleport skill) puts the role at its end and goes to the others on the map as
//   the dash message (1921101) of the role;
// - a monster patrol (StartPatrol, from the server program): every PatrolInterval the first live monster on each map with players walks to a point
//   3 units off and back on the next round, at its speed (t_monster t_speed, hundredths of a unit a second),
//   shown as ResStartMove and, once there, ResStopMove.
// The map's moving messages are raw binary frames (type 1) read through BinaryStreamReader, little-endian:
//   ResStartMove int32 entity id, int32 count, count x (float x, y, z); ResStopMove int32 entity id, float x, y, z
//   (stop), float x, y, z (direction); ResFly int32 entity id, int32 t_fly id, int32 count, count x (x, y, z);
//   ResAddTransfor int32 entity id, int32 show effect (1); the dash int32 entity id, string
//   "skill_x,y,z (start)_x,y,z (end)_time left" (CDashCmd).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Data.Beans;
using static GameServer.GameTcpServer;

namespace GameServer
{
    public static class MoveAnswers
    {
        public const int REQ_START_MOVE = (int)Message.ReqStartMove.MsgID.eMsgID;
        public const int REQ_STOP_MOVE = (int)Message.ReqStopMove.MsgID.eMsgID;
        public const int REQ_DOOR_TO = (int)Message.ReqUseTransfroGate.MsgID.eMsgID;
        public const int REQ_FLY = (int)Message.ReqFly.MsgID.eMsgID;
        public const int REQ_DART = (int)Message.ReqDart.MsgID.eMsgID;
        public const int RES_START_MOVE = (int)Message.ResStartMove.MsgID.eMsgID;
        public const int RES_STOP_MOVE = (int)Message.ResStopMove.MsgID.eMsgID;
        public const int RES_TRANSFOR_RESULT = (int)Message.ResTransforResult.MsgID.eMsgID;
        public const int RES_FLY = 1911114;            // Tower.EEventID.ResFly
        public const int RES_ADD_TRANSFOR = 1911116;   // Tower.EEventID.ResAddTransfor
        public const int RES_DASH = 1921101;           // Tower.EEventID.RES_DASH

        public static int PatrolInterval = 6000;
        /// <summary>How near the gate the role must be: the client asks at t_global 10035 (2 units), a little slack for the last step.</summary>
        public static float GateRange = 3f;

        static readonly Dictionary<GameTcpServer, Timer> s_patrols = new Dictionary<GameTcpServer, Timer>();

        public static void Register(GameTcpServer server)
        {
            server.Answers[REQ_START_MOVE] = StartMove;
            server.Answers[REQ_STOP_MOVE] = StopMove;
            server.Answers[REQ_DOOR_TO] = DoorTo;
            server.Answers[REQ_FLY] = Fly;
            server.Answers[REQ_DART] = Dash;
        }

        /// <summary>Starts the monster patrol (the server program does; servers inside tests go without it).</summary>
        public static void StartPatrol(GameTcpServer server)
        {
            Dictionary<int, bool> outward = new Dictionary<int, bool>();
            lock (s_patrols)
            {
                s_patrols[server] = new Timer(_ => Patrol(server, outward), null, PatrolInterval, PatrolInterval);
            }
        }

        static void StartMove(GameSession session, int msgId, byte[] body)
        {
            ServerEntity role = session.Server.World.RoleOf(session);
            Message.ReqStartMove req = GameTcpServer.Deserialize<Message.ReqStartMove>(body);
            if (role == null || req.paths.Count == 0)
            {
                return;
            }
            Message.KVector3 last = req.paths[req.paths.Count - 1];
            GameTcpServer.Log("move: start " + role.Id + " (" + req.paths.Count + " points) from " + Text(req.paths[0]) + " to " + Text(last));
            session.Server.World.Move(role.Id, last.x, last.y, last.z);
            session.Server.World.SendToMap(role.MapId, RES_START_MOVE, TYPE_BINARY, StartMoveBody(role.Id, req.paths), session);
        }

        static void StopMove(GameSession session, int msgId, byte[] body)
        {
            ServerEntity role = session.Server.World.RoleOf(session);
            Message.ReqStopMove req = GameTcpServer.Deserialize<Message.ReqStopMove>(body);
            if (role == null || req.stopPos == null)
            {
                return;
            }
            Message.KVector3 dir = req.direction ?? new Message.KVector3 { z = 1 };
            GameTcpServer.Log("move: stop " + role.Id + " at " + Text(req.stopPos));
            session.Server.World.Move(role.Id, req.stopPos.x, req.stopPos.y, req.stopPos.z);
            role.DirX = dir.x; role.DirY = dir.y; role.DirZ = dir.z;
            session.Server.World.SendToMap(role.MapId, RES_STOP_MOVE, TYPE_BINARY, StopMoveBody(role.Id, req.stopPos, dir), session);
        }

        static void DoorTo(GameSession session, int msgId, byte[] body)
        {
            GameTcpServer server = session.Server;
            ServerWorld world = server.World;
            ServerEntity role = world.RoleOf(session);
            Message.ReqUseTransfroGate req = GameTcpServer.Deserialize<Message.ReqUseTransfroGate>(body);
            if (role == null)
            {
                return;
            }
            ServerEntity gate = world.Get(req.gateEntityId);
            t_transfor_gateBean row = null;
            if (gate != null && gate.Kind == EntityKind.Gate)
            {
                world.Gates.TryGetValue(gate.TemplateId, out row);
            }
            t_mapBean next = null;
            if (row != null)
            {
                world.Maps.TryGetValue(row.t_next, out next);
            }
            float distance = gate == null ? float.MaxValue
                : (float)Math.Sqrt((gate.X - role.X) * (gate.X - role.X) + (gate.Z - role.Z) * (gate.Z - role.Z));
            if (next == null || gate.MapId != role.MapId || distance > GateRange)
            {
                GameTcpServer.Log("move: gate " + req.gateEntityId + " refused for " + role.Id + " ("
                    + (gate == null ? "no such gate" : next == null ? "no next map" : gate.MapId != role.MapId ? "other map" : "out of range, " + distance.ToString("0.0")) + ")");
                session.Send(RES_TRANSFOR_RESULT, new Message.ResTransforResult { entityId = role.Id, transforResult = false });
                return;
            }

            GameTcpServer.Log("move: gate " + gate.Id + " (" + row.t_id + ") takes " + role.Id + " from map " + role.MapId + " to map " + next.t_mapId);
            session.Send(RES_ADD_TRANSFOR, GameTcpServer.TYPE_BINARY, Binary(w => { w.Write(role.Id); w.Write(1); }));
            world.LeaveMap(session);
            session.Send((int)Message.ResPlayerLeaveMap.MsgID.eMsgID, new Message.ResPlayerLeaveMap { map = role.MapId });

            PlayerRecord p = session.Player;
            p.mapId = next.t_mapId;
            p.position = GameTcpServer.ParseVector(next.t_start_point);
            p.direction = GameTcpServer.ParseVector(string.IsNullOrEmpty(next.t_start_direction) ? "0,0,1" : next.t_start_direction);
            session.Send((int)Message.ResPlayerEnterMap.MsgID.eMsgID, EnterMap(p));
            world.EnterMap(session);
            session.Send(RES_TRANSFOR_RESULT, new Message.ResTransforResult { entityId = p.entityId, transforResult = true });
        }

        static void Fly(GameSession session, int msgId, byte[] body)
        {
            ServerWorld world = session.Server.World;
            ServerEntity role = world.RoleOf(session);
            Message.ReqFly req = GameTcpServer.Deserialize<Message.ReqFly>(body);
            ServerEntity board = world.Get(req.entityId);
            if (role == null || board == null || board.Kind != EntityKind.FlyBoard || req.roads.Count < 2)
            {
                GameTcpServer.Log("move: fly from " + req.entityId + " refused (" + (board == null ? "no such board" : "not a fly-board or no path") + ")");
                return;
            }
            Message.KVector3 last = req.roads[req.roads.Count - 1];
            GameTcpServer.Log("move: fly " + role.Id + " from board " + board.Id + " (t_fly " + board.TemplateId + "), " + req.roads.Count + " points to " + Text(last));
            world.Move(role.Id, last.x, last.y, last.z);
            world.SendToMap(role.MapId, RES_FLY, TYPE_BINARY, Binary(w =>
            {
                w.Write(role.Id);
                w.Write(board.TemplateId);
                w.Write(req.roads.Count);
                foreach (Message.KVector3 v in req.roads)
                {
                    w.Write(v.x); w.Write(v.y); w.Write(v.z);
                }
            }), session);
        }

        static void Dash(GameSession session, int msgId, byte[] body)
        {
            ServerWorld world = session.Server.World;
            ServerEntity role = world.RoleOf(session);
            Message.ReqDart req = GameTcpServer.Deserialize<Message.ReqDart>(body);
            if (role == null || req.startPos == null || req.endPos == null)
            {
                GameTcpServer.Log("move: dash refused (" + (role == null ? "no role" : "no start or end") + ")");
                return;
            }
            GameTcpServer.Log("move: dash " + role.Id + " (skill " + req.skillId + ") from " + Text(req.startPos) + " to " + Text(req.endPos));
            world.Move(role.Id, req.endPos.x, req.endPos.y, req.endPos.z);
            world.SendToMap(role.MapId, RES_DASH, TYPE_BINARY, Binary(w =>
            {
                w.Write(role.Id);
                WriteString(w, req.skillId + "_" + Point(req.startPos) + "_" + Point(req.endPos) + "_0");
            }), session);
        }

        static string Point(Message.KVector3 v)
        {
            return string.Join(",", new[] { v.x, v.y, v.z }.Select(f => f.ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>One patrol round: on each map with players, its first live monster walks out or back.</summary>
        static void Patrol(GameTcpServer server, Dictionary<int, bool> outward)
        {
            try
            {
                ServerWorld world = server.World;
                HashSet<int> maps = new HashSet<int>();
                foreach (GameSession s in server.Sessions)
                {
                    if (s.Player != null && world.RoleOf(s) != null) maps.Add(s.Player.mapId);
                }
                foreach (int mapId in maps)
                {
                    ServerEntity monster = world.OnMap(mapId).Find(e => e.Kind == EntityKind.Monster && e.Hp > 0 && e.Speed > 0);
                    if (monster == null)
                    {
                        continue;
                    }
                    bool goOut;
                    lock (outward)
                    {
                        outward.TryGetValue(monster.Id, out goOut);
                        goOut = !goOut;
                        outward[monster.Id] = goOut;
                    }
                    float step = goOut ? 3f : -3f;
                    List<Message.KVector3> path = new List<Message.KVector3>
                    {
                        new Message.KVector3 { x = monster.X, y = monster.Y, z = monster.Z },
                        new Message.KVector3 { x = monster.X + step, y = monster.Y, z = monster.Z },
                    };
                    Message.KVector3 end = path[1];
                    float seconds = Math.Abs(step) / (monster.Speed / 100f);
                    GameTcpServer.Log("move: monster " + monster.Id + " (" + monster.TemplateId + ") walks from " + Text(path[0]) + " to " + Text(end) + " in " + seconds.ToString("0.0") + " s");
                    world.SendToMap(mapId, RES_START_MOVE, TYPE_BINARY, StartMoveBody(monster.Id, path));
                    int id = monster.Id;
                    Timer arrive = null;
                    arrive = new Timer(_ =>
                    {
                        arrive.Dispose();
                        ServerEntity m = world.Get(id);
                        if (m == null || m.Hp <= 0)
                        {
                            return;
                        }
                        world.Move(id, end.x, end.y, end.z);
                        world.SendToMap(mapId, RES_STOP_MOVE, TYPE_BINARY, StopMoveBody(id, end, new Message.KVector3 { x = Math.Sign(step) }));
                    }, null, Timeout.Infinite, Timeout.Infinite);
                    arrive.Change((int)(seconds * 1000), Timeout.Infinite);
                }
            }
            catch (Exception e)
            {
                GameTcpServer.Log("move: patrol failed: " + e.Message);
            }
        }

        /// <summary>ResStartMove: int32 entity id, int32 count, the way points.</summary>
        public static byte[] StartMoveBody(int entityId, List<Message.KVector3> path)
        {
            return Binary(w =>
            {
                w.Write(entityId);
                w.Write(path.Count);
                foreach (Message.KVector3 v in path)
                {
                    w.Write(v.x); w.Write(v.y); w.Write(v.z);
                }
            });
        }

        /// <summary>ResStopMove: int32 entity id, the stop point, the direction.</summary>
        public static byte[] StopMoveBody(int entityId, Message.KVector3 pos, Message.KVector3 dir)
        {
            return Binary(w =>
            {
                w.Write(entityId);
                w.Write(pos.x); w.Write(pos.y); w.Write(pos.z);
                w.Write(dir.x); w.Write(dir.y); w.Write(dir.z);
            });
        }

        static string Text(Message.KVector3 v)
        {
            return "(" + v.x.ToString("0.##") + "," + v.y.ToString("0.##") + "," + v.z.ToString("0.##") + ")";
        }
    }
}
