using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// Holds one t_diamond_set record of an integer t_id followed by three strings, filled by
	/// LoadData in that sequence and exposed through the properties.
	/// </summary>
	public class t_diamond_setBean : BaseBin
	{
		private int m_t_id;

		public t_diamond_setBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_name { get; set; }
		public string t_property { get; set; }
		public string t_condition { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_property = dis.ReadUTF();
				t_condition = dis.ReadUTF();
			}
		}
	}
}
