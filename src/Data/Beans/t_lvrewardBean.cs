/*
 * Holds one level-reward record: LoadData reads t_id, t_biglevel and t_smalllevel as ints and then
 * t_onlineitem as a UTF string, and reads nothing when the stream is null.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_lvrewardBean : BaseBin
    {
        private int m_t_id;
        private int m_t_biglevel;
        private int m_t_smalllevel;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_biglevel
        {
            get { return m_t_biglevel; }
            set { m_t_biglevel = value; }
        }
        public int t_smalllevel
        {
            get { return m_t_smalllevel; }
            set { m_t_smalllevel = value; }
        }
        /// <summary>
        /// Kept as the raw text from the stream; any structure in it is left to callers.
        /// </summary>
        public string t_onlineitem
        {
            get;
            set;
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_biglevel = dis.ReadInt();
                m_t_smalllevel = dis.ReadInt();
                t_onlineitem = dis.ReadUTF();
            }
        }
    }
}
