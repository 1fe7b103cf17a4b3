/*
 * Holds one record of seven integers and nine strings read by LoadData from a DataInputStream. It
 * starts with a string, t_soul_level, rather than an integer id, and t_soul_name is stored as an
 * integer. Integer properties are plain wrappers over private fields.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_soulBean : BaseBin {
		public String t_soul_level
		{
			get;
			set;
		}
		
		private int m_t_soul_name;
		public int t_soul_name
		{
			get
			{
				return m_t_soul_name;
			}
			set
			{
				m_t_soul_name = value;
			}
		}
		private int m_t_soul_lv;
		public int t_soul_lv
		{
			get
			{
				return m_t_soul_lv;
			}
			set
			{
				m_t_soul_lv = value;
			}
		}
		private int m_t_soul_material;
		public int t_soul_material
		{
			get
			{
				return m_t_soul_material;
			}
			set
			{
				m_t_soul_material = value;
			}
		}
		public String t_soul_need
		{
			get;
			set;
		}
		
		private int m_t_soul_copperneed;
		public int t_soul_copperneed
		{
			get
			{
				return m_t_soul_copperneed;
			}
			set
			{
				m_t_soul_copperneed = value;
			}
		}
		private int m_t_soul_lvneed;
		public int t_soul_lvneed
		{
			get
			{
				return m_t_soul_lvneed;
			}
			set
			{
				m_t_soul_lvneed = value;
			}
		}
		public String t_soul_power
		{
			get;
			set;
		}
		
		private int m_t_soul_gold;
		public int t_soul_gold
		{
			get
			{
				return m_t_soul_gold;
			}
			set
			{
				m_t_soul_gold = value;
			}
		}
		private int m_t_soul_eff;
		public int t_soul_eff
		{
			get
			{
				return m_t_soul_eff;
			}
			set
			{
				m_t_soul_eff = value;
			}
		}
		public String t_soul_dibanTJ
		{
			get;
			set;
		}
		
		public String t_soul_diban
		{
			get;
			set;
		}
		
		public String t_soul_yangshiTJ
		{
			get;
			set;
		}
		
		public String t_soul_yangshi
		{
			get;
			set;
		}
		
		public String t_soul_staryess
		{
			get;
			set;
		}
		
		public String t_soul_staryes
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads the sixteen values in sequence. Both their order and the choice of ReadUTF or
		/// ReadInt for each must match the data, since one wrong read misplaces everything after
		/// it. A null dis leaves the object unchanged.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				t_soul_level = dis.ReadUTF();
				m_t_soul_name = dis.ReadInt();
				m_t_soul_lv = dis.ReadInt();
				m_t_soul_material = dis.ReadInt();
				t_soul_need = dis.ReadUTF();
				m_t_soul_copperneed = dis.ReadInt();
				m_t_soul_lvneed = dis.ReadInt();
				t_soul_power = dis.ReadUTF();
				m_t_soul_gold = dis.ReadInt();
				m_t_soul_eff = dis.ReadInt();
				// The last six reads are all strings, in pairs such as t_soul_dibanTJ then
				// t_soul_diban. Swapping a pair would exchange their values with no error, since
				// both have the same type.
				t_soul_dibanTJ = dis.ReadUTF();
				t_soul_diban = dis.ReadUTF();
				t_soul_yangshiTJ = dis.ReadUTF();
				t_soul_yangshi = dis.ReadUTF();
				t_soul_staryess = dis.ReadUTF();
				t_soul_staryes = dis.ReadUTF();
			}
		}
	}
}
