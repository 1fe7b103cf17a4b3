/*
 * Holds one lottery record made only of ints. LoadData reads six values with ReadInt in
 * declaration order, from t_id to t_total_point, and leaves them unchanged when the stream is
 * null.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_lotteryBean : BaseBin
    {
        private int m_t_id;
        private int m_t_price;
        private int m_t_total_price;
        private int m_t_point;
        private int m_t_reset_price;
        private int m_t_total_point;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_price
        {
            get { return m_t_price; }
            set { m_t_price = value; }
        }
        public int t_total_price
        {
            get { return m_t_total_price; }
            set { m_t_total_price = value; }
        }
        public int t_point
        {
            get { return m_t_point; }
            set { m_t_point = value; }
        }
        public int t_reset_price
        {
            get { return m_t_reset_price; }
            set { m_t_reset_price = value; }
        }
        public int t_total_point
        {
            get { return m_t_total_point; }
            set { m_t_total_point = value; }
        }

        /// <summary>
        /// With no strings in the record, each call reads one int. The six calls must stay in this
        /// order, since reordering them would silently swap pairs such as t_price and
        /// t_total_price, or t_point and t_total_point.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_price = dis.ReadInt();
                m_t_total_price = dis.ReadInt();
                m_t_point = dis.ReadInt();
                m_t_reset_price = dis.ReadInt();
                m_t_total_point = dis.ReadInt();
            }
        }
    }
}
