// [combat] Stand-in answers of the game server: Skills, damage, buffs, death, revive, PK mode, pick-up and currency, on server.World.
// Rules, all from the tables (content/bundles/make_tables.py):
// - REQ_USE_SKILL (ReqUseSkill): the role's skill (t_skill) on a live defender within t_distance/100 (+1)
//   world units. The others on the map see RES_USE_SKILL; after t_delay ms every id of t_effect_id
//   (t_skill_effect) hits: damage = mean attack (t_player / t_monster) * t_skill_power / 100 - mean
//   defence, at least 1 → RES_USE_EFFECT; an effect's t_buff (t_buff) is added for t_buff_during ms
//   (RES_PLAYER_ADDBUFF), ticks -t_buff_value HP every t_buff_gap ms (NET_ResBuffChangeBlood) and is
//   removed at its end (RES_PLAYER_REMOVEBUF). A monster that is hit bites back with its own t_skill every
//   t_trigger ms while its attacker stays within t_pursue_range (not while in a coma).
// - A buff of t_buff_type 3 stuns: RES_COMA ("t_buff_during+t_buff_value action+t_buff_addEffect effect") and
//   RES_CHANGE_MARK adding the Attack and Move marks, which it takes off again at its end.
// - HP 0: RES_DEAD; a monster killed by a role gives it exp (RoleAnswers); a monster's t_drop row (keyed by
//   the monster id; t_item_id "item+count;…") drops goods owned by the killer beside the corpse on the killer's
//   side; the corpse leaves the screen after t_corpse_disappear_time ms.
// - REQ_NORMAL_REVIVE / REQ_IN_PLACE_REVIVE: a dead role gets full HP (ServerWorld.ChangeHp, the change as the
//   client applies it) and RES_REVIVE.
// - REQ_PICKUP_GOODS: goods of the role (or of anyone) within PickRange → ResPickupItem, the goods leave
//   the screen; a currency item (t_item -1 gold, -2 money, -4 bound money) adds its count and sends
//   ResCurrencyChanged with the new total; any other item goes into the bag (AiAnswers, as gathering's).
// - ReqSetPkMode → RES_PKMODE.
// The handlers read the RES_* battle messages as binary (BinaryStreamReader), so those go as type 1
// frames in the order the handlers read them; ResPickupItem and ResCurrencyChanged are protobuf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Data.Beans;
using static GameServer.GameTcpServer;

namespace GameServer
{
    public class CombatAnswers
    {
        public const int RES_USE_SKILL = (int)Message.ResUseSkill.MsgID.eMsgID;
        public const int RES_USE_EFFECT = (int)Message.ResUseEffect.MsgID.eMsgID;
        public const int RES_DEAD = (int)Message.ResDead.MsgID.eMsgID;
        public const int RES_REVIVE = (int)Message.ResRevive.MsgID.eMsgID;
        public const int RES_PKMODE = (int)Message.ResPkMode.MsgID.eMsgID;
        public const int RES_ADD_BUFF = (int)Message.ResAddBuff.MsgID.eMsgID;
        public const int RES_REMOVE_BUFF = (int)Message.ResRemoveBuff.MsgID.eMsgID;
        public const int RES_BUFF_CHANGE_BLOOD = (int)Message.ResBuffChangeBlood.MsgID.eMsgID;
        public const int RES_PICKUP_ITEM = (int)Message.ResPickupItem.MsgID.eMsgID;
        public const int RES_CURRENCY_CHANGED = (int)Message.ResCurrencyChanged.MsgID.eMsgID;
        public const int RES_COMA = (int)Message.ResComa.MsgID.eMsgID;
        public const int RES_CHANGE_MARK = (int)Message.ResChangeMrak.MsgID.eMsgID;

        /// <summary>Currencies a role starts with, as GameTcpServer.PlayerInfo sends them: gold 1000, diamond 0, bound diamond 100.</summary>
        static readonly int[,] START_PURSE = { { -1, 1000 }, { -2, 0 }, { -4, 100 } };
        /// <summary>How far (world units) a role may stand from goods it picks up.</summary>
        public static float PickRange = 3f;

        readonly GameTcpServer m_server;
        readonly ServerWorld m_world;
        readonly object m_lock = new object();
        readonly Dictionary<string, t_skillBean> m_skills = new Dictionary<string, t_skillBean>();
        readonly Dictionary<int, t_skill_effectBean> m_effects = new Dictionary<int, t_skill_effectBean>();
        readonly Dictionary<int, t_buffBean> m_buffs = new Dictionary<int, t_buffBean>();
        readonly Dictionary<int, t_dropBean> m_drops = new Dictionary<int, t_dropBean>();
        /// <summary>Goods entity id → (item id, count).</summary>
        readonly Dictionary<int, KeyValuePair<int, int>> m_goods = new Dictionary<int, KeyValuePair<int, int>>();
        /// <summary>Role id → currency id → amount.</summary>
        readonly Dictionary<string, Dictionary<int, int>> m_purse = new Dictionary<string, Dictionary<int, int>>();
        /// <summary>Monster id → the entity it bites back.</summary>
        readonly Dictionary<int, int> m_fightBack = new Dictionary<int, int>();
        /// <summary>"entity id:buff id" → how many times it was added (the latest one ticks).</summary>
        readonly Dictionary<string, int> m_buffGen = new Dictionary<string, int>();
        /// <summary>Entity id → until when (UTC ticks) it is in a coma.</summary>
        readonly Dictionary<int, long> m_comaUntil = new Dictionary<int, long>();
        readonly List<Timer> m_timers = new List<Timer>();
        readonly RoleAnswers m_roles;

        public static void Register(GameTcpServer server)
        {
            new CombatAnswers(server);
        }

        CombatAnswers(GameTcpServer server)
        {
            m_server = server;
            m_world = server.World;
            m_roles = new RoleAnswers(server);
            string bundles = Path.Combine(server.ContentFolder, "bundles");
            foreach (t_skillBean row in GameTcpServer.ReadTable<t_skillBean>(bundles, "t_skillBean", (b, d) => b.LoadData(d))) m_skills[row.t_skill_id] = row;
            foreach (t_skill_effectBean row in GameTcpServer.ReadTable<t_skill_effectBean>(bundles, "t_skill_effectBean", (b, d) => b.LoadData(d))) m_effects[row.t_skill_effect_id] = row;
            foreach (t_buffBean row in GameTcpServer.ReadTable<t_buffBean>(bundles, "t_buffBean", (b, d) => b.LoadData(d))) m_buffs[row.t_buff_id] = row;
            foreach (t_dropBean row in GameTcpServer.ReadTable<t_dropBean>(bundles, "t_dropBean", (b, d) => b.LoadData(d))) m_drops[row.t_id] = row;

            server.Answers[(int)Message.ReqUseSkill.MsgID.eMsgID] = UseSkill;
            server.Answers[(int)Message.ReqPickupGoods.MsgID.eMsgID] = Pickup;
            server.Answers[(int)Message.ReqReviveNormal.MsgID.eMsgID] = Revive;
            server.Answers[(int)Message.ReqReviveUseProp.MsgID.eMsgID] = Revive;
            server.Answers[(int)Message.ReqSetPkMode.MsgID.eMsgID] = SetPkMode;
        }

        // ---- requests ----

        void UseSkill(GameSession session, int msgId, byte[] body)
        {
            Message.ReqUseSkill req = GameTcpServer.Deserialize<Message.ReqUseSkill>(body);
            ServerEntity role = m_world.RoleOf(session);
            ServerEntity target = m_world.Get(req.selectTarget);
            t_skillBean skill;
            m_skills.TryGetValue(req.skillID ?? "", out skill);
            string refused = role == null ? "no role" : role.Hp <= 0 ? "caster dead" : skill == null ? "no skill " + req.skillID
                : !role.Skills.Contains(req.skillID) ? "skill " + req.skillID + " not learnt"
                : target == null || !target.IsDefender || target.MapId != role.MapId ? "no target " + req.selectTarget
                : target.Hp <= 0 ? "target dead"
                : Distance(role, target) > skill.t_distance / 100f + 1f ? "target out of range" : null;
            if (refused != null)
            {
                GameTcpServer.Log("combat: skill " + req.skillID + " from " + (role != null ? role.Name : "?") + " refused: " + refused);
                return;
            }
            GameTcpServer.Log("combat: " + role.Name + " uses skill " + req.skillID + " (" + skill.t_name + ") on " + target);
            Cast(role, target, skill, session, req.dir);
        }

        void Pickup(GameSession session, int msgId, byte[] body)
        {
            Message.ReqPickupGoods req = GameTcpServer.Deserialize<Message.ReqPickupGoods>(body);
            ServerEntity role = m_world.RoleOf(session);
            ServerEntity goods = m_world.Get(req.entityId);
            KeyValuePair<int, int> item;
            lock (m_lock)
            {
                if (!m_goods.TryGetValue(req.entityId, out item)) item = new KeyValuePair<int, int>(goods != null ? goods.TemplateId : 0, 1);
            }
            string refused = role == null ? "no role" : goods == null || goods.Kind != EntityKind.Goods ? "no goods " + req.entityId
                : goods.Owners.Count > 0 && !goods.Owners.Contains(role.RoleId) ? "not the owner"
                : Distance(role, goods) > PickRange ? "too far" : null;
            if (refused != null)
            {
                GameTcpServer.Log("combat: pick-up of " + req.entityId + " refused: " + refused);
                return;
            }
            if (m_world.Remove(goods.Id) == null)
            {
                return;
            }
            lock (m_lock)
            {
                m_goods.Remove(goods.Id);
            }
            GameTcpServer.Log("combat: " + role.Name + " picks up " + goods + ": item " + item.Key + " x" + item.Value);
            session.Send(RES_PICKUP_ITEM, new Message.ResPickupItem { entityId = goods.Id });
            if (item.Key == -1 || item.Key == -2 || item.Key == -4)
            {
                int total;
                lock (m_lock)
                {
                    Dictionary<int, int> purse;
                    if (!m_purse.TryGetValue(role.RoleId, out purse))
                    {
                        purse = new Dictionary<int, int>();
                        for (int i = 0; i < START_PURSE.GetLength(0); i++) purse[START_PURSE[i, 0]] = START_PURSE[i, 1];
                        m_purse[role.RoleId] = purse;
                    }
                    int had;
                    purse.TryGetValue(item.Key, out had);
                    total = had + item.Value;
                    purse[item.Key] = total;
                }
                GameTcpServer.Log("combat: currency " + item.Key + " of " + role.Name + " is now " + total);
                session.Send(RES_CURRENCY_CHANGED, new Message.ResCurrencyChanged { Currency = item.Key, value = total });
            }
            else
            {
                AiAnswers.AddItem(session, item.Key, item.Value);
            }
        }

        void Revive(GameSession session, int msgId, byte[] body)
        {
            // ReqReviveNormal and ReqReviveUseProp carry the same field.
            Message.ReqReviveNormal req = GameTcpServer.Deserialize<Message.ReqReviveNormal>(body);
            ServerEntity role = m_world.RoleOf(session);
            if (role == null || role.Id != req.entityId || role.Hp > 0)
            {
                GameTcpServer.Log("combat: revive of " + req.entityId + " refused: " + (role == null || role.Id != req.entityId ? "not the role" : "alive"));
                return;
            }
            m_world.ChangeHp(role, role.MaxHp - role.Hp);
            GameTcpServer.Log("combat: " + role.Name + " revives (" + (msgId == (int)Message.ReqReviveNormal.MsgID.eMsgID ? "normal" : "in place") + ") with " + role.Hp + " HP");
            m_world.SendToMap(role.MapId, RES_REVIVE, TYPE_BINARY, Binary(w => w.Write(role.Id)), null);
        }

        void SetPkMode(GameSession session, int msgId, byte[] body)
        {
            Message.ReqSetPkMode req = GameTcpServer.Deserialize<Message.ReqSetPkMode>(body);
            GameTcpServer.Log("combat: PK mode " + req.modeId);
            session.Send(RES_PKMODE, GameTcpServer.TYPE_BINARY, Binary(w => w.Write((short)req.modeId)));
        }

        // ---- rules ----

        void Cast(ServerEntity attacker, ServerEntity target, t_skillBean skill, GameSession caster, Message.KVector3 dir)
        {
            float dx = dir != null ? dir.x : target.X - attacker.X, dy = dir != null ? dir.y : 0, dz = dir != null ? dir.z : target.Z - attacker.Z;
            m_world.SendToMap(attacker.MapId, RES_USE_SKILL, TYPE_BINARY, Binary(w =>
            {
                w.Write(attacker.Id);
                w.Write(target.Id);
                w.Write(attacker.X); w.Write(attacker.Y); w.Write(attacker.Z);
                w.Write(dx); w.Write(dy); w.Write(dz);
                WriteString(w, skill.t_skill_id);
            }), caster);
            Later(skill.t_delay, () =>
            {
                foreach (string part in (skill.t_effect_id ?? "").Split(';'))
                {
                    int effectId;
                    if (int.TryParse(part, out effectId))
                    {
                        Hit(attacker, target, skill, effectId);
                    }
                }
            });
        }

        void Hit(ServerEntity attacker, ServerEntity target, t_skillBean skill, int effectId)
        {
            float before, damage;
            lock (m_lock)
            {
                if (target.Hp <= 0 || attacker.Hp <= 0 || m_world.Get(target.Id) == null)
                {
                    return;
                }
                int atkDown, atkUp, defDown, defUp;
                Attack(attacker, out atkDown, out atkUp);
                Defence(target, out defDown, out defUp);
                damage = Math.Max(1f, (float)Math.Round((atkDown + atkUp) / 2f * skill.t_skill_power / 100f - (defDown + defUp) / 2f));
                before = target.Hp;
                target.Hp = Math.Max(0f, before - damage);
            }
            GameTcpServer.Log("combat: effect " + effectId + " of " + attacker.Name + " hits " + target + " for " + damage + ": HP " + before + " -> " + target.Hp + "/" + target.MaxHp);
            m_world.SendToMap(target.MapId, RES_USE_EFFECT, TYPE_BINARY, Binary(w =>
            {
                w.Write(attacker.Id);
                w.Write(effectId);
                w.Write(target.Id);
                w.Write(target.MaxHp);       // CBattleService.ResUseEffect: the defender's HP (maximum)
                w.Write(-damage);            // current HP change
                w.Write(before);             // current HP before the change
                w.Write((short)0);           // 0 normal, 1 critical, 2 one-hit kill
                w.Write(0f);                 // the attacker's own HP change
            }), null);
            if (target.Hp <= 0)
            {
                Die(target, attacker, "");
                return;
            }
            t_skill_effectBean effect;
            if (m_effects.TryGetValue(effectId, out effect) && !string.IsNullOrEmpty(effect.t_buff))
            {
                foreach (string part in effect.t_buff.Split('+', ';'))
                {
                    int buffId;
                    t_buffBean buff;
                    if (int.TryParse(part, out buffId) && m_buffs.TryGetValue(buffId, out buff))
                    {
                        AddBuff(target, attacker, buff);
                    }
                }
            }
            if (target.Kind == EntityKind.Monster)
            {
                FightBack(target, attacker);
            }
        }

        void AddBuff(ServerEntity target, ServerEntity source, t_buffBean buff)
        {
            // A buff added again starts over: the ticks and the end of the earlier one are dropped.
            string key = target.Id + ":" + buff.t_buff_id;
            int generation;
            lock (m_lock)
            {
                m_buffGen.TryGetValue(key, out generation);
                m_buffGen[key] = ++generation;
            }
            Func<bool> current = () => { lock (m_lock) return m_buffGen[key] == generation && m_world.Get(target.Id) != null; };
            GameTcpServer.Log("combat: buff " + buff.t_buff_id + " (" + buff.t_buff_name + ") on " + target + " for " + buff.t_buff_during + " ms");
            m_world.SendToMap(target.MapId, RES_ADD_BUFF, TYPE_BINARY, Binary(w => { w.Write(buff.t_buff_id); w.Write(target.Id); w.Write(buff.t_buff_during); }), null);
            if (buff.t_buff_type == 3)
            {
                Coma(target, buff);
            }
            float tick;
            float.TryParse((buff.t_buff_value ?? "").Split('+')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tick);
            int ticks = buff.t_buff_gap > 0 && tick != 0 ? buff.t_buff_during / buff.t_buff_gap : 0;
            Action end = () =>
            {
                if (!current()) return;
                GameTcpServer.Log("combat: buff " + buff.t_buff_id + " ends on " + target.Id);
                m_world.SendToMap(target.MapId, RES_REMOVE_BUFF, TYPE_BINARY, Binary(w => { w.Write(buff.t_buff_id); w.Write(target.Id); }), null);
            };
            // Ticks every t_buff_gap ms, one after the other; the end comes after the last one.
            Action<int> next = null;
            next = i => Later(buff.t_buff_gap, () =>
            {
                if (!current()) return;
                float change;
                lock (m_lock)
                {
                    if (target.Hp <= 0) return;
                    change = -Math.Min(tick, target.Hp);
                    target.Hp += change;
                }
                GameTcpServer.Log("combat: buff " + buff.t_buff_id + " ticks " + change + " on " + target.Id + ": HP " + target.Hp);
                m_world.SendToMap(target.MapId, RES_BUFF_CHANGE_BLOOD, TYPE_BINARY, Binary(w => { w.Write(target.Id); w.Write(change); }), null);
                if (target.Hp <= 0) Die(target, source, buff.t_buff_id.ToString());
                if (i < ticks) next(i + 1); else end();
            });
            if (ticks > 0) next(1); else Later(buff.t_buff_during, end);
        }

        /// <summary>A stun: the target is in a coma for the buff's time, its Attack and Move marks on meanwhile.</summary>
        void Coma(ServerEntity target, t_buffBean buff)
        {
            long until = DateTime.UtcNow.AddMilliseconds(buff.t_buff_during).Ticks;
            lock (m_lock)
            {
                m_comaUntil[target.Id] = until;
            }
            GameTcpServer.Log("combat: " + target + " is in a coma for " + buff.t_buff_during + " ms");
            m_world.SendToMap(target.MapId, RES_COMA, TYPE_BINARY, Binary(w =>
            {
                w.Write(target.Id);
                WriteString(w, buff.t_buff_during + "+" + buff.t_buff_value + "+" + buff.t_buff_addEffect);
            }), null);
            // isAdd 0 adds, 1 removes; the marks: Attack (2), Move (3)
            Action<short> marks = isAdd => m_world.SendToMap(target.MapId, RES_CHANGE_MARK, TYPE_BINARY,
                Binary(w => { w.Write(target.Id); w.Write(isAdd); w.Write((short)2); w.Write((short)2); w.Write((short)3); }), null);
            marks(0);
            Later(buff.t_buff_during, () =>
            {
                lock (m_lock)
                {
                    if (m_comaUntil[target.Id] != until) return;   // a later stun goes on
                }
                GameTcpServer.Log("combat: " + target.Id + " wakes from its coma");
                marks(1);
            });
        }

        bool InComa(ServerEntity e)
        {
            long until;
            lock (m_lock)
            {
                return m_comaUntil.TryGetValue(e.Id, out until) && DateTime.UtcNow.Ticks < until;
            }
        }

        /// <summary>The monster bites its attacker with its first skill every t_trigger ms while both live and stay close.</summary>
        void FightBack(ServerEntity monster, ServerEntity enemy)
        {
            t_skillBean skill = monster.Skills.Count > 0 && m_skills.ContainsKey(monster.Skills[0]) ? m_skills[monster.Skills[0]] : null;
            t_monsterBean row;
            m_world.Monsters.TryGetValue(monster.TemplateId, out row);
            if (skill == null || row == null)
            {
                return;
            }
            lock (m_lock)
            {
                int current;
                if (m_fightBack.TryGetValue(monster.Id, out current) && current == enemy.Id) return;
                m_fightBack[monster.Id] = enemy.Id;
            }
            string[] trigger = (skill.t_trigger ?? "").Split('+');
            int cd = trigger.Length > 1 ? int.Parse(trigger[1]) : 1500;
            Action bite = null;
            bite = () =>
            {
                lock (m_lock)
                {
                    int current;
                    if (!m_fightBack.TryGetValue(monster.Id, out current) || current != enemy.Id) return;
                    if (monster.Hp <= 0 || enemy.Hp <= 0 || m_world.Get(monster.Id) == null || m_world.Get(enemy.Id) == null
                        || enemy.MapId != monster.MapId || Distance(monster, enemy) > row.t_pursue_range / 100f)
                    {
                        m_fightBack.Remove(monster.Id);
                        return;
                    }
                }
                if (Distance(monster, enemy) <= skill.t_distance / 100f + 1f && !InComa(monster))
                {
                    Cast(monster, enemy, skill, null, null);
                }
                Later(cd, bite);
            };
            Later(cd, bite);
        }

        void Die(ServerEntity dead, ServerEntity killer, string buffId)
        {
            lock (m_lock)
            {
                m_fightBack.Remove(dead.Id);
            }
            GameTcpServer.Log("combat: " + dead + " killed by " + killer.Name + (buffId != "" ? " (buff " + buffId + ")" : ""));
            m_world.SendToMap(dead.MapId, RES_DEAD, TYPE_BINARY, Binary(w => { w.Write(dead.Id); w.Write(killer.Id); WriteString(w, killer.Name); WriteString(w, buffId); }), null);
            if (dead.Kind != EntityKind.Monster)
            {
                return;
            }
            t_monsterBean row;
            m_world.Monsters.TryGetValue(dead.TemplateId, out row);
            if (row != null && killer.Session != null)
            {
                m_roles.AddExp(killer.Session, killer, row.t_experience_value);
            }
            t_dropBean drop;
            if (m_drops.TryGetValue(dead.TemplateId, out drop))
            {
                // The drop lands beside the corpse on the killer's side (at most 1 unit off), items 0.3 apart.
                float dx = killer.X - dead.X, dz = killer.Z - dead.Z, d = (float)Math.Sqrt(dx * dx + dz * dz);
                float step = d > 0.01f ? Math.Min(1f, d / 2f) / d : 0f;
                float x0 = dead.X + dx * step, z0 = dead.Z + dz * step;
                int n = 0;
                foreach (string entry in (drop.t_item_id ?? "").Split(';'))
                {
                    string[] parts = entry.Split('+');
                    int itemId, count = 1;
                    if (!int.TryParse(parts[0], out itemId) || (parts.Length > 1 && !int.TryParse(parts[1], out count))) continue;
                    ServerEntity goods = m_world.NewThing(EntityKind.Goods, itemId, dead.MapId, x0 + 0.3f * n++, z0);
                    goods.Dropper = dead.Id;
                    if (!string.IsNullOrEmpty(killer.RoleId)) goods.Owners.Add(killer.RoleId);
                    goods.Id = m_server.NewEntityId();
                    lock (m_lock)
                    {
                        m_goods[goods.Id] = new KeyValuePair<int, int>(itemId, count);
                    }
                    m_world.Add(goods);
                    GameTcpServer.Log("combat: " + dead.Name + " drops item " + itemId + " x" + count + " (goods " + goods.Id + ")");
                }
            }
            Later(row != null ? row.t_corpse_disappear_time : 3000, () => m_world.Remove(dead.Id));
        }

        void Attack(ServerEntity e, out int down, out int up)
        {
            t_monsterBean m;
            t_playerBean p;
            if (e.Kind == EntityKind.Monster && m_world.Monsters.TryGetValue(e.TemplateId, out m)) { down = m.t_attack_down; up = m.t_attack_up; }
            else if (m_server.PlayerRows.TryGetValue(e.TransferLevel + "+" + e.Level, out p)) { down = p.t_attack_down; up = p.t_attack_up; }
            else { down = up = 1; }
        }

        void Defence(ServerEntity e, out int down, out int up)
        {
            t_monsterBean m;
            t_playerBean p;
            if (e.Kind == EntityKind.Monster && m_world.Monsters.TryGetValue(e.TemplateId, out m)) { down = m.t_def_down; up = m.t_def_up; }
            else if (m_server.PlayerRows.TryGetValue(e.TransferLevel + "+" + e.Level, out p)) { down = p.t_def_down; up = p.t_def_up; }
            else { down = up = 0; }
        }

        // ---- helpers ----

        static float Distance(ServerEntity a, ServerEntity b)
        {
            float dx = a.X - b.X, dz = a.Z - b.Z;
            return (float)Math.Sqrt(dx * dx + dz * dz);
        }

        /// <summary>Runs the action after ms on a timer thread (the timer is kept until it fires).</summary>
        void Later(int ms, Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (m_timers) m_timers.Remove(timer);
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    GameTcpServer.Log("combat: " + e);
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            lock (m_timers) m_timers.Add(timer);
            timer.Change(Math.Max(0, ms), Timeout.Infinite);
        }
    }
}
