/*
 * Holds one shop entry: an integer id, a string for items and quantities, and an integer point
 * cost, read from a stream in that order.
 */
namespace Data.Beans
{
    public class t_hang_shopBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_point_cost;

        public t_hang_shopBean()
        {
        }

///		/// 
///		/// 商店id
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 商品数量
///		/// 商品数量
///		/// 
        public string t_item_number { get; set; }

///		/// 
///		/// 花费积分
///		/// 
        public int t_point_cost { get { return m_t_point_cost; } set { m_t_point_cost = value; } }

        /// <summary>
        /// A null stream leaves t_item_number null and both integers 0 on a new instance.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_item_number = dis.ReadUTF();
                m_t_point_cost = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
