/*
 * Holds one lottery list record of three ints read in order into t_id, t_items and t_priority.
 * Unlike in t_jackpotBean, t_items here is read with ReadInt, so it holds a single number rather
 * than text.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_lottery_listBean : BaseBin
    {
        private int m_t_id;
        private int m_t_items;
        private int m_t_priority;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_items
        {
            get { return m_t_items; }
            set { m_t_items = value; }
        }
        public int t_priority
        {
            get { return m_t_priority; }
            set { m_t_priority = value; }
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_items = dis.ReadInt();
                m_t_priority = dis.ReadInt();
            }
        }
    }
}
