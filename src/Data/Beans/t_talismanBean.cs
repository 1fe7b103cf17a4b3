/*
 * Holds one record of twenty-seven values, eight integers and nineteen strings, read by LoadData
 * from a DataInputStream. Integer properties wrap private fields that LoadData assigns directly,
 * and string properties are auto-properties set through their setters. The layout opens with an
 * integer id and a run of eleven strings, then alternates short groups of integers and strings.
 * The order of reads in LoadData is the only description of that layout here.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_talismanBean : BaseBin {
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
		
		public String t_high_res
		{
			get;
			set;
		}
		
		public String t_low_res
		{
			get;
			set;
		}
		
		public String t_icon_atlas
		{
			get;
			set;
		}
		
		public String t_icon
		{
			get;
			set;
		}
		
		public String t_player_pos
		{
			get;
			set;
		}
		
		public String t_rawimg_pos
		{
			get;
			set;
		}
		
		public String t_rawimg_before
		{
			get;
			set;
		}
		
		public String t_rawimg_later
		{
			get;
			set;
		}
		
		public String t_rawing_flying
		{
			get;
			set;
		}
		
		public String t_line
		{
			get;
			set;
		}
		
		private int m_t_activity_type;
		public int t_activity_type
		{
			get
			{
				return m_t_activity_type;
			}
			set
			{
				m_t_activity_type = value;
			}
		}
		private int m_t_dungeon_activation;
		public int t_dungeon_activation
		{
			get
			{
				return m_t_dungeon_activation;
			}
			set
			{
				m_t_dungeon_activation = value;
			}
		}
		public String t_activity_condition
		{
			get;
			set;
		}
		
		public String t_activity_des
		{
			get;
			set;
		}
		
		public String t_task_show
		{
			get;
			set;
		}
		
		public String t_story_name
		{
			get;
			set;
		}
		
		public String t_story_des
		{
			get;
			set;
		}
		
		private int m_t_type;
		public int t_type
		{
			get
			{
				return m_t_type;
			}
			set
			{
				m_t_type = value;
			}
		}
		private int m_t_function;
		public int t_function
		{
			get
			{
				return m_t_function;
			}
			set
			{
				m_t_function = value;
			}
		}
		public String t_property
		{
			get;
			set;
		}
		
		private int m_t_update;
		public int t_update
		{
			get
			{
				return m_t_update;
			}
			set
			{
				m_t_update = value;
			}
		}
		public String t_update_condition
		{
			get;
			set;
		}
		
		public String t_update_consume
		{
			get;
			set;
		}
		
		private int m_t_success_rate;
		public int t_success_rate
		{
			get
			{
				return m_t_success_rate;
			}
			set
			{
				m_t_success_rate = value;
			}
		}
		private int m_t_fail_rate;
		public int t_fail_rate
		{
			get
			{
				return m_t_fail_rate;
			}
			set
			{
				m_t_fail_rate = value;
			}
		}
		
		/// <summary>
		/// Returns without reading when dis is null, keeping all current values. Otherwise every
		/// read takes the next value in sequence, so an added, removed or reordered read misaligns
		/// all the values after it.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				// The eleven string reads from t_name through t_line share a type. A swap between
				// them would raise no error but would put values in the wrong properties.
				t_name = dis.ReadUTF();
				t_high_res = dis.ReadUTF();
				t_low_res = dis.ReadUTF();
				t_icon_atlas = dis.ReadUTF();
				t_icon = dis.ReadUTF();
				t_player_pos = dis.ReadUTF();
				t_rawimg_pos = dis.ReadUTF();
				t_rawimg_before = dis.ReadUTF();
				t_rawimg_later = dis.ReadUTF();
				t_rawing_flying = dis.ReadUTF();
				t_line = dis.ReadUTF();
				m_t_activity_type = dis.ReadInt();
				m_t_dungeon_activation = dis.ReadInt();
				t_activity_condition = dis.ReadUTF();
				t_activity_des = dis.ReadUTF();
				t_task_show = dis.ReadUTF();
				t_story_name = dis.ReadUTF();
				t_story_des = dis.ReadUTF();
				m_t_type = dis.ReadInt();
				m_t_function = dis.ReadInt();
				t_property = dis.ReadUTF();
				m_t_update = dis.ReadInt();
				t_update_condition = dis.ReadUTF();
				t_update_consume = dis.ReadUTF();
				// The record ends with two consecutive integers, t_success_rate then t_fail_rate,
				// so swapping these reads would exchange them silently.
				m_t_success_rate = dis.ReadInt();
				m_t_fail_rate = dis.ReadInt();
			}
		}
	}
}
