/*
 * Holds one record of seven integers and four strings read by LoadData from a DataInputStream.
 * Integer properties are plain accessors over private fields, and string properties are
 * auto-properties. LoadData bypasses the integer setters by assigning the fields directly.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_talentBean : BaseBin {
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
		public String t_name
		{
			get;
			set;
		}
		
		public String t_icon_set
		{
			get;
			set;
		}
		
		private int m_t_system;
		public int t_system
		{
			get
			{
				return m_t_system;
			}
			set
			{
				m_t_system = value;
			}
		}
		private int m_t_front_id;
		public int t_front_id
		{
			get
			{
				return m_t_front_id;
			}
			set
			{
				m_t_front_id = value;
			}
		}
		public String t_point_term
		{
			get;
			set;
		}
		
		private int m_t_point_need;
		public int t_point_need
		{
			get
			{
				return m_t_point_need;
			}
			set
			{
				m_t_point_need = value;
			}
		}
		private int m_t_talent_type;
		public int t_talent_type
		{
			get
			{
				return m_t_talent_type;
			}
			set
			{
				m_t_talent_type = value;
			}
		}
		public String t_talent_par
		{
			get;
			set;
		}
		
		private int m_t_talent_index;
		public int t_talent_index
		{
			get
			{
				return m_t_talent_index;
			}
			set
			{
				m_t_talent_index = value;
			}
		}
		private int m_t_level_up;
		public int t_level_up
		{
			get
			{
				return m_t_level_up;
			}
			set
			{
				m_t_level_up = value;
			}
		}
		
		/// <summary>
		/// Reads eleven values in the order the data stores them; a null stream leaves every
		/// property unchanged.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_icon_set = dis.ReadUTF();
				// t_system and t_front_id are consecutive integers, so swapping these two reads
				// would exchange their values without failing.
				m_t_system = dis.ReadInt();
				m_t_front_id = dis.ReadInt();
				t_point_term = dis.ReadUTF();
				m_t_point_need = dis.ReadInt();
				m_t_talent_type = dis.ReadInt();
				// t_talent_par is the last string read; only integers follow it.
				t_talent_par = dis.ReadUTF();
				m_t_talent_index = dis.ReadInt();
				m_t_level_up = dis.ReadInt();
			}
		}
	}
}
