/*
 * Holds one red-packet row: an integer id, a reward string and two integer prices. They are loaded
 * from a stream in the order id, reward, then the two costs.
 */
namespace Data.Beans
{
    public class t_gift_backBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_cost_tongbi;
        private int m_t_cost_yuanbao;

        public t_gift_backBean()
        {
        }

///		/// 
///		/// 红包ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 红包内容
///		/// 
        public string t_reward { get; set; }

///		/// 
///		/// 购买消耗仙币
///		/// 
        public int t_cost_tongbi { get { return m_t_cost_tongbi; } set { m_t_cost_tongbi = value; } }

///		/// 
///		/// 购买消耗元宝
///		/// 
        public int t_cost_yuanbao { get { return m_t_cost_yuanbao; } set { m_t_cost_yuanbao = value; } }

        /// <summary>
        /// The two cost integers are adjacent and have the same type. If they were swapped in the
        /// stream, the load would still succeed and would silently exchange the two prices.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_reward = dis.ReadUTF();
                m_t_cost_tongbi = dis.ReadInt();
                m_t_cost_yuanbao = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
