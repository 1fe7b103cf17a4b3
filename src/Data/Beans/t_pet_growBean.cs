/*
 * Stores one pet-growth record read from a DataInputStream. Ints such as level and costs sit in
 * backing fields, and descriptive values are string auto-properties read in a fixed sequence.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_pet_growBean : BaseBin
    {
        private int m_t_pet_level;
		private int m_t_pet_copper;
		private int m_t_pet_tool;
		private int m_t_pet_number;
		private int m_t_pet_feed;
		private int m_t_pet_exp;
		public int t_pet_level
		{
			get { return m_t_pet_level; }
			set { m_t_pet_level = value; }
		}
		public int t_pet_copper
		{
			get { return m_t_pet_copper; }
			set { m_t_pet_copper = value; }
		}
		public int t_pet_tool
		{
			get { return m_t_pet_tool; }
			set { m_t_pet_tool = value; }
		}
		public int t_pet_number
		{
			get { return m_t_pet_number; }
			set { m_t_pet_number = value; }
		}
		public int t_pet_feed
		{
			get { return m_t_pet_feed; }
			set { m_t_pet_feed = value; }
		}
		/// <summary>
		/// Kept as raw text; this class never interprets it as a number or a list.
		/// </summary>
		public string t_pet_multiplying
		{
			get; set;
		}
		public int t_pet_exp
		{
			get { return m_t_pet_exp; }
			set { m_t_pet_exp = value; }
		}
		public string t_pet_property
		{
			get; set;
		}
		public string t_mount_small
		{
			get; set;
		}
		public string t_mount_big
		{
			get; set;
		}

        /// <summary>
        /// Reads five ints, a string, an int and three strings. The order is the record layout, so
        /// moving t_pet_multiplying's read would push the t_pet_exp int onto the wrong slot.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_pet_level = dis.ReadInt();
				m_t_pet_copper = dis.ReadInt();
				m_t_pet_tool = dis.ReadInt();
				m_t_pet_number = dis.ReadInt();
				m_t_pet_feed = dis.ReadInt();
				t_pet_multiplying = dis.ReadUTF();
				m_t_pet_exp = dis.ReadInt();
				t_pet_property = dis.ReadUTF();
				t_mount_small = dis.ReadUTF();
				t_mount_big = dis.ReadUTF();
            }
        }

    }
	
}
