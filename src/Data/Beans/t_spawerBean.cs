/*
 * Holds one record of seventeen values, eleven integers and six strings, read by LoadData from a
 * DataInputStream. Integer properties wrap private fields that LoadData assigns directly, and
 * string properties are auto-properties. Integers and strings interleave throughout the record, so
 * each read method must match the position it fills.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_spawerBean : BaseBin {
		private int m_t_id;
		public int t_id
		{
			get
			{
				return m_t_id;
			}
			set
			{
				m_t_id = value;
			}
		}
		private int m_t_entity_id;
		public int t_entity_id
		{
			get
			{
				return m_t_entity_id;
			}
			set
			{
				m_t_entity_id = value;
			}
		}
		private int m_t_spawer_type;
		public int t_spawer_type
		{
			get
			{
				return m_t_spawer_type;
			}
			set
			{
				m_t_spawer_type = value;
			}
		}
		private int m_t_map_id;
		public int t_map_id
		{
			get
			{
				return m_t_map_id;
			}
			set
			{
				m_t_map_id = value;
			}
		}
		public String t_spaw_point
		{
			get;
			set;
		}
		
		private int m_t_range;
		public int t_range
		{
			get
			{
				return m_t_range;
			}
			set
			{
				m_t_range = value;
			}
		}
		private int m_t_mode;
		public int t_mode
		{
			get
			{
				return m_t_mode;
			}
			set
			{
				m_t_mode = value;
			}
		}
		public String t_time
		{
			get;
			set;
		}
		
		private int m_t_number;
		public int t_number
		{
			get
			{
				return m_t_number;
			}
			set
			{
				m_t_number = value;
			}
		}
		public String t_blow_coin
		{
			get;
			set;
		}
		
		public String t_cash_ssection
		{
			get;
			set;
		}
		
		public String t_gold_section
		{
			get;
			set;
		}
		
		private int m_t_inform;
		public int t_inform
		{
			get
			{
				return m_t_inform;
			}
			set
			{
				m_t_inform = value;
			}
		}
		private int m_t_nextId;
		public int t_nextId
		{
			get
			{
				return m_t_nextId;
			}
			set
			{
				m_t_nextId = value;
			}
		}
		private int m_t_monsterNum_control;
		public int t_monsterNum_control
		{
			get
			{
				return m_t_monsterNum_control;
			}
			set
			{
				m_t_monsterNum_control = value;
			}
		}
		public String t_support_property
		{
			get;
			set;
		}
		
		private int m_t_isTimeLimit;
		public int t_isTimeLimit
		{
			get
			{
				return m_t_isTimeLimit;
			}
			set
			{
				m_t_isTimeLimit = value;
			}
		}
		
		/// <summary>
		/// Reads in the fixed order below, which defines the expected layout. A null stream is
		/// skipped and leaves every property as it was. Reading a string where an integer is
		/// stored, or the reverse, shifts every later value.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_entity_id = dis.ReadInt();
				m_t_spawer_type = dis.ReadInt();
				m_t_map_id = dis.ReadInt();
				t_spaw_point = dis.ReadUTF();
				m_t_range = dis.ReadInt();
				m_t_mode = dis.ReadInt();
				t_time = dis.ReadUTF();
				m_t_number = dis.ReadInt();
				// Three string reads come in a row here. Since they share a type, reordering them
				// would raise no error but would swap their contents.
				t_blow_coin = dis.ReadUTF();
				t_cash_ssection = dis.ReadUTF();
				t_gold_section = dis.ReadUTF();
				m_t_inform = dis.ReadInt();
				m_t_nextId = dis.ReadInt();
				m_t_monsterNum_control = dis.ReadInt();
				t_support_property = dis.ReadUTF();
				m_t_isTimeLimit = dis.ReadInt();
			}
		}
	}
}
