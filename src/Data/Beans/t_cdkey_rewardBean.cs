/*
 * Holds one reward row keyed by a string t_id, with an int t_uniqueness, a string t_reward and an
 * int t_type, loaded from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_cdkey_rewardBean : BaseBin
	{
		private int m_t_uniqueness;
		private int m_t_type;


		public t_cdkey_rewardBean()
		{
		}

		/// <summary>
		/// The key is a string here, not an int as in the other beans.
		/// </summary>
		public string t_id
		{
			get;set;
		}
		public int t_uniqueness
		{
			get
			{
				return m_t_uniqueness;
			}
			set
			{
				this.m_t_uniqueness = value;
			}
		}
		public string t_reward
		{
			get;set;
		}
		public int t_type
		{
			get
			{
				return m_t_type;
			}
			set
			{
				this.m_t_type = value;
			}
		}


		/// <summary>
		/// Reads string, int, string, int. A null stream leaves t_id and t_reward null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				t_id = dis.ReadUTF();
				m_t_uniqueness = dis.ReadInt();
				t_reward = dis.ReadUTF();
				m_t_type = dis.ReadInt();
			}
		}
	}
}
