/*
 * Holds one record of eight integers and eight strings read by LoadData from a DataInputStream.
 * Integer properties are plain accessors over private fields, and string properties are
 * auto-properties. The record interleaves the two types, and its last three values are all
 * strings.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_training_taskBean : BaseBin {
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
		private int m_t_transmigration_level;
		public int t_transmigration_level
		{
			get
			{
				return m_t_transmigration_level;
			}
			set
			{
				m_t_transmigration_level = value;
			}
		}
		public String t_level_section
		{
			get;
			set;
		}
		
		private int m_t_difficulty;
		public int t_difficulty
		{
			get
			{
				return m_t_difficulty;
			}
			set
			{
				m_t_difficulty = value;
			}
		}
		public String t_picture
		{
			get;
			set;
		}
		
		public String t_dialogue
		{
			get;
			set;
		}
		
		private int m_t_script_id;
		public int t_script_id
		{
			get
			{
				return m_t_script_id;
			}
			set
			{
				m_t_script_id = value;
			}
		}
		private int m_t_deliver_type;
		public int t_deliver_type
		{
			get
			{
				return m_t_deliver_type;
			}
			set
			{
				m_t_deliver_type = value;
			}
		}
		public String t_target
		{
			get;
			set;
		}
		
		private int m_t_probability;
		public int t_probability
		{
			get
			{
				return m_t_probability;
			}
			set
			{
				m_t_probability = value;
			}
		}
		public String t_end_need
		{
			get;
			set;
		}
		
		private int m_t_deliver_npc_id;
		public int t_deliver_npc_id
		{
			get
			{
				return m_t_deliver_npc_id;
			}
			set
			{
				m_t_deliver_npc_id = value;
			}
		}
		private int m_t_deduct_flag;
		public int t_deduct_flag
		{
			get
			{
				return m_t_deduct_flag;
			}
			set
			{
				m_t_deduct_flag = value;
			}
		}
		public String t_reward
		{
			get;
			set;
		}
		
		public String t_quickly_finish
		{
			get;
			set;
		}
		
		public String t_extra_bonus
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads the sixteen values in a fixed order that must match the data. With a null stream
		/// no read happens and the properties keep their values. Because every read consumes the
		/// next value, one change in order or type misplaces all the values after it.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_transmigration_level = dis.ReadInt();
				t_level_section = dis.ReadUTF();
				m_t_difficulty = dis.ReadInt();
				t_picture = dis.ReadUTF();
				t_dialogue = dis.ReadUTF();
				m_t_script_id = dis.ReadInt();
				m_t_deliver_type = dis.ReadInt();
				t_target = dis.ReadUTF();
				m_t_probability = dis.ReadInt();
				t_end_need = dis.ReadUTF();
				// t_deliver_npc_id and t_deduct_flag are adjacent integers, so swapping their
				// reads would exchange them silently.
				m_t_deliver_npc_id = dis.ReadInt();
				m_t_deduct_flag = dis.ReadInt();
				// The three strings t_reward, t_quickly_finish and t_extra_bonus end the record,
				// so swapping any of their reads would exchange values with no error.
				t_reward = dis.ReadUTF();
				t_quickly_finish = dis.ReadUTF();
				t_extra_bonus = dis.ReadUTF();
			}
		}
	}
}
