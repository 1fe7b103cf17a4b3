/*
 * Holds one t_dynamic_award record: an integer key named t_dynamic and one string, t_award, read
 * in that sequence by LoadData.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_dynamic_awardBean : BaseBin
	{
		private int m_t_dynamic;

		public t_dynamic_awardBean()
		{
		}

		public int t_dynamic
		{
			get { return m_t_dynamic; }
			set { m_t_dynamic = value; }
		}

		public string t_award { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_dynamic = dis.ReadInt();
				t_award = dis.ReadUTF();
			}
		}
	}
}
