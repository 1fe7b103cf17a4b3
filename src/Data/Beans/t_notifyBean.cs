/*
 * Stores one notification record and fills it from a DataInputStream by mixing int and string
 * reads in a fixed order. The schedule values are kept as text and never parsed here.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_notifyBean : BaseBin
    {
        private int m_t_id;
		private int m_t_day;
		/// <summary>
		/// Held as a string; this class performs no time parsing or validation.
		/// </summary>
		private string m_t_notify_time;
		private int m_t_title;
		private string m_t_content;
		private string m_t_day_of_week;
		private int m_t_is_const;
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_day
		{
			get { return m_t_day; }
			set { m_t_day = value; }
		}
		public string t_notify_time
		{
			get { return m_t_notify_time; }
			set { m_t_notify_time = value; }
		}
		public int t_title
		{
			get { return m_t_title; }
			set { m_t_title = value; }
		}
		public string t_content
		{
			get { return m_t_content; }
			set { m_t_content = value; }
		}
		public string t_day_of_week
		{
			get { return m_t_day_of_week; }
			set { m_t_day_of_week = value; }
		}
		public int t_is_const
		{
			get { return m_t_is_const; }
			set { m_t_is_const = value; }
		}

        /// <summary>
        /// The alternating ReadInt and ReadUTF calls must follow the record's layout exactly,
        /// because one misplaced read would misinterpret every value after it. A null stream is
        /// skipped.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_day = dis.ReadInt();
				m_t_notify_time = dis.ReadUTF();
				m_t_title = dis.ReadInt();
				m_t_content = dis.ReadUTF();
				m_t_day_of_week = dis.ReadUTF();
				m_t_is_const = dis.ReadInt();
            }
        }

    }
	
}
