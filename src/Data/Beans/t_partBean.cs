/*
 * Stores one part-level record read from a DataInputStream. Unlike most records, it begins with a
 * string rather than an int, followed by five ints and a closing string.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_partBean : BaseBin
    {
        private int m_t_part_lv;
		private int m_t_part_expneed;
		private int m_t_part_lvneed;
		private int m_t_part_exp;
		private int m_t_part_goldneed;
		
		/// <summary>
		/// A string auto-property, and the first value LoadData reads, so the record starts with
		/// text.
		/// </summary>
		public string t_part_level
		{
			get; set;
		}
		public int t_part_lv
		{
			get { return m_t_part_lv; }
			set { m_t_part_lv = value; }
		}
		public int t_part_expneed
		{
			get { return m_t_part_expneed; }
			set { m_t_part_expneed = value; }
		}
		public int t_part_lvneed
		{
			get { return m_t_part_lvneed; }
			set { m_t_part_lvneed = value; }
		}
		public int t_part_exp
		{
			get { return m_t_part_exp; }
			set { m_t_part_exp = value; }
		}
		public int t_part_goldneed
		{
			get { return m_t_part_goldneed; }
			set { m_t_part_goldneed = value; }
		}
		public string t_part_power
		{
			get; set;
		}

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // The leading ReadUTF must stay first. If an int read were placed before it, the
                // whole record would be misread from the start.
                t_part_level = dis.ReadUTF();
				m_t_part_lv = dis.ReadInt();
				m_t_part_expneed = dis.ReadInt();
				m_t_part_lvneed = dis.ReadInt();
				m_t_part_exp = dis.ReadInt();
				m_t_part_goldneed = dis.ReadInt();
				t_part_power = dis.ReadUTF();
            }
        }

    }
	
}
