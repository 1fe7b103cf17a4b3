/*
 * Holds one slot row: an id and position, an unlock condition string, three integer text
 * references and a jump string. LoadData reads them from a stream in a fixed order.
 */
namespace Data.Beans
{
    public class t_grooveBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_place;
        private int m_t_condition_describle;
        private int m_t_groove_notice;
        private int m_t_groove_havenotice;

        public t_grooveBean()
        {
        }

        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 位置
///		/// 
        public int t_place { get { return m_t_place; } set { m_t_place = value; } }

///		/// 
///		/// 解锁条件
///		/// 
        public string t_condition { get; set; }

///		/// 
///		/// 未解锁描述
///		/// 
        public int t_condition_describle { get { return m_t_condition_describle; } set { m_t_condition_describle = value; } }

///		/// 
///		/// 可开启
///		/// 
        public int t_groove_notice { get { return m_t_groove_notice; } set { m_t_groove_notice = value; } }

///		/// 
///		/// 已开启
///		/// 
        public int t_groove_havenotice { get { return m_t_groove_havenotice; } set { m_t_groove_havenotice = value; } }

///		/// 
///		/// 跳转显示
///		/// 
        public string t_groove_go { get; set; }

        /// <summary>
        /// The read order is int, int, string, three ints, then string, and a null stream leaves
        /// every value at its default. t_condition_describle, t_groove_notice and
        /// t_groove_havenotice have the same type, so misordering them would load without error but
        /// swap their meanings.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_place = dis.ReadInt();
                t_condition = dis.ReadUTF();
                m_t_condition_describle = dis.ReadInt();
                m_t_groove_notice = dis.ReadInt();
                m_t_groove_havenotice = dis.ReadInt();
                t_groove_go = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
