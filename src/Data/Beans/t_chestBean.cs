/*
 * Holds one chest row: an int id, the strings t_free and t_cost, then the ints t_money and
 * t_follow_get, read in that order by LoadData.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_chestBean : BaseBin
	{
		private int m_t_id;
		private int m_t_money;
		private int m_t_follow_get;


		public t_chestBean()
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
		public string t_free
		{
			get;set;
		}
		public string t_cost
		{
			get;set;
		}
		public int t_money
		{
			get
			{
				return m_t_money;
			}
			set
			{
				this.m_t_money = value;
			}
		}
		public int t_follow_get
		{
			get
			{
				return m_t_follow_get;
			}
			set
			{
				this.m_t_follow_get = value;
			}
		}


		/// <summary>
		/// Reads int, string, string, int, int. The cost strings are kept raw, and a null stream
		/// assigns nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_free = dis.ReadUTF();
				t_cost = dis.ReadUTF();
				m_t_money = dis.ReadInt();
				m_t_follow_get = dis.ReadInt();
			}
		}
	}
}
