/*
 * Holds one t_facade record keyed by t_facade_id. LoadData reads three integers, two strings and
 * three more integers from a binary stream, in that sequence, into backing fields and
 * auto-properties, and the properties expose the values afterward.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_facadeBean : BaseBin
	{
		private int m_t_facade_id;
		private int m_t_facade_job;
		private int m_t_facade_part;
		private int m_t_facade_time;
		private int m_t_facade_change;
		private int m_t_facade_dress;

		public t_facadeBean()
		{
		}

		public int t_facade_id
		{
			get { return m_t_facade_id; }
			set { m_t_facade_id = value; }
		}

		public int  t_facade_job
		{
			get { return m_t_facade_job; }
			set { m_t_facade_job = value; }
		}

		public int  t_facade_part
		{
			get { return m_t_facade_part; }
			set { m_t_facade_part = value; }
		}

		public string t_facade_property { get; set; }
		/// <summary>
		/// This is the one property named with a capital letter, t_facade_Number, and since C# is
		/// case-sensitive every reference must match that case.
		/// </summary>
		public string t_facade_Number { get; set; }
		public int  t_facade_time
		{
			get { return m_t_facade_time; }
			set { m_t_facade_time = value; }
		}

		public int  t_facade_change
		{
			get { return m_t_facade_change; }
			set { m_t_facade_change = value; }
		}

		public int  t_facade_dress
		{
			get { return m_t_facade_dress; }
			set { m_t_facade_dress = value; }
		}

		/// <summary>
		/// A null stream leaves the record unchanged, and the string pair must stay between the two
		/// integer groups to match the layout.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_facade_id = dis.ReadInt();
				m_t_facade_job = dis.ReadInt();
				m_t_facade_part = dis.ReadInt();
				t_facade_property = dis.ReadUTF();
				t_facade_Number = dis.ReadUTF();
				m_t_facade_time = dis.ReadInt();
				m_t_facade_change = dis.ReadInt();
				m_t_facade_dress = dis.ReadInt();
			}
		}
	}
}
