// Stand-in for the game server's world model: the entities on screen per map (players, monsters, NPCs,
// goods, gates, fly-boards…), and the screen messages that tell the clients on a map what came into and
// went out of view. Reachable as server.World.
//
// The client reads the screen lists as binary frames (type 1) through BinaryStreamReader:
// - ResAddScreEntityList (1011103): for each kind in the order CMapService registers its readers
//   (player, monster, npc, pet, goods, gate, escort, collection, statue, fly-board = EntityKind 1..10):
//   int16 count, then per entity int16 charType, int32 template id (not for players and statues), then the
//   fields its InitInstance chain reads (CEntity → CDefender → CMover → CAttacker → CPlayer/CMonster…),
//   see Write below. Strings are int16 byte length + UTF-8; numbers little-endian.
// - ResDelScreEntityList (1011104): int32 count, then int32 entity ids (CRemoveSameScreenSeparateCmd).
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;
using static GameServer.GameTcpServer;

namespace GameServer
{
    /// <summary>Entity kinds, numbered as CAddSameScreenSeparateCmd.T_* (the order of the add list).</summary>
    public enum EntityKind
    {
        Player = 1,
        Monster = 2,
        Npc = 3,
        Pet = 4,
        Goods = 5,
        Gate = 6,
        Escort = 7,
        Collection = 8,
        Statue = 9,
        FlyBoard = 10,
    }

    /// <summary>One entity on a map, as the server keeps it.</summary>
    public class ServerEntity
    {
        public int Id;
        public EntityKind Kind;
        /// <summary>t_monster / t_npc / t_item / t_transfor_gate / t_collection / t_fly / t_dart id (0 for players).</summary>
        public int TemplateId;
        public int MapId;
        public float X, Y, Z;
        public float DirX, DirY, DirZ = 1;
        /// <summary>CEntity.EEntityState (0 = idle).</summary>
        public int State;
        public float Hp, MaxHp;
        public int Level = 1;
        /// <summary>CDefender camp id (same camp = friends).</summary>
        public long Camp;
        public int Speed;
        public List<string> Skills = new List<string>();
        // players
        public string Name = "";
        public string RoleId = "";
        public int Profession = 1;
        public int TransferLevel;
        /// <summary>The title worn (0: none).</summary>
        public int Title;
        /// <summary>The session whose role this is (players only; null for others).</summary>
        public GameSession Session;
        // goods: dropper entity id and the role ids allowed to pick it up (empty = anyone)
        public int Dropper;
        public List<string> Owners = new List<string>();
        // npc: function ids "1+2"; escort/pet: owner entity id
        public string Function = "0";
        public int OwnerId;

        public bool IsDefender
        {
            get { return Kind == EntityKind.Player || Kind == EntityKind.Monster || Kind == EntityKind.Pet || Kind == EntityKind.Escort; }
        }

        public override string ToString()
        {
            return Kind + " " + Id + (TemplateId != 0 ? " (" + TemplateId + ")" : "") + (Name != "" ? " " + Name : "")
                + " map " + MapId + " at " + X + "," + Y + "," + Z;
        }
    }

    public class ServerWorld
    {
        public const int RES_ADD_SCREEN = 1011103;   // Message.ResAddScreEntityList.MsgID.eMsgID
        public const int RES_DEL_SCREEN = 1011104;   // Message.ResDelScreEntityList.MsgID.eMsgID

        readonly GameTcpServer m_server;
        readonly object m_lock = new object();
        readonly Dictionary<int, ServerEntity> m_entities = new Dictionary<int, ServerEntity>();

        public readonly Dictionary<int, t_monsterBean> Monsters = new Dictionary<int, t_monsterBean>();
        public readonly Dictionary<int, t_npcBean> Npcs = new Dictionary<int, t_npcBean>();
        public readonly Dictionary<int, t_transfor_gateBean> Gates = new Dictionary<int, t_transfor_gateBean>();
        public readonly Dictionary<int, t_mapBean> Maps = new Dictionary<int, t_mapBean>();

        /// <summary>Raised after an entity was added to / removed from a map (on the caller's thread).</summary>
        public event Action<ServerEntity> Added;
        public event Action<ServerEntity> Removed;
        /// <summary>Raised the first time a role enters a map, before its screen list is sent: fill the map here.</summary>
        public event Action<int> MapOpened;
        readonly HashSet<int> m_opened = new HashSet<int>();

        public ServerWorld(GameTcpServer server, string contentFolder)
        {
            m_server = server;
            string bundles = Path.Combine(contentFolder, "bundles");
            foreach (t_monsterBean row in GameTcpServer.ReadTable<t_monsterBean>(bundles, "t_monsterBean", (b, d) => b.LoadData(d))) Monsters[row.t_id] = row;
            foreach (t_npcBean row in GameTcpServer.ReadTable<t_npcBean>(bundles, "t_npcBean", (b, d) => b.LoadData(d))) Npcs[row.t_id] = row;
            foreach (t_transfor_gateBean row in GameTcpServer.ReadTable<t_transfor_gateBean>(bundles, "t_transfor_gateBean", (b, d) => b.LoadData(d))) Gates[row.t_id] = row;
            foreach (t_mapBean row in GameTcpServer.ReadTable<t_mapBean>(bundles, "t_mapBean", (b, d) => b.LoadData(d))) Maps[row.t_mapId] = row;
        }

        // ---- queries ----

        public ServerEntity Get(int id)
        {
            lock (m_lock)
            {
                ServerEntity e;
                m_entities.TryGetValue(id, out e);
                return e;
            }
        }

        /// <summary>The entities on a map (a copy).</summary>
        public List<ServerEntity> OnMap(int mapId)
        {
            lock (m_lock)
            {
                List<ServerEntity> list = new List<ServerEntity>();
                foreach (ServerEntity e in m_entities.Values)
                {
                    if (e.MapId == mapId) list.Add(e);
                }
                list.Sort((a, b) => a.Id.CompareTo(b.Id));
                return list;
            }
        }

        /// <summary>The player entity of a session's role, or null before it entered a map.</summary>
        public ServerEntity RoleOf(GameSession session)
        {
            return session.Player != null ? Get(session.Player.entityId) : null;
        }

        /// <summary>The sessions whose role is on the map.</summary>
        public List<GameSession> SessionsOn(int mapId)
        {
            List<GameSession> list = new List<GameSession>();
            foreach (GameSession s in m_server.Sessions)
            {
                if (s.Player != null && s.Player.mapId == mapId && Get(s.Player.entityId) != null) list.Add(s);
            }
            return list;
        }

        /// <summary>Sends a protobuf message to every session on the map (except one, may be null).</summary>
        public void SendToMap<T>(int mapId, int msgId, T msg, GameSession except = null)
        {
            SendToMap(mapId, msgId, GameTcpServer.TYPE_PROTOBUF, GameTcpServer.Serialize(msg), except);
        }

        /// <summary>A body of the given frame type to every session on the map but except.</summary>
        public void SendToMap(int mapId, int msgId, byte type, byte[] body, GameSession except = null)
        {
            foreach (GameSession s in SessionsOn(mapId))
            {
                if (s != except) s.Send(msgId, type, body);
            }
        }

        // ---- changes ----

        /// <summary>Changes an entity's HP by change and tells its map (1911103, Tower.EEventID.ResChangeProperty: entity,
        /// target kind, one property: CURRENT_HP (16), BASE (1), the change), as the client applies HP changes.</summary>
        public void ChangeHp(ServerEntity e, float change)
        {
            e.Hp += change;
            SendToMap(e.MapId, 1911103, GameTcpServer.TYPE_BINARY, GameTcpServer.Binary(w => { w.Write(e.Id); w.Write(0); w.Write((short)1); w.Write(16); w.Write(1); w.Write(change); }));
        }

        /// <summary>Puts the entity on its map (a new id if it has none) and shows it to the sessions there.</summary>
        public ServerEntity Add(ServerEntity e)
        {
            if (e.Id == 0) e.Id = m_server.NewEntityId();
            lock (m_lock)
            {
                m_entities[e.Id] = e;
            }
            GameTcpServer.Log("world: add " + e);
            SendToMap(e.MapId, RES_ADD_SCREEN, GameTcpServer.TYPE_BINARY, AddList(new[] { e }), e.Session);
            Action<ServerEntity> added = Added;
            if (added != null) added(e);
            return e;
        }

        /// <summary>Takes the entity off its map and tells the sessions there; null if there was none.</summary>
        public ServerEntity Remove(int id)
        {
            ServerEntity e;
            lock (m_lock)
            {
                if (!m_entities.TryGetValue(id, out e)) return null;
                m_entities.Remove(id);
            }
            GameTcpServer.Log("world: remove " + e);
            SendToMap(e.MapId, RES_DEL_SCREEN, GameTcpServer.TYPE_BINARY, DelList(new[] { id }), e.Session);
            Action<ServerEntity> removed = Removed;
            if (removed != null) removed(e);
            return e;
        }

        /// <summary>Moves the entity on its map (no message: moves are shown by the move answers).</summary>
        public void Move(int id, float x, float y, float z)
        {
            ServerEntity e = Get(id);
            if (e == null) return;
            e.X = x; e.Y = y; e.Z = z;
            if (e.Session != null)
            {
                e.Session.Player.position = new Message.KVector3 { x = x, y = y, z = z };
            }
        }

        /// <summary>
        /// A session's role enters its map (session.Player.mapId/position): it joins the world as a player
        /// entity, the session gets the screen list of that map, and the others there see it come.
        /// </summary>
        public void EnterMap(GameSession session)
        {
            PlayerRecord p = session.Player;
            Remove(p.entityId);
            ServerEntity role = new ServerEntity
            {
                Id = p.entityId, Kind = EntityKind.Player, MapId = p.mapId, Name = p.nickname, RoleId = p.roleId,
                Profession = p.profession, Level = p.level, TransferLevel = p.transferLevel, Title = p.title, Session = session,
                X = p.position.x, Y = p.position.y, Z = p.position.z, Camp = 1, Speed = 400,
            };
            if (p.direction != null) { role.DirX = p.direction.x; role.DirY = p.direction.y; role.DirZ = p.direction.z; }
            t_playerBean row;
            m_server.PlayerRows.TryGetValue(p.transferLevel + "+" + p.level, out row);
            role.MaxHp = role.Hp = row != null ? row.t_maxhp : 1200;
            role.Skills.Add("1001");
            role.Skills.Add("1002");
            bool first;
            lock (m_lock)
            {
                first = m_opened.Add(p.mapId);
            }
            Action<int> opened = MapOpened;
            if (first && opened != null) opened(p.mapId);
            List<ServerEntity> others = OnMap(p.mapId);
            Add(role);
            SendScreen(session, others);
        }

        /// <summary>A session's role leaves the world (map change or disconnect): the others see it go.</summary>
        public void LeaveMap(GameSession session)
        {
            if (session.Player != null) Remove(session.Player.entityId);
        }

        /// <summary>Sends the session one add list with the given entities (its own role left out).</summary>
        public void SendScreen(GameSession session, List<ServerEntity> entities)
        {
            entities = entities.FindAll(e => session.Player == null || e.Id != session.Player.entityId);
            if (entities.Count == 0) return;
            GameTcpServer.Log("world: screen list of map " + entities[0].MapId + " to " + (session.Player != null ? session.Player.nickname : "?") + ": " + entities.Count + " entities");
            session.Send(RES_ADD_SCREEN, GameTcpServer.TYPE_BINARY, AddList(entities));
        }

        // ---- entities from the tables ----

        public ServerEntity NewMonster(int templateId, int mapId, float x, float z)
        {
            t_monsterBean row;
            Monsters.TryGetValue(templateId, out row);
            ServerEntity e = new ServerEntity { Kind = EntityKind.Monster, TemplateId = templateId, MapId = mapId, X = x, Z = z };
            e.MaxHp = e.Hp = row != null ? row.t_maxhp : 100;
            e.Level = row != null ? row.t_level : 1;
            e.Camp = row != null ? row.t_camp : 2;
            e.Speed = row != null ? row.t_speed : 300;
            e.Name = row != null ? row.t_name : "";
            if (row != null && !string.IsNullOrEmpty(row.t_skill)) e.Skills.AddRange(row.t_skill.Split('+'));
            return e;
        }

        public ServerEntity NewNpc(int npcId, int mapId, float x, float z)
        {
            t_npcBean row;
            Npcs.TryGetValue(npcId, out row);
            return new ServerEntity { Kind = EntityKind.Npc, TemplateId = npcId, MapId = mapId, X = x, Z = z,
                Name = row != null ? row.t_name : "", Function = row != null && !string.IsNullOrEmpty(row.t_npc_function) ? row.t_npc_function : "0" };
        }

        /// <summary>A gate at its t_transfor_gate position on its map.</summary>
        public ServerEntity NewGate(int gateId)
        {
            t_transfor_gateBean row;
            Gates.TryGetValue(gateId, out row);
            Message.KVector3 p = GameTcpServer.ParseVector(row != null ? row.t_position_floor : null);
            return new ServerEntity { Kind = EntityKind.Gate, TemplateId = gateId, MapId = row != null ? row.t_map_id : 1, X = p.x, Y = p.y, Z = p.z,
                Name = row != null ? row.t_spawer_name : "" };
        }

        public ServerEntity NewThing(EntityKind kind, int templateId, int mapId, float x, float z)
        {
            return new ServerEntity { Kind = kind, TemplateId = templateId, MapId = mapId, X = x, Z = z };
        }

        // ---- wire format ----

        public static byte[] AddList(IEnumerable<ServerEntity> entities)
        {
            List<ServerEntity>[] byKind = new List<ServerEntity>[11];
            for (int k = 1; k <= 10; k++) byKind[k] = new List<ServerEntity>();
            foreach (ServerEntity e in entities) byKind[(int)e.Kind].Add(e);
            return Binary(w =>
            {
                for (int k = 1; k <= 10; k++)
                {
                    w.Write((short)byKind[k].Count);
                    foreach (ServerEntity e in byKind[k]) Write(w, e);
                }
            });
        }

        public static byte[] DelList(IEnumerable<int> ids)
        {
            List<int> list = new List<int>(ids);
            return Binary(w =>
            {
                w.Write(list.Count);
                foreach (int id in list) w.Write(id);
            });
        }

        /// <summary>One record, in the order CMapService._AddXxx and the InitInstance chain read it.</summary>
        static void Write(BinaryWriter w, ServerEntity e)
        {
            w.Write((short)e.Kind);                                   // charType
            if (e.Kind != EntityKind.Player && e.Kind != EntityKind.Statue) w.Write(e.TemplateId);
            // CEntity
            w.Write(e.Id);
            w.Write(e.State);
            w.Write(e.X); w.Write(e.Y); w.Write(e.Z);
            w.Write(e.DirX); w.Write(e.DirY); w.Write(e.DirZ);
            WriteString(w, "");                                       // state param
            w.Write(0);                                               // remaining time
            if (e.IsDefender)
            {
                // CDefender
                w.Write(e.Hp);
                w.Write(e.MaxHp);
                w.Write(e.Level);
                w.Write(e.Camp);
                w.Write((short)0);                                    // buffs
                // CMover
                w.Write(e.Speed);
                w.Write(0);                                           // fly time
                w.Write(0);                                           // fly template
                w.Write((short)0);                                    // path
                if (e.Kind != EntityKind.Escort)
                {
                    // CAttacker
                    w.Write((short)e.Skills.Count);
                    foreach (string s in e.Skills) WriteString(w, s);
                }
            }
            switch (e.Kind)
            {
                case EntityKind.Player:
                    w.Write(e.Profession);
                    WriteString(w, ""); WriteString(w, ""); WriteString(w, "");   // ride, mount, wings
                    WriteString(w, e.Name);
                    w.Write(0);                                       // good/evil state
                    WriteString(w, e.RoleId);
                    w.Write(0);                                       // attack punishment sign
                    w.Write((short)e.TransferLevel);
                    w.Write((short)0);                                // owns a boss
                    w.Write(-1L);                                     // guild id
                    WriteString(w, "");                               // guild name
                    w.Write(e.Title); w.Write(0); w.Write(0); w.Write(0);   // title, pet, vip, guild job
                    w.Write(100);                                     // fight power
                    w.Write(0);                                       // magic show
                    w.Write((short)0);                                // equips
                    w.Write((short)0);                                // fashions
                    break;
                case EntityKind.Monster:
                    w.Write(e.OwnerId != 0 ? 1 : 0);
                    w.Write(e.OwnerId);
                    break;
                case EntityKind.Pet:
                    WriteString(w, e.Name);
                    w.Write(e.OwnerId);
                    break;
                case EntityKind.Npc:
                    WriteString(w, e.Function);
                    w.Write(e.Id);                                    // spawner id
                    WriteString(w, "");                               // extra data
                    break;
                case EntityKind.Goods:
                    w.Write(e.Dropper);
                    w.Write(0);                                       // play the drop animation
                    w.Write((short)e.Owners.Count);
                    foreach (string o in e.Owners) WriteString(w, o);
                    break;
                case EntityKind.Escort:
                    WriteString(w, e.Name);
                    w.Write(e.OwnerId);
                    break;
                case EntityKind.Collection:
                    w.Write(e.Id);                                    // spawner id
                    break;
                case EntityKind.Statue:
                    WriteString(w, "{}");
                    break;
            }
        }
    }
}
