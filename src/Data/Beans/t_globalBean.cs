/*
 * Holds one global setting: an integer id, a string value and a spare integer, which LoadData
 * reads from a stream in that order.
 */
namespace Data.Beans
{
    public class t_globalBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_int_param;

        public t_globalBean()
        {
        }

///		/// 
///		/// 全局设置ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 数据
///		/// 
        public string t_string_param { get; set; }

///		/// 
///		/// 数据(备用)
///		/// 
        public int t_int_param { get { return m_t_int_param; } set { m_t_int_param = value; } }

        /// <summary>
        /// With a null stream nothing is read, so on a fresh instance t_string_param stays null and
        /// both integers stay 0.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_string_param = dis.ReadUTF();
                m_t_int_param = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
