/*
 * Holds one record of ten integers and six strings, which LoadData fills from a DataInputStream in
 * a fixed order. Integer values live in private m_ fields behind plain get/set properties, while
 * string values use auto-properties. LoadData writes the integer fields directly rather than
 * through the setters, so a check added to a setter would not apply to loaded data.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_skytowerBean : BaseBin {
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
		private int m_t_skytower_top;
		public int t_skytower_top
		{
			get
			{
				return m_t_skytower_top;
			}
			set
			{
				m_t_skytower_top = value;
			}
		}
		private int m_t_skytower_map;
		public int t_skytower_map
		{
			get
			{
				return m_t_skytower_map;
			}
			set
			{
				m_t_skytower_map = value;
			}
		}
		private int m_t_skytower_monster;
		public int t_skytower_monster
		{
			get
			{
				return m_t_skytower_monster;
			}
			set
			{
				m_t_skytower_monster = value;
			}
		}
		private int m_t_skytower_time;
		public int t_skytower_time
		{
			get
			{
				return m_t_skytower_time;
			}
			set
			{
				m_t_skytower_time = value;
			}
		}
		private int m_t_skytower_wintime;
		public int t_skytower_wintime
		{
			get
			{
				return m_t_skytower_wintime;
			}
			set
			{
				m_t_skytower_wintime = value;
			}
		}
		private int m_t_dayreward;
		public int t_dayreward
		{
			get
			{
				return m_t_dayreward;
			}
			set
			{
				m_t_dayreward = value;
			}
		}
		public String t_dayreward_number
		{
			get;
			set;
		}
		
		private int m_t_skytower_god;
		public int t_skytower_god
		{
			get
			{
				return m_t_skytower_god;
			}
			set
			{
				m_t_skytower_god = value;
			}
		}
		public String t_skytower_first
		{
			get;
			set;
		}
		
		private int m_t_skytower_boss;
		public int t_skytower_boss
		{
			get
			{
				return m_t_skytower_boss;
			}
			set
			{
				m_t_skytower_boss = value;
			}
		}
		public String t_skytower_box
		{
			get;
			set;
		}
		
		public String t_skytower_box2
		{
			get;
			set;
		}
		
		public String t_skytower_style
		{
			get;
			set;
		}
		
		public String t_skytower_style2
		{
			get;
			set;
		}
		
		private int m_t_skytower_power;
		public int t_skytower_power
		{
			get
			{
				return m_t_skytower_power;
			}
			set
			{
				m_t_skytower_power = value;
			}
		}
		
		/// <summary>
		/// Does nothing when dis is null, leaving every property at its previous value. Otherwise
		/// each of the sixteen reads consumes the next value of the record, so the order here
		/// defines the layout the data must follow.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_skytower_top = dis.ReadInt();
				m_t_skytower_map = dis.ReadInt();
				m_t_skytower_monster = dis.ReadInt();
				m_t_skytower_time = dis.ReadInt();
				m_t_skytower_wintime = dis.ReadInt();
				m_t_dayreward = dis.ReadInt();
				// t_dayreward_number is read as a string even though t_dayreward just before it is
				// an integer. Reading it with ReadInt instead would misalign every later field.
				t_dayreward_number = dis.ReadUTF();
				m_t_skytower_god = dis.ReadInt();
				t_skytower_first = dis.ReadUTF();
				m_t_skytower_boss = dis.ReadInt();
				t_skytower_box = dis.ReadUTF();
				t_skytower_box2 = dis.ReadUTF();
				t_skytower_style = dis.ReadUTF();
				t_skytower_style2 = dis.ReadUTF();
				m_t_skytower_power = dis.ReadInt();
			}
		}
	}
}
