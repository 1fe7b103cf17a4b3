/*
 * Holds one row that has no t_id column. Its first stream value is t_dangqianzhi, followed by
 * t_max and the strings t_diji and t_gaoji.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_benedictionBean : BaseBin
	{
		private int m_t_dangqianzhi;
		private int m_t_max;


		public t_benedictionBean()
		{
		}

		public int t_dangqianzhi
		{
			get
			{
				return m_t_dangqianzhi;
			}
			set
			{
				this.m_t_dangqianzhi = value;
			}
		}
		public int t_max
		{
			get
			{
				return m_t_max;
			}
			set
			{
				this.m_t_max = value;
			}
		}
		public string t_diji
		{
			get;set;
		}
		public string t_gaoji
		{
			get;set;
		}


		/// <summary>
		/// Reads two ints and then two strings. Calling it with null changes nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_dangqianzhi = dis.ReadInt();
				m_t_max = dis.ReadInt();
				t_diji = dis.ReadUTF();
				t_gaoji = dis.ReadUTF();
			}
		}
	}
}
