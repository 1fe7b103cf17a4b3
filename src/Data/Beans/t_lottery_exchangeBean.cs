/*
 * Holds one lottery exchange record: LoadData reads t_id as an int, t_item as a UTF string, then
 * t_sheet, t_priority and t_point as ints, in that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_lottery_exchangeBean : BaseBin
    {
        private int m_t_id;
        private int m_t_sheet;
        private int m_t_priority;
        private int m_t_point;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /// <summary>
        /// Kept as the raw string read from the stream; it is not parsed here.
        /// </summary>
        public string t_item
        {
            get;
            set;
        }
        public int t_sheet
        {
            get { return m_t_sheet; }
            set { m_t_sheet = value; }
        }
        public int t_priority
        {
            get { return m_t_priority; }
            set { m_t_priority = value; }
        }
        public int t_point
        {
            get { return m_t_point; }
            set { m_t_point = value; }
        }

        /// <summary>
        /// A null stream skips every read and leaves the previous values in place.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_item = dis.ReadUTF();
                m_t_sheet = dis.ReadInt();
                m_t_priority = dis.ReadInt();
                m_t_point = dis.ReadInt();
            }
        }
    }
}
