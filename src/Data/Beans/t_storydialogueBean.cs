/*
 * Holds one record of four integers and three strings read by LoadData from a DataInputStream.
 * Integer properties are backed by private fields and string properties are auto-properties.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_storydialogueBean : BaseBin {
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
		public String t_dialogue
		{
			get;
			set;
		}
		
		public String t_model
		{
			get;
			set;
		}
		
		private int m_t_direction;
		public int t_direction
		{
			get
			{
				return m_t_direction;
			}
			set
			{
				m_t_direction = value;
			}
		}
		public String t_name
		{
			get;
			set;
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
		private int m_t_is_role;
		public int t_is_role
		{
			get
			{
				return m_t_is_role;
			}
			set
			{
				m_t_is_role = value;
			}
		}
		
		/// <summary>
		/// The reads switch between integer and string positions, so each must use the matching
		/// method. The whole block is skipped when dis is null.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				t_dialogue = dis.ReadUTF();
				t_model = dis.ReadUTF();
				m_t_direction = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_next = dis.ReadInt();
				m_t_is_role = dis.ReadInt();
			}
		}
	}
}
