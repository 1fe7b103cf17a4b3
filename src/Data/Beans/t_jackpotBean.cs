/*
 * Holds one jackpot record that LoadData reads as an int, a UTF string and an int, in that order.
 * t_items keeps the raw text unparsed, and a null stream leaves every value unchanged.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_jackpotBean : BaseBin
    {
        private int m_t_id;
        private int m_t_priority;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public string t_items
        {
            get;
            set;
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
                t_items = dis.ReadUTF();
                m_t_priority = dis.ReadInt();
            }
        }
    }
}
