/*
 * Holds one t_fly record: an integer t_id followed by four strings, read in that sequence by
 * LoadData, which skips all reads for a null stream.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_flyBean : BaseBin
	{
		private int m_t_id;

		public t_flyBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_path { get; set; }
		public string t_animations { get; set; }
		public string t_model { get; set; }
		public string t_effect { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_path = dis.ReadUTF();
				t_animations = dis.ReadUTF();
				t_model = dis.ReadUTF();
				t_effect = dis.ReadUTF();
			}
		}
	}
}
