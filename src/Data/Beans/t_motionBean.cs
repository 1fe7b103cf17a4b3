/*
 * Stores one motion record of five ints, read in a fixed order from a DataInputStream; nothing is
 * read when the stream is null.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_motionBean : BaseBin
    {
        private int m_t_id;
		private int m_t_exp_bar;
		private int m_t_item;
		private int m_t_exp_level;
		private int m_t_next_id;
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_exp_bar
		{
			get { return m_t_exp_bar; }
			set { m_t_exp_bar = value; }
		}
		public int t_item
		{
			get { return m_t_item; }
			set { m_t_item = value; }
		}
		public int t_exp_level
		{
			get { return m_t_exp_level; }
			set { m_t_exp_level = value; }
		}
		public int t_next_id
		{
			get { return m_t_next_id; }
			set { m_t_next_id = value; }
		}

        /// <summary>
        /// The five ReadInt calls consume consecutive values, so reordering them swaps values
        /// between members. t_next_id is simply stored, and this class never follows it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_exp_bar = dis.ReadInt();
				m_t_item = dis.ReadInt();
				m_t_exp_level = dis.ReadInt();
				m_t_next_id = dis.ReadInt();
            }
        }

    }
	
}
