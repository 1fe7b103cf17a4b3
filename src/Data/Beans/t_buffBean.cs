/*
 * Holds one buff definition row: sixteen int columns and seven strings, loaded by LoadData in one
 * fixed pass over a DataInputStream. The key column is t_buff_id, not t_id as in most sibling
 * beans. Values such as t_buff_value, t_sum_type and t_owner_event_clear stay raw strings. No
 * durations, intervals or flags are checked or converted, so a 0 or negative t_buff_during or
 * t_buff_gap is kept exactly as read.
 */
using Data.Containers;

namespace Data.Beans
{

	/// <summary>
	/// All sixteen int properties are thin wrappers over the m_ fields declared below. LoadData
	/// writes those fields directly.
	/// </summary>
	public class t_buffBean : BaseBin
	{
		private int m_t_buff_id;
		private int m_t_buff_source;
		private int m_t_buff_type;
		private int m_t_buff_owner_type;
		private int m_t_buff_during;
		private int m_t_buff_gap;
		private int m_t_buff_section;
		private int m_t_change_lv;
		private int m_t_owner_down_clear;
		private int m_t_owner_time_type;
		private int m_t_owner_hint;
		private int m_t_cast_type;
		private int m_t_buff_pos;
		private int m_t_buff_addEffect;
		private int m_t_ico_yes;
		private int m_t_buff_description;


		public t_buffBean()
		{
		}

		public int t_buff_id
		{
			get
			{
				return m_t_buff_id;
			}
			set
			{
				this.m_t_buff_id = value;
			}
		}
		public int t_buff_source
		{
			get
			{
				return m_t_buff_source;
			}
			set
			{
				this.m_t_buff_source = value;
			}
		}
		public int t_buff_type
		{
			get
			{
				return m_t_buff_type;
			}
			set
			{
				this.m_t_buff_type = value;
			}
		}
		public int t_buff_owner_type
		{
			get
			{
				return m_t_buff_owner_type;
			}
			set
			{
				this.m_t_buff_owner_type = value;
			}
		}
		public int t_buff_during
		{
			get
			{
				return m_t_buff_during;
			}
			set
			{
				this.m_t_buff_during = value;
			}
		}
		public int t_buff_gap
		{
			get
			{
				return m_t_buff_gap;
			}
			set
			{
				this.m_t_buff_gap = value;
			}
		}
		/// <summary>
		/// Read as a string even though it sits between int columns. Its position in LoadData is
		/// the seventh value.
		/// </summary>
		public string t_buff_value
		{
			get;set;
		}
		public int t_buff_section
		{
			get
			{
				return m_t_buff_section;
			}
			set
			{
				this.m_t_buff_section = value;
			}
		}
		public string t_sum_type
		{
			get;set;
		}
		public int t_change_lv
		{
			get
			{
				return m_t_change_lv;
			}
			set
			{
				this.m_t_change_lv = value;
			}
		}
		public string t_owner_event_clear
		{
			get;set;
		}
		public int t_owner_down_clear
		{
			get
			{
				return m_t_owner_down_clear;
			}
			set
			{
				this.m_t_owner_down_clear = value;
			}
		}
		public int t_owner_time_type
		{
			get
			{
				return m_t_owner_time_type;
			}
			set
			{
				this.m_t_owner_time_type = value;
			}
		}
		public int t_owner_hint
		{
			get
			{
				return m_t_owner_hint;
			}
			set
			{
				this.m_t_owner_hint = value;
			}
		}
		public int t_cast_type
		{
			get
			{
				return m_t_cast_type;
			}
			set
			{
				this.m_t_cast_type = value;
			}
		}
		public int t_buff_pos
		{
			get
			{
				return m_t_buff_pos;
			}
			set
			{
				this.m_t_buff_pos = value;
			}
		}
		public int t_buff_addEffect
		{
			get
			{
				return m_t_buff_addEffect;
			}
			set
			{
				this.m_t_buff_addEffect = value;
			}
		}
		public int t_ico_yes
		{
			get
			{
				return m_t_ico_yes;
			}
			set
			{
				this.m_t_ico_yes = value;
			}
		}
		public string t_buff_name
		{
			get;set;
		}
		public string t_ico_tuji
		{
			get;set;
		}
		public string t_ico
		{
			get;set;
		}
		/// <summary>
		/// Unlike t_buff_description_value, this column is an int. The two must keep ReadInt and
		/// ReadUTF respectively.
		/// </summary>
		public int t_buff_description
		{
			get
			{
				return m_t_buff_description;
			}
			set
			{
				this.m_t_buff_description = value;
			}
		}
		public string t_buff_description_value
		{
			get;set;
		}


		/// <summary>
		/// Reads 23 values. Positions 1 to 6 are ints, then 7 is a string, 8 an int, 9 a string, 10
		/// an int, 11 a string, 12 to 18 ints, 19 to 21 strings, 22 an int and 23 a string.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			// A null stream is skipped without error, and no field is reset.
			if(dis != null)
			{
				m_t_buff_id = dis.ReadInt();
				m_t_buff_source = dis.ReadInt();
				m_t_buff_type = dis.ReadInt();
				m_t_buff_owner_type = dis.ReadInt();
				m_t_buff_during = dis.ReadInt();
				m_t_buff_gap = dis.ReadInt();
				t_buff_value = dis.ReadUTF();
				m_t_buff_section = dis.ReadInt();
				t_sum_type = dis.ReadUTF();
				m_t_change_lv = dis.ReadInt();
				t_owner_event_clear = dis.ReadUTF();
				m_t_owner_down_clear = dis.ReadInt();
				m_t_owner_time_type = dis.ReadInt();
				m_t_owner_hint = dis.ReadInt();
				// Positions 12 to 18 are seven ints in a row, from t_owner_down_clear to
				// t_ico_yes.
				m_t_cast_type = dis.ReadInt();
				m_t_buff_pos = dis.ReadInt();
				m_t_buff_addEffect = dis.ReadInt();
				m_t_ico_yes = dis.ReadInt();
				t_buff_name = dis.ReadUTF();
				t_ico_tuji = dis.ReadUTF();
				t_ico = dis.ReadUTF();
				m_t_buff_description = dis.ReadInt();
				t_buff_description_value = dis.ReadUTF();
			}
		}
	}
}
