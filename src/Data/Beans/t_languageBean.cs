/*
 * Holds one language record: LoadData reads an int id and then a UTF string into t_id and
 * t_content, and skips both reads when the stream is null.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_languageBean : BaseBin
    {
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public string t_content
        {
            get;
            set;
        }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_content = dis.ReadUTF();
            }
        }
    }
}
