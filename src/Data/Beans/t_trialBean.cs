/*
 * Holds one record of ten values, seven integers and three strings, that LoadData reads from a
 * DataInputStream. It also has two integer auto-properties, t_desc and t_limit_number, which
 * LoadData does not read.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_trialBean : BaseBin {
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
		
		private int m_t_target;
		public int t_target
		{
			get
			{
				return m_t_target;
			}
			set
			{
				m_t_target = value;
			}
		}
		private int m_t_level_limit;
		public int t_level_limit
		{
			get
			{
				return m_t_level_limit;
			}
			set
			{
				m_t_level_limit = value;
			}
		}
		public String t_recommend_level
		{
			get;
			set;
		}
		
		public String t_reward
		{
			get;
			set;
		}
		
		private int m_t_exp_buff;
		public int t_exp_buff
		{
			get
			{
				return m_t_exp_buff;
			}
			set
			{
				m_t_exp_buff = value;
			}
		}
		private int m_t_dungeon_id;
		public int t_dungeon_id
		{
			get
			{
				return m_t_dungeon_id;
			}
			set
			{
				m_t_dungeon_id = value;
			}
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
		private int m_t_recommend;
		public int t_recommend
		{
			get
			{
				return m_t_recommend;
			}
			set
			{
				m_t_recommend = value;
			}
		}
		
		/// <summary>
		/// @brief 副本描述
		/// </summary>
		public int t_desc{ set; get; }

		/// <summary>
		/// @brief 自由进入/次数/周期
		/// </summary>
		public int t_limit_number{ set; get; }

		/// <summary>
		/// Reads the ten values in their stored order, and a null stream leaves everything
		/// unchanged. t_desc and t_limit_number are not filled here, so after loading they keep
		/// their prior values, which is 0 on a new instance.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_target = dis.ReadInt();
				m_t_level_limit = dis.ReadInt();
				t_recommend_level = dis.ReadUTF();
				t_reward = dis.ReadUTF();
				// The last four reads are consecutive integers, so swapping any of them would not
				// fail but would move values between properties.
				m_t_exp_buff = dis.ReadInt();
				m_t_dungeon_id = dis.ReadInt();
				m_t_map_id = dis.ReadInt();
				m_t_recommend = dis.ReadInt();
			}
		}
	}
}
