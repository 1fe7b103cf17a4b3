/*
 * Stores one online-reward record, two ints and a string, read from a DataInputStream.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_onlinerewardBean : BaseBin
    {
        private int m_t_id;
		private int m_t_time;
		
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_time
		{
			get { return m_t_time; }
			set { m_t_time = value; }
		}
		public string t_onlineitem
		{
			get; set;
		}

        /// <summary>
        /// Reads t_id, t_time and then t_onlineitem; a null stream leaves all three unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_time = dis.ReadInt();
				t_onlineitem = dis.ReadUTF();
            }
        }

    }
	
}
