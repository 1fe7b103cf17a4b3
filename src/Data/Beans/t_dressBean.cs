/*
 * Holds one t_dress record: an integer key named t_dress_id followed by seven strings. LoadData
 * reads them in that sequence from a binary stream, and the properties expose them.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_dressBean : BaseBin
	{
		private int m_t_dress_id;

		public t_dressBean()
		{
		}

		public int t_dress_id
		{
			get { return m_t_dress_id; }
			set { m_t_dress_id = value; }
		}

		public string t_dress_point { get; set; }
		public string t_dress_point_fight { get; set; }
		public string t_dress_model { get; set; }
		public string t_dress_modeltidai { get; set; }
		public string t_dress_mat_name { get; set; }
		public string t_dress_material { get; set; }
		public string t_dress_effect { get; set; }

		/// <summary>
		/// Here the key is t_dress_id rather than t_id, and it is the only integer read. Skipping
		/// the null stream leaves the record as it was.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_dress_id = dis.ReadInt();
				t_dress_point = dis.ReadUTF();
				t_dress_point_fight = dis.ReadUTF();
				t_dress_model = dis.ReadUTF();
				t_dress_modeltidai = dis.ReadUTF();
				t_dress_mat_name = dis.ReadUTF();
				t_dress_material = dis.ReadUTF();
				t_dress_effect = dis.ReadUTF();
			}
		}
	}
}
