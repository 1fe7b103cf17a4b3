/*
 * Holds one guild level row: three integers (id, build value and a count) and six string columns
 * for donations, skills, dungeon ids, reward and contribution bonuses, and linked tasks. LoadData
 * reads all nine values from a stream in declaration order.
 */
namespace Data.Beans
{
    public class t_guildBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_build_value;
        private int m_t_build_number;

        public t_guildBean()
        {
        }

///		/// 
///		/// 军团等级id
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 建设值
///		/// 
        public int t_build_value { get { return m_t_build_value; } set { m_t_build_value = value; } }

///		/// 
///		/// 军团贡献度ID1的次数
///		/// 
        public string t_build_donation { get; set; }

///		/// 
///		/// 碎片数量
///		/// 
        public int t_build_number { get { return m_t_build_number; } set { m_t_build_number = value; } }

///		/// 
///		/// 技能ID1的开启
///		/// 
        public string t_build_skill { get; set; }

///		/// 
///		/// 副本ID
///		/// 
        public string t_dungeon_id { get; set; }

///		/// 
///		/// 个人奖励加成（%）
///		/// 
        public string t_dungeon_reward { get; set; }

///		/// 
///		/// 个人贡献度加成（%）
///		/// 
        public string t_dungeon_devote { get; set; }

///		/// 
///		/// 关联任务
///		/// 
        public string t_task_id { get; set; }

        /// <summary>
        /// t_build_number is read between two build strings rather than with the other integers, so
        /// the stream holds int, int, string, int and then five strings. The percentage bonuses
        /// stay as text because nothing is converted to a number while loading.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_build_value = dis.ReadInt();
                t_build_donation = dis.ReadUTF();
                m_t_build_number = dis.ReadInt();
                t_build_skill = dis.ReadUTF();
                t_dungeon_id = dis.ReadUTF();
                t_dungeon_reward = dis.ReadUTF();
                t_dungeon_devote = dis.ReadUTF();
                t_task_id = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
