/*
 * Holds one item-type record: LoadData reads two ints and then one UTF string into t_id,
 * t_item_bound and t_item_time, in that fixed order, and does nothing when the stream is null.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_item_typeBean : BaseBin
    {
        private int m_t_id;
        private int m_t_item_bound;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_item_bound
        {
            get { return m_t_item_bound; }
            set { m_t_item_bound = value; }
        }
        public string t_item_time
        {
            get;
            set;
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_item_bound = dis.ReadInt();
                t_item_time = dis.ReadUTF();
            }
        }
    }
}
