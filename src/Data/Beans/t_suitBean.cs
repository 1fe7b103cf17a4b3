/*
 * Holds one record of four integers and five strings read by LoadData from a DataInputStream. The
 * id property here is t_suit_id rather than t_id, and integer properties wrap private fields that
 * are written directly during loading.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_suitBean : BaseBin {
		private int m_t_suit_id;
		public int t_suit_id
		{
			get
			{
				return m_t_suit_id;
			}
			set
			{
				m_t_suit_id = value;
			}
		}
		public String t_suit_name
		{
			get;
			set;
		}
		
		private int m_t_suit_type;
		public int t_suit_type
		{
			get
			{
				return m_t_suit_type;
			}
			set
			{
				m_t_suit_type = value;
			}
		}
		public String t_suit_form
		{
			get;
			set;
		}
		
		private int m_t_suit_full;
		public int t_suit_full
		{
			get
			{
				return m_t_suit_full;
			}
			set
			{
				m_t_suit_full = value;
			}
		}
		private int m_t_suit_level;
		public int t_suit_level
		{
			get
			{
				return m_t_suit_level;
			}
			set
			{
				m_t_suit_level = value;
			}
		}
		public String t_suit_attribute
		{
			get;
			set;
		}
		
		public String t_suit_icon
		{
			get;
			set;
		}
		
		public String t_suit_fuction
		{
			get;
			set;
		}
		
		/// <summary>
		/// Values are read in a fixed order that must match the data, and a null dis skips loading.
		/// The final three reads are all strings, so reordering them would swap their values
		/// without any error.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_suit_id = dis.ReadInt();
				t_suit_name = dis.ReadUTF();
				m_t_suit_type = dis.ReadInt();
				t_suit_form = dis.ReadUTF();
				m_t_suit_full = dis.ReadInt();
				m_t_suit_level = dis.ReadInt();
				t_suit_attribute = dis.ReadUTF();
				t_suit_icon = dis.ReadUTF();
				t_suit_fuction = dis.ReadUTF();
			}
		}
	}
}
