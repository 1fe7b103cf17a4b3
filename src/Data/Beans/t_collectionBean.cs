/*
 * Holds one collection row: seven int columns and four strings, read by LoadData from a
 * DataInputStream in declared order. The strings t_item_id, t_mode_name and t_mode_nametidai are
 * kept as read. Timing and count ints such as t_power_time, t_collection_times and t_mode_time are
 * copied without range checks, so 0 or negative values pass through unchanged.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_collectionBean : BaseBin
	{
		private int m_t_id;
		private int m_t_power_time;
		private int m_t_collection_times;
		private int m_t_mode_time;
		private int m_t_attack;
		private int m_t_collect_title;
		private int m_t_effect;


		public t_collectionBean()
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
		public string t_name
		{
			get;set;
		}
		/// <summary>
		/// Stored as a string, unlike the int id columns, so it is read with ReadUTF at position 3.
		/// </summary>
		public string t_item_id
		{
			get;set;
		}
		public int t_power_time
		{
			get
			{
				return m_t_power_time;
			}
			set
			{
				this.m_t_power_time = value;
			}
		}
		public int t_collection_times
		{
			get
			{
				return m_t_collection_times;
			}
			set
			{
				this.m_t_collection_times = value;
			}
		}
		public string t_mode_name
		{
			get;set;
		}
		public string t_mode_nametidai
		{
			get;set;
		}
		public int t_mode_time
		{
			get
			{
				return m_t_mode_time;
			}
			set
			{
				this.m_t_mode_time = value;
			}
		}
		public int t_attack
		{
			get
			{
				return m_t_attack;
			}
			set
			{
				this.m_t_attack = value;
			}
		}
		public int t_collect_title
		{
			get
			{
				return m_t_collect_title;
			}
			set
			{
				this.m_t_collect_title = value;
			}
		}
		public int t_effect
		{
			get
			{
				return m_t_effect;
			}
			set
			{
				this.m_t_effect = value;
			}
		}


		/// <summary>
		/// Reads 11 values: an int, two strings, two ints, two strings, then four ints. A null
		/// stream leaves defaults or earlier values in place.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_item_id = dis.ReadUTF();
				m_t_power_time = dis.ReadInt();
				m_t_collection_times = dis.ReadInt();
				t_mode_name = dis.ReadUTF();
				t_mode_nametidai = dis.ReadUTF();
				// Positions 8 to 11 are the four final ints, from t_mode_time to t_effect.
				m_t_mode_time = dis.ReadInt();
				m_t_attack = dis.ReadInt();
				m_t_collect_title = dis.ReadInt();
				m_t_effect = dis.ReadInt();
			}
		}
	}
}
