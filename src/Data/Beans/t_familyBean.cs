/*
 * Holds one t_family record: an integer key, a name, two integer kinds, two icon strings, an
 * integer t_reroll_time and three button strings. LoadData reads these in that fixed sequence from
 * a binary stream.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_familyBean : BaseBin
	{
		private int m_t_id;
		private int m_t_type;
		private int m_t_activity_kind;
		private int m_t_reroll_time;

		public t_familyBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_name { get; set; }
		public int  t_type
		{
			get { return m_t_type; }
			set { m_t_type = value; }
		}

		public int  t_activity_kind
		{
			get { return m_t_activity_kind; }
			set { m_t_activity_kind = value; }
		}

		public string t_icon { get; set; }
		public string t_icon_set { get; set; }
		public int  t_reroll_time
		{
			get { return m_t_reroll_time; }
			set { m_t_reroll_time = value; }
		}

		public string t_button1 { get; set; }
		public string t_button2 { get; set; }
		public string t_button3 { get; set; }

		/// <summary>
		/// Skips all reads for a null stream. Otherwise it assigns all ten members, so a reused
		/// instance is fully overwritten.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_type = dis.ReadInt();
				m_t_activity_kind = dis.ReadInt();
				t_icon = dis.ReadUTF();
				t_icon_set = dis.ReadUTF();
				m_t_reroll_time = dis.ReadInt();
				// The button strings are read last, in the sequence 1, 2, 3, and swapping them
				// would swap the values they hold.
				t_button1 = dis.ReadUTF();
				t_button2 = dis.ReadUTF();
				t_button3 = dis.ReadUTF();
			}
		}
	}
}
