/*
 * Holds one record read by LoadData: two strings, t_id and t_name, then an integer t_property.
 * Here t_id is a string, not an integer, and a null stream reads nothing.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_talisman_groupBean : BaseBin {
		public String t_id
		{
			get;
			set;
		}
		
		public String t_name
		{
			get;
			set;
		}
		
		private int m_t_property;
		public int t_property
		{
			get
			{
				return m_t_property;
			}
			set
			{
				m_t_property = value;
			}
		}
		
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				t_id = dis.ReadUTF();
				t_name = dis.ReadUTF();
				m_t_property = dis.ReadInt();
			}
		}
	}
}
