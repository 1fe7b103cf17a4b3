/*
 * Holds one record of an integer t_id followed by a string t_resource, which LoadData reads in
 * that order; a null stream leaves both unchanged.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_soundBean : BaseBin {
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
		public String t_resource
		{
			get;
			set;
		}
		
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				t_resource = dis.ReadUTF();
			}
		}
	}
}
