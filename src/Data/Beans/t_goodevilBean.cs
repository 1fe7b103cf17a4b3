/*
 * Holds one row keyed by t_id that pairs a range string and an integer level with drop and
 * name-colour strings. LoadData reads the id, t_range and t_goodevil_die, then four more strings,
 * from the stream.
 */
namespace Data.Beans
{
    public class t_goodevilBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_goodevil_die;

        public t_goodevilBean()
        {
        }

///		/// 
///		/// ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 范围
///		/// 
        public string t_range { get; set; }

///		/// 
///		/// 恶名死亡等级
///		/// 
        public int t_goodevil_die { get { return m_t_goodevil_die; } set { m_t_goodevil_die = value; } }

///		/// 
///		/// 恶名范围掉落道具权重
///		/// 
        public string t_drop_weight { get; set; }

///		/// 
///		/// 名字颜色
///		/// 
        public string t_name_color { get; set; }

///		/// 
///		/// 名字暗色
///		/// 
        public string t_name_colortwo { get; set; }

///		/// 
///		/// 道具掉落概率
///		/// 
        public string t_drop_probability { get; set; }

        /// <summary>
        /// The weights, both colours and the probability are strings read back to back, so their
        /// order is the only thing that keeps each value in its own property. All of them are
        /// stored as raw text and none is converted to a number or colour here.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_range = dis.ReadUTF();
                m_t_goodevil_die = dis.ReadInt();
                t_drop_weight = dis.ReadUTF();
                t_name_color = dis.ReadUTF();
                t_name_colortwo = dis.ReadUTF();
                t_drop_probability = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
