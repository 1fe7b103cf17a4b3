/*
 * Holds one t_drop record, with integer columns in backing fields and strings as auto-properties.
 * LoadData reads them from a binary stream in a fixed sequence of int, int, string, int, int,
 * string.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_dropBean : BaseBin
	{
		private int m_t_id;
		private int m_t_drop_mode;
		private int m_t_power_time;
		private int m_t_clear_time;

		public t_dropBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int  t_drop_mode
		{
			get { return m_t_drop_mode; }
			set { m_t_drop_mode = value; }
		}

		public string t_item_id { get; set; }
		public int  t_power_time
		{
			get { return m_t_power_time; }
			set { m_t_power_time = value; }
		}

		public int  t_clear_time
		{
			get { return m_t_clear_time; }
			set { m_t_clear_time = value; }
		}

		public string t_drop_size { get; set; }

		/// <summary>
		/// A null stream leaves the values unchanged. Otherwise every member is assigned, so a
		/// reused instance is fully overwritten.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				// Because the two strings t_item_id and t_drop_size split the integers, their
				// positions in this sequence must stay exactly as the stream lays them out.
				m_t_id = dis.ReadInt();
				m_t_drop_mode = dis.ReadInt();
				t_item_id = dis.ReadUTF();
				m_t_power_time = dis.ReadInt();
				m_t_clear_time = dis.ReadInt();
				t_drop_size = dis.ReadUTF();
			}
		}
	}
}
