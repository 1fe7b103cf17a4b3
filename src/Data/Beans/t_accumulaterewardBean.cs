/*
 * Holds one row of reward settings and fills it from a DataInputStream. LoadData reads the columns
 * in declared order: t_id, t_accumulateday, t_accumulateitem, t_accumulateviplv,
 * t_accumulatevipnumber, t_accumulatetxt.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_accumulaterewardBean : BaseBin
	{
		private int m_t_id;
		private int m_t_accumulateday;
		private int m_t_accumulateviplv;
		private int m_t_accumulatevipnumber;


		public t_accumulaterewardBean()
		{
		}

		public int t_id
		{
			get
			{
				return m_t_id;
			}
			set
			{
				this.m_t_id = value;
			}
		}
		public int t_accumulateday
		{
			get
			{
				return m_t_accumulateday;
			}
			set
			{
				this.m_t_accumulateday = value;
			}
		}
		public string t_accumulateitem
		{
			get;set;
		}
		public int t_accumulateviplv
		{
			get
			{
				return m_t_accumulateviplv;
			}
			set
			{
				this.m_t_accumulateviplv = value;
			}
		}
		public int t_accumulatevipnumber
		{
			get
			{
				return m_t_accumulatevipnumber;
			}
			set
			{
				this.m_t_accumulatevipnumber = value;
			}
		}
		public string t_accumulatetxt
		{
			get;set;
		}


		/// <summary>
		/// Reads int, int, string, int, int, string. Swapping any two reads would shift every later
		/// value out of place. With a null stream nothing is assigned, so a fresh instance keeps 0
		/// for the ints and null for the strings.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_accumulateday = dis.ReadInt();
				t_accumulateitem = dis.ReadUTF();
				m_t_accumulateviplv = dis.ReadInt();
				m_t_accumulatevipnumber = dis.ReadInt();
				t_accumulatetxt = dis.ReadUTF();
			}
		}
	}
}
