/*
 * Holds one record of four integers and five strings read by LoadData from a DataInputStream.
 * t_title_name and t_title_describe are integers, not strings, and are read with ReadInt.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_titleBean : BaseBin {
		private int m_t_title_id;
		public int t_title_id
		{
			get
			{
				return m_t_title_id;
			}
			set
			{
				m_t_title_id = value;
			}
		}
		public String t_title_bigicon
		{
			get;
			set;
		}
		
		public String t_title_icon
		{
			get;
			set;
		}
		
		private int m_t_title_name;
		public int t_title_name
		{
			get
			{
				return m_t_title_name;
			}
			set
			{
				m_t_title_name = value;
			}
		}
		public String t_title_property
		{
			get;
			set;
		}
		
		private int m_t_title_get;
		public int t_title_get
		{
			get
			{
				return m_t_title_get;
			}
			set
			{
				m_t_title_get = value;
			}
		}
		public String t_title_parameter
		{
			get;
			set;
		}
		
		public String t_title_lose
		{
			get;
			set;
		}
		
		private int m_t_title_describe;
		public int t_title_describe
		{
			get
			{
				return m_t_title_describe;
			}
			set
			{
				m_t_title_describe = value;
			}
		}
		
		/// <summary>
		/// Reads nine values in the stored order, each with the method matching its type; a null
		/// dis leaves the object as it was.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_title_id = dis.ReadInt();
				t_title_bigicon = dis.ReadUTF();
				t_title_icon = dis.ReadUTF();
				m_t_title_name = dis.ReadInt();
				t_title_property = dis.ReadUTF();
				m_t_title_get = dis.ReadInt();
				// t_title_parameter and t_title_lose are consecutive strings, so swapping them
				// would exchange their values without any error.
				t_title_parameter = dis.ReadUTF();
				t_title_lose = dis.ReadUTF();
				m_t_title_describe = dis.ReadInt();
			}
		}
	}
}
