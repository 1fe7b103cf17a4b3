// [role] Stand-in answers for the role's progression, from the tables (content/bundles/make_tables.py):
// - a kill gives the killer the dead monster's t_experience_value: ResAddExp (1931101, binary: int32 the exp gained);
// - while the role's exp reaches what its level needs (t_player t_exp of "transfer level+level") and a next level's
//   row is there, a level: ResLevelUp (the new level, and the exp change that leaves the rest), ResSetProperty
//   (the new level's HP and attack / defence, as the log-in sends them), ResFightPower (the change of FightPower)
//   and the HP filled up (ServerWorld.ChangeHp);
// - on a new level each t_title row with t_title_get 1 whose t_title_parameter level is reached is gained
//   (ResAddTitle, never expiring) and worn (ResUseTitle to the map, and the role's screen data).
// The server keeps each role's level, exp and titles (PlayerRecord), and the log-in data carries them.
using System.Collections.Generic;
using System.IO;
using Data.Beans;
using static GameServer.GameTcpServer;

namespace GameServer
{
    public class RoleAnswers
    {
        public const int RES_ADD_EXP = 1931101;   // Tower.EEventID.NET_ResAddExp

        readonly GameTcpServer m_server;
        readonly List<t_titleBean> m_titles = new List<t_titleBean>();

        public RoleAnswers(GameTcpServer server)
        {
            m_server = server;
            m_titles.AddRange(ReadTable<t_titleBean>(Path.Combine(server.ContentFolder, "bundles"), "t_titleBean", (b, d) => b.LoadData(d)));
        }

        /// <summary>The fight power of a level (t_player row): HP / 10 plus the attack and defence bounds.</summary>
        public static int FightPower(t_playerBean row)
        {
            return row == null ? 100 : row.t_maxhp / 10 + row.t_attack_up + row.t_attack_down + row.t_def_up + row.t_def_down;
        }

        /// <summary>Exp for the session's role (its entity on the map), then the levels and titles it reaches.</summary>
        public void AddExp(GameSession session, ServerEntity role, int exp)
        {
            PlayerRecord p = session.Player;
            if (p == null || exp <= 0)
            {
                return;
            }
            lock (p)
            {
                p.exp += exp;
                session.Send(RES_ADD_EXP, TYPE_BINARY, Binary(w => w.Write(exp)));
                Log("role: " + p.nickname + " gains " + exp + " exp (" + p.exp + ")");
                t_playerBean row, next;
                while (m_server.PlayerRows.TryGetValue(p.transferLevel + "+" + p.level, out row) && row.t_exp > 0 && p.exp >= row.t_exp
                    && m_server.PlayerRows.TryGetValue(p.transferLevel + "+" + (p.level + 1), out next))
                {
                    p.exp -= row.t_exp;
                    role.Level = ++p.level;
                    role.MaxHp = next.t_maxhp;
                    session.Send((int)Message.ResLevelUp.MsgID.eMsgID, new Message.ResLevelUp { level = p.level, exp = -row.t_exp });
                    Message.ResSetProperty props = new Message.ResSetProperty();
                    AddLevelProperties(props.properties, next);
                    session.Send((int)Message.ResSetProperty.MsgID.eMsgID, props);
                    session.Send((int)Message.ResFightPower.MsgID.eMsgID, new Message.ResFightPower { fightPower = FightPower(next) - FightPower(row) });
                    m_server.World.ChangeHp(role, role.MaxHp - role.Hp);
                    Log("role: " + p.nickname + " reaches level " + p.level + " (" + p.exp + " exp left), fight power " + FightPower(next));
                    GainTitles(session, role);
                }
            }
        }

        void GainTitles(GameSession session, ServerEntity role)
        {
            PlayerRecord p = session.Player;
            foreach (t_titleBean title in m_titles)
            {
                int level;
                if (title.t_title_get != 1 || !int.TryParse(title.t_title_parameter, out level) || p.level < level || p.titles.Contains(title.t_title_id))
                {
                    continue;
                }
                p.titles.Add(title.t_title_id);
                p.title = role.Title = title.t_title_id;
                session.Send((int)Message.ResAddTitle.MsgID.eMsgID, new Message.ResAddTitle { titleId = title.t_title_id, isAdd = true, pastTime = "-1" });
                m_server.World.SendToMap(role.MapId, (int)Message.ResUseTitle.MsgID.eMsgID, new Message.ResUseTitle { entityId = role.Id, titleId = title.t_title_id });
                Log("role: " + p.nickname + " gains and wears title " + title.t_title_id + " (level " + level + ")");
            }
        }
    }
}
