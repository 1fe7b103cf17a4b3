// [ai] Stand-in answers for gathering, the escort cart and the bag items the AI uses:
// - map 1 gets a collectable (t_collection 3001) and two monsters for the hang-up (t_monster 1002, 1001) when it opens;
// - ReqStartCollection (1162101, CCollectionService): a collectable on the role's map within CollectRange
//   starts a gather of its t_power_time: MSG_RES_COLLECTION (1161101, binary: int32 gatherer entity id, string
//   "time:total" in ms, read by CCollectionService._ResCollection) goes to the sessions on the map; when the time
//   is up the role gets the t_collection t_item_id items (bag, below) and, its t_collection_times used up, the
//   collectable leaves the screen. A refused request, or a move of the role while it gathers (ReqStartMove),
//   stops the gather with ResStopCollection (1161102);
// - escort (Lua-range request REQ_START_ESCORT, protobuf 1 dart id, as main.lua sends it from the escort NPC):
//   a cart (t_dart row: model hp, road t_road_point) comes into view beside the role, owned by it; ResStartEscort
//   (1151102) names it; every EscortTickMs it drives EscortSpeed along the road (ResStartMove/ResStopMove of
//   the cart to the map, ResEscortPosition (1151106) to the owner); at the road's end ResStopEscort (1151103,
//   stopType 1 = delivered) and the cart leaves the screen. The owner leaving ends it with stopType 2;
// - bag (Lua-range, protobuf, what main.lua's bag reads and sends): RES_ITEM_CHANGE (1 item id, 2 count now)
//   and REQ_USE_ITEM (1 item id, 2 count): a usable t_item the role has is used up; an item whose
//   t_item_parameter is a number heals the role by it (ResSetProperty CURRENT_HP, kept in the world).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Data.Beans;
using static GameServer.GameTcpServer;

namespace GameServer
{
    public static class AiAnswers
    {
        public const int REQ_START_COLLECTION = (int)Message.ReqStartCollection.MsgID.eMsgID;
        public const int RES_COLLECTION = 1161101;     // Tower.MessageDefine.MSG_RES_COLLECTION
        public const int RES_STOP_COLLECTION = (int)Message.ResStopCollection.MsgID.eMsgID;
        public const int RES_START_ESCORT = (int)Message.ResStartEscort.MsgID.eMsgID;
        public const int RES_STOP_ESCORT = (int)Message.ResStopEscort.MsgID.eMsgID;
        public const int RES_ESCORT_POSITION = (int)Message.ResEscortPosition.MsgID.eMsgID;
        public const int RES_START_MOVE = (int)Message.ResStartMove.MsgID.eMsgID;
        public const int RES_STOP_MOVE = (int)Message.ResStopMove.MsgID.eMsgID;
        public const int REQ_START_MOVE = (int)Message.ReqStartMove.MsgID.eMsgID;
        /// <summary>Lua-range (hundreds digit 2) escort and bag messages of main.lua.</summary>
        public const int REQ_START_ESCORT = 1152201;
        public const int RES_ITEM_CHANGE = 1021201;
        public const int REQ_USE_ITEM = 1022201;
        const int CURRENT_HP = 16;                     // CDefender.EPropertyType.CURRENT_HP

        /// <summary>How near the collectable the role must be: the client selects it within t_global 10197 (2 units), a little slack.</summary>
        public static float CollectRange = 3f;
        /// <summary>Cart speed in units a second (t_dart has no speed column), and how often it moves.</summary>
        public static float EscortSpeed = 1.5f;
        public static int EscortTickMs = 500;

        class Gather { public ServerEntity Collection; public Timer Timer; }
        class Escort { public ServerEntity Cart; public bool Started; public List<float[]> Road = new List<float[]>(); public int Next; public Timer Timer; }

        static readonly Dictionary<GameSession, Gather> s_gathers = new Dictionary<GameSession, Gather>();
        static readonly Dictionary<GameSession, Escort> s_escorts = new Dictionary<GameSession, Escort>();
        static readonly Dictionary<GameSession, Dictionary<int, int>> s_bags = new Dictionary<GameSession, Dictionary<int, int>>();
        static readonly Dictionary<int, int> s_collectLeft = new Dictionary<int, int>();

        public static void Register(GameTcpServer server)
        {
            string bundles = Path.Combine(server.ContentFolder, "bundles");
            Dictionary<int, t_collectionBean> collections = new Dictionary<int, t_collectionBean>();
            Dictionary<int, t_dartBean> darts = new Dictionary<int, t_dartBean>();
            Dictionary<int, t_itemBean> items = new Dictionary<int, t_itemBean>();
            foreach (t_collectionBean row in GameTcpServer.ReadTable<t_collectionBean>(bundles, "t_collectionBean", (b, d) => b.LoadData(d))) collections[row.t_id] = row;
            foreach (t_dartBean row in GameTcpServer.ReadTable<t_dartBean>(bundles, "t_dartBean", (b, d) => b.LoadData(d))) darts[row.t_id] = row;
            foreach (t_itemBean row in GameTcpServer.ReadTable<t_itemBean>(bundles, "t_itemBean", (b, d) => b.LoadData(d))) items[row.t_id] = row;
            ServerWorld world = server.World;

            world.MapOpened += mapId =>
            {
                if (mapId == 1)
                {
                    // Two more monsters west of the start for the hang-up to go through, after the one world shows.
                    world.Add(world.NewMonster(1002, 1, 25, 16));
                    world.Add(world.NewMonster(1001, 1, 31, 23));
                }
                if (mapId == 1 && collections.ContainsKey(3001))
                {
                    ServerEntity herb = world.NewThing(EntityKind.Collection, 3001, 1, 29, 20);
                    herb.Name = collections[3001].t_name;
                    lock (s_collectLeft) s_collectLeft[world.Add(herb).Id] = Math.Max(1, collections[3001].t_collection_times);
                }
            };

            server.Answers[REQ_START_COLLECTION] = (session, id, body) =>
                StartCollection(session, Deserialize<Message.ReqStartCollection>(body).entityId, collections, items);
            server.Answers[REQ_START_ESCORT] = (session, id, body) => StartEscort(session, Fields(body), darts);
            server.Answers[REQ_USE_ITEM] = (session, id, body) => UseItem(session, Fields(body), items);

            // A move of the role stops its gather; a role that leaves ends its gather and its escort.
            server.Received += (session, id, body) =>
            {
                if (id == REQ_START_MOVE) StopGather(session, "the role moved");
            };
            world.Removed += e =>
            {
                if (e.Session == null) return;
                StopGather(e.Session, "the role left");
                Escort escort;
                lock (s_escorts) s_escorts.TryGetValue(e.Session, out escort);
                if (escort != null) EndEscort(e.Session, escort, 2);
            };
        }

        // ---- gathering ----

        static void StartCollection(GameSession session, int entityId, Dictionary<int, t_collectionBean> collections, Dictionary<int, t_itemBean> items)
        {
            ServerWorld world = session.Server.World;
            ServerEntity role = world.RoleOf(session);
            ServerEntity thing = world.Get(entityId);
            t_collectionBean row = null;
            if (thing != null && thing.Kind == EntityKind.Collection) collections.TryGetValue(thing.TemplateId, out row);
            float distance = role == null || thing == null ? float.MaxValue : Distance(role.X, role.Z, thing.X, thing.Z);
            string refused = role == null ? "no role" : row == null ? "not a collectable" : thing.MapId != role.MapId ? "other map"
                : distance > CollectRange ? "out of range, " + distance.ToString("0.0") : null;
            if (refused != null)
            {
                GameTcpServer.Log("ai: collection " + entityId + " refused (" + refused + ")");
                session.Send(RES_STOP_COLLECTION, new Message.ResStopCollection());
                return;
            }
            StopGather(session, "a new gather");

            int ms = row.t_power_time;
            GameTcpServer.Log("ai: role " + role.Id + " gathers " + row.t_name + " (" + thing.Id + ", t_collection " + row.t_id + ") for " + ms + " ms");
            world.SendToMap(role.MapId, RES_COLLECTION, TYPE_BINARY, Binary(w => { w.Write(role.Id); WriteString(w, ms + ":" + ms); }));

            Gather gather = new Gather { Collection = thing };
            gather.Timer = new Timer(_ =>
            {
                lock (s_gathers)
                {
                    Gather current;
                    if (!s_gathers.TryGetValue(session, out current) || current != gather) return;
                    s_gathers.Remove(session);
                }
                gather.Timer.Dispose();
                try
                {
                    if (world.Get(thing.Id) == null) return;
                    foreach (string part in (row.t_item_id ?? "").Split('+'))
                    {
                        int itemId;
                        if (int.TryParse(part, out itemId) && items.ContainsKey(itemId)) AddItem(session, itemId, 1);
                    }
                    int left;
                    lock (s_collectLeft)
                    {
                        s_collectLeft.TryGetValue(thing.Id, out left);
                        left = Math.Max(0, left - 1);
                        s_collectLeft[thing.Id] = left;
                    }
                    GameTcpServer.Log("ai: role " + role.Id + " gathered " + row.t_name + " (" + thing.Id + "), " + left + " gathers left");
                    if (left == 0) world.Remove(thing.Id);
                }
                catch (Exception e)
                {
                    GameTcpServer.Log("ai: gather failed: " + e.Message);
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            lock (s_gathers) s_gathers[session] = gather;
            gather.Timer.Change(ms, Timeout.Infinite);
        }

        static void StopGather(GameSession session, string why)
        {
            Gather gather;
            lock (s_gathers)
            {
                if (!s_gathers.TryGetValue(session, out gather)) return;
                s_gathers.Remove(session);
            }
            gather.Timer.Dispose();
            GameTcpServer.Log("ai: gather of " + gather.Collection.Id + " stopped (" + why + ")");
            session.Send(RES_STOP_COLLECTION, new Message.ResStopCollection());
        }

        // ---- escort ----

        static void StartEscort(GameSession session, Dictionary<int, long> fields, Dictionary<int, t_dartBean> darts)
        {
            ServerWorld world = session.Server.World;
            ServerEntity role = world.RoleOf(session);
            long dartId;
            fields.TryGetValue(1, out dartId);
            t_dartBean row;
            darts.TryGetValue((int)dartId, out row);
            string refused = role == null ? "no role" : row == null ? "no t_dart " + dartId : !InSection(row.t_level_section, role.Level) ? "level " + role.Level + " not in " + row.t_level_section : null;
            lock (s_escorts)
            {
                if (refused == null && s_escorts.ContainsKey(session)) refused = "already escorting";
            }
            if (refused != null)
            {
                GameTcpServer.Log("ai: escort refused (" + refused + ")");
                return;
            }

            ServerEntity cart = world.NewThing(EntityKind.Escort, row.t_id, role.MapId, role.X + 1, role.Z);
            cart.Y = role.Y;
            cart.Name = role.Name;
            cart.OwnerId = role.Id;
            cart.Camp = role.Camp;
            cart.MaxHp = cart.Hp = row.t_model_hp;
            cart.Speed = (int)(EscortSpeed * 100);
            Escort escort = new Escort { Cart = cart };
            foreach (string point in (row.t_road_point ?? "").Split('+'))
            {
                Message.KVector3 v = GameTcpServer.ParseVector(point);
                if (point.Length > 0) escort.Road.Add(new[] { v.x, v.y, v.z });
            }
            lock (s_escorts) s_escorts[session] = escort;
            world.Add(cart);
            GameTcpServer.Log("ai: escort " + row.t_dart_name + " (t_dart " + row.t_id + ") cart " + cart.Id + " for role " + role.Id + ", road of " + escort.Road.Count + " points");

            // The cart is named on the first tick, once the client has had frames to take it in (it spreads
            // screen adds over frames); it starts to drive on the next.
            escort.Timer = new Timer(_ => EscortTick(session, escort), null, EscortTickMs, EscortTickMs);
        }

        static void EscortTick(GameSession session, Escort escort)
        {
            ServerWorld world = session.Server.World;
            ServerEntity cart = escort.Cart;
            try
            {
                lock (escort)
                {
                    if (world.Get(cart.Id) == null) return;
                    if (!escort.Started)
                    {
                        escort.Started = true;
                        session.Send(RES_START_ESCORT, new Message.ResStartEscort { entityId = cart.Id, lineId = 1, mapId = cart.MapId });
                        return;
                    }
                    if (escort.Next >= escort.Road.Count)
                    {
                        EndEscort(session, escort, 1);
                        return;
                    }
                    float[] to = escort.Road[escort.Next];
                    float step = EscortSpeed * EscortTickMs / 1000f;
                    float distance = Distance(cart.X, cart.Z, to[0], to[2]);
                    bool newLeg = cart.State == 0;
                    if (newLeg)
                    {
                        cart.State = 1;   // walking
                        world.SendToMap(cart.MapId, RES_START_MOVE, TYPE_BINARY, MoveAnswers.StartMoveBody(cart.Id, new List<Message.KVector3> { new Message.KVector3 { x = cart.X, y = cart.Y, z = cart.Z }, new Message.KVector3 { x = to[0], y = to[1], z = to[2] } }));
                    }
                    float dirX = distance > 0 ? (to[0] - cart.X) / distance : 0, dirZ = distance > 0 ? (to[2] - cart.Z) / distance : 1;
                    if (distance <= step)
                    {
                        world.Move(cart.Id, to[0], to[1], to[2]);
                        escort.Next++;
                        cart.State = 0;
                        world.SendToMap(cart.MapId, RES_STOP_MOVE, TYPE_BINARY, MoveAnswers.StopMoveBody(cart.Id, new Message.KVector3 { x = to[0], y = to[1], z = to[2] }, new Message.KVector3 { x = dirX, y = 0f, z = dirZ }));
                        GameTcpServer.Log("ai: cart " + cart.Id + " reached road point " + escort.Next + "/" + escort.Road.Count + " (" + to[0] + "," + to[2] + ")");
                    }
                    else
                    {
                        world.Move(cart.Id, cart.X + (to[0] - cart.X) * step / distance, cart.Y, cart.Z + (to[2] - cart.Z) * step / distance);
                    }
                    session.Send(RES_ESCORT_POSITION, new Message.ResEscortPosition { x = cart.X, z = cart.Z });
                }
            }
            catch (Exception e)
            {
                GameTcpServer.Log("ai: escort tick failed: " + e.Message);
            }
        }

        /// <summary>stopType 1: delivered at the road's end; 2: the owner left.</summary>
        static void EndEscort(GameSession session, Escort escort, int stopType)
        {
            lock (s_escorts)
            {
                Escort current;
                if (!s_escorts.TryGetValue(session, out current) || current != escort) return;
                s_escorts.Remove(session);
            }
            escort.Timer.Dispose();
            GameTcpServer.Log("ai: escort cart " + escort.Cart.Id + " ends (stopType " + stopType + ") at " + escort.Cart.X.ToString("0.##") + "," + escort.Cart.Z.ToString("0.##"));
            session.Send(RES_STOP_ESCORT, new Message.ResStopEscort { stopType = stopType });
            session.Server.World.Remove(escort.Cart.Id);
        }

        // ---- bag ----

        internal static void AddItem(GameSession session, int itemId, int count)
        {
            int now;
            lock (s_bags)
            {
                Dictionary<int, int> bag;
                if (!s_bags.TryGetValue(session, out bag)) s_bags[session] = bag = new Dictionary<int, int>();
                bag.TryGetValue(itemId, out now);
                now = Math.Max(0, now + count);
                bag[itemId] = now;
            }
            GameTcpServer.Log("ai: bag item " + itemId + " " + (count >= 0 ? "+" : "") + count + " -> " + now);
            session.Send(RES_ITEM_CHANGE, GameTcpServer.TYPE_PROTOBUF, Concat(Varint(1 << 3), Varint(itemId), Varint(2 << 3), Varint(now)));
        }

        static void UseItem(GameSession session, Dictionary<int, long> fields, Dictionary<int, t_itemBean> items)
        {
            ServerEntity role = session.Server.World.RoleOf(session);
            long itemId, count;
            fields.TryGetValue(1, out itemId);
            fields.TryGetValue(2, out count);
            count = Math.Max(1, count);
            int have = 0;
            lock (s_bags)
            {
                Dictionary<int, int> bag;
                if (s_bags.TryGetValue(session, out bag)) bag.TryGetValue((int)itemId, out have);
            }
            t_itemBean row;
            items.TryGetValue((int)itemId, out row);
            if (role == null || row == null || row.t_can_use != 1 || have < count)
            {
                GameTcpServer.Log("ai: use of item " + itemId + " refused (" + (row == null ? "no t_item row" : row.t_can_use != 1 ? "not usable" : "has " + have) + ")");
                return;
            }
            AddItem(session, (int)itemId, -(int)count);
            float heal;
            if (float.TryParse(row.t_item_parameter, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out heal) && heal > 0)
            {
                float before = role.Hp;
                role.Hp = Math.Min(role.MaxHp, role.Hp + heal * count);
                GameTcpServer.Log("ai: role " + role.Id + " uses " + row.t_name + ": hp " + before + " -> " + role.Hp + " / " + role.MaxHp);
                Message.ResSetProperty set = new Message.ResSetProperty();
                set.properties.Add(new Message.Property { type = CURRENT_HP, valueType = 1, value = role.Hp });
                session.Send((int)Message.ResSetProperty.MsgID.eMsgID, set);
            }
        }

        // ---- helpers ----

        static T Deserialize<T>(byte[] body)
        {
            return GameTcpServer.Deserialize<T>(body);
        }

        static bool InSection(string section, int level)
        {
            string[] parts = (section ?? "").Split('+');
            int low, high;
            if (parts.Length < 2 || !int.TryParse(parts[0], out low) || !int.TryParse(parts[1], out high)) return true;
            return level >= low && level <= high;
        }

        static float Distance(float x1, float z1, float x2, float z2)
        {
            return (float)Math.Sqrt((x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2));
        }

        /// <summary>The varint fields of a Lua-encoded protobuf body (field number → value).</summary>
        static Dictionary<int, long> Fields(byte[] body)
        {
            Dictionary<int, long> fields = new Dictionary<int, long>();
            int pos = 0;
            while (pos < body.Length)
            {
                long key = ReadVarint(body, ref pos);
                if ((key & 7) != 0) break;
                fields[(int)(key >> 3)] = ReadVarint(body, ref pos);
            }
            return fields;
        }

        static long ReadVarint(byte[] b, ref int pos)
        {
            long n = 0;
            int shift = 0;
            while (pos < b.Length)
            {
                byte x = b[pos++];
                n |= (long)(x & 0x7f) << shift;
                shift += 7;
                if (x < 0x80) break;
            }
            return n;
        }

        static byte[] Varint(long n)
        {
            List<byte> o = new List<byte>();
            ulong u = (ulong)n;
            do
            {
                byte b = (byte)(u & 0x7f);
                u >>= 7;
                if (u != 0) b |= 0x80;
                o.Add(b);
            } while (u != 0);
            return o.ToArray();
        }

        static byte[] Concat(params byte[][] parts)
        {
            List<byte> all = new List<byte>();
            foreach (byte[] p in parts) all.AddRange(p);
            return all.ToArray();
        }
    }
}
