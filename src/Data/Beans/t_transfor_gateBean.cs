/*
 * Holds one record of four integers and four strings read by LoadData from a DataInputStream.
 * Integer properties sit over private fields and string properties are auto-properties.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_transfor_gateBean : BaseBin {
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
		private int m_t_spawer_id;
		public int t_spawer_id
		{
			get
			{
				return m_t_spawer_id;
			}
			set
			{
				m_t_spawer_id = value;
			}
		}
		public String t_spawer_name
		{
			get;
			set;
		}
		
		public String t_position_floor
		{
			get;
			set;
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
		private int m_t_next;
		public int t_next
		{
			get
			{
				return m_t_next;
			}
			set
			{
				m_t_next = value;
			}
		}
		public String t_model
		{
			get;
			set;
		}
		
		public String t_model_tidai
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads two integers, two strings, two integers and two strings, in that order. A null dis
		/// skips every read and keeps the current values.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_spawer_id = dis.ReadInt();
				t_spawer_name = dis.ReadUTF();
				t_position_floor = dis.ReadUTF();
				m_t_map_id = dis.ReadInt();
				m_t_next = dis.ReadInt();
				t_model = dis.ReadUTF();
				t_model_tidai = dis.ReadUTF();
			}
		}
	}
}
