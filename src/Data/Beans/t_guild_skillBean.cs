/*
 * Holds one guild skill row with two integer columns and seven string columns. Unlike the other
 * rows here, its key t_skill_id is a string, so LoadData begins with ReadUTF instead of ReadInt.
 */
namespace Data.Beans
{
    public class t_guild_skillBean : Data.Containers.BaseBin
    {
        /// <summary>
        /// Only the buff id and the contribution cost have backing fields; every other column is a
        /// string auto-property.
        /// </summary>
        private int m_t_skill_buff;
        private int m_t_consume_contribution;

        public t_guild_skillBean()
        {
        }

///		/// 
///		/// 技能ID
///		/// 
        public string t_skill_id { get; set; }

///		/// 
///		/// 技能ID对应的buffId
///		/// 
        public int t_skill_buff { get { return m_t_skill_buff; } set { m_t_skill_buff = value; } }

///		/// 
///		/// 技能描述
///		/// 
        public string t_name { get; set; }

///		/// 
///		/// 技能描述
///		/// 
        public string t_discribe { get; set; }

///		/// 
///		/// 下一级技能描述
///		/// 
        public string t_next_discribe { get; set; }

///		/// 
///		/// 图集
///		/// 
        public string t_icon_atlas { get; set; }

///		/// 
///		/// 图标
///		/// 
        public string t_icon { get; set; }

///		/// 
///		/// 军团贡献消耗
///		/// 
        public int t_consume_contribution { get { return m_t_consume_contribution; } set { m_t_consume_contribution = value; } }

///		/// 
///		/// 开启的军团等级
///		/// 
        public string t_open_level { get; set; }

        /// <summary>
        /// The read order is skill id, buff id, five strings, the cost integer, then t_open_level.
        /// A null stream leaves every string null and both integers 0 on a new instance.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                t_skill_id = dis.ReadUTF();
                m_t_skill_buff = dis.ReadInt();
                t_name = dis.ReadUTF();
                t_discribe = dis.ReadUTF();
                t_next_discribe = dis.ReadUTF();
                t_icon_atlas = dis.ReadUTF();
                t_icon = dis.ReadUTF();
                m_t_consume_contribution = dis.ReadInt();
                t_open_level = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
