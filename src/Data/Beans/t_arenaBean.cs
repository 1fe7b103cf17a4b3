/*
 * Holds one arena row: three int columns (t_id, t_rankdown, t_rankup) and two reward strings.
 * LoadData fills them from a DataInputStream in that order.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_arenaBean : BaseBin
	{
		private int m_t_id;
		private int m_t_rankdown;
		private int m_t_rankup;


		public t_arenaBean()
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
		public int t_rankdown
		{
			get
			{
				return m_t_rankdown;
			}
			set
			{
				this.m_t_rankdown = value;
			}
		}
		public int t_rankup
		{
			get
			{
				return m_t_rankup;
			}
			set
			{
				this.m_t_rankup = value;
			}
		}
		public string t_daily_reward
		{
			get;set;
		}
		public string t_up_reward
		{
			get;set;
		}


		/// <summary>
		/// Reads three ints and then two strings. A null stream assigns nothing, leaving the ints
		/// at 0 and the strings at null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_rankdown = dis.ReadInt();
				m_t_rankup = dis.ReadInt();
				t_daily_reward = dis.ReadUTF();
				t_up_reward = dis.ReadUTF();
			}
		}
	}
}
