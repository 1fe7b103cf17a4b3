/*
 * Holds one mail record of four ints read in order into t_id, t_topic, t_source and t_content; a
 * null stream leaves them unchanged.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_mailBean : BaseBin
    {
        private int m_t_id;
        private int m_t_topic;
        private int m_t_source;
        private int m_t_content;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_topic
        {
            get { return m_t_topic; }
            set { m_t_topic = value; }
        }
        public int t_source
        {
            get { return m_t_source; }
            set { m_t_source = value; }
        }
        /// <summary>
        /// t_content is an int, read with ReadInt like t_topic, so this record holds no text at
        /// all.
        /// </summary>
        public int t_content
        {
            get { return m_t_content; }
            set { m_t_content = value; }
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_topic = dis.ReadInt();
                m_t_source = dis.ReadInt();
                m_t_content = dis.ReadInt();
            }
        }
    }
}
