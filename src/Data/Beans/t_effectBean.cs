using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// Holds one t_effect record: LoadData reads two integers, three strings and then three more
	/// integers from a binary stream into backing fields and auto-properties. The properties expose
	/// those values afterward.
	/// </summary>
	public class t_effectBean : BaseBin
	{
		private int m_t_id;
		private int m_t_time;
		private int m_t_first;
		private int m_t_zoom;
		private int m_t_ingore_showmode;

		public t_effectBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int  t_time
		{
			get { return m_t_time; }
			set { m_t_time = value; }
		}

		public string t_offset { get; set; }
		public string t_point { get; set; }
		public string t_resource { get; set; }
		public int  t_first
		{
			get { return m_t_first; }
			set { m_t_first = value; }
		}

		public int  t_zoom
		{
			get { return m_t_zoom; }
			set { m_t_zoom = value; }
		}

		public int  t_ingore_showmode
		{
			get { return m_t_ingore_showmode; }
			set { m_t_ingore_showmode = value; }
		}

		/// <summary>
		/// A null stream is ignored and the values stay as they were. Otherwise all eight members
		/// are overwritten in the fixed sequence below.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_time = dis.ReadInt();
				// The three strings t_offset, t_point and t_resource sit between the integer
				// groups, so their block must stay at this position.
				t_offset = dis.ReadUTF();
				t_point = dis.ReadUTF();
				t_resource = dis.ReadUTF();
				m_t_first = dis.ReadInt();
				m_t_zoom = dis.ReadInt();
				// The name is spelled t_ingore_showmode, and code referring to it must use that
				// exact spelling.
				m_t_ingore_showmode = dis.ReadInt();
			}
		}
	}
}
