/*
 * Stores one challenge task row: nine int columns and ten strings, all read by LoadData from a
 * DataInputStream in one fixed sequence. The int columns hold limits, countdown, script and
 * follow-up ids and npc ids. The strings hold names, descriptions, dialogue, targets, rewards and
 * hints. t_follow_up_id is stored as read; this class does not follow or check it.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_challenge_taskBean : BaseBin
	{
		private int m_t_id;
		private int m_t_trigger_online_time;
		private int m_t_trigger_function;
		private int m_t_time_limit;
		private int m_t_countdown;
		private int m_t_script_id;
		private int m_t_follow_up_id;
		private int m_t_deliver_npc_id;
		private int m_t_task_ai;


		public t_challenge_taskBean()
		{
		}

		public int t_id
		{
			get
			{
				return m_t_id;
			}
			set
			{
				this.m_t_id = value;
			}
		}
		public string t_task_name
		{
			get;set;
		}
		public string t_main_describe
		{
			get;set;
		}
		/// <summary>
		/// t_trigger_level is a string, read with ReadUTF at position 4, while
		/// t_trigger_online_time after it is an int.
		/// </summary>
		public string t_trigger_level
		{
			get;set;
		}
		public int t_trigger_online_time
		{
			get
			{
				return m_t_trigger_online_time;
			}
			set
			{
				this.m_t_trigger_online_time = value;
			}
		}
		public int t_trigger_function
		{
			get
			{
				return m_t_trigger_function;
			}
			set
			{
				this.m_t_trigger_function = value;
			}
		}
		public int t_time_limit
		{
			get
			{
				return m_t_time_limit;
			}
			set
			{
				this.m_t_time_limit = value;
			}
		}
		public int t_countdown
		{
			get
			{
				return m_t_countdown;
			}
			set
			{
				this.m_t_countdown = value;
			}
		}
		public string t_describe
		{
			get;set;
		}
		public string t_dialogue
		{
			get;set;
		}
		public int t_script_id
		{
			get
			{
				return m_t_script_id;
			}
			set
			{
				this.m_t_script_id = value;
			}
		}
		public string t_target
		{
			get;set;
		}
		public string t_reward
		{
			get;set;
		}
		public int t_follow_up_id
		{
			get
			{
				return m_t_follow_up_id;
			}
			set
			{
				this.m_t_follow_up_id = value;
			}
		}
		public string t_unopen_hint
		{
			get;set;
		}
		public string t_openui
		{
			get;set;
		}
		public int t_deliver_npc_id
		{
			get
			{
				return m_t_deliver_npc_id;
			}
			set
			{
				this.m_t_deliver_npc_id = value;
			}
		}
		public string t_end_need
		{
			get;set;
		}
		/// <summary>
		/// An int here, unlike the string t_task_ai in the branch task bean, so the two columns are
		/// not interchangeable.
		/// </summary>
		public int t_task_ai
		{
			get
			{
				return m_t_task_ai;
			}
			set
			{
				this.m_t_task_ai = value;
			}
		}


		/// <summary>
		/// Reads 19 values. The ints are at positions 1, 5 to 8, 11, 14, 17 and 19, and the other
		/// ten positions are strings. A null stream assigns nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_task_name = dis.ReadUTF();
				t_main_describe = dis.ReadUTF();
				t_trigger_level = dis.ReadUTF();
				// Positions 5 to 8 are four consecutive ints, from t_trigger_online_time through
				// t_countdown.
				m_t_trigger_online_time = dis.ReadInt();
				m_t_trigger_function = dis.ReadInt();
				m_t_time_limit = dis.ReadInt();
				m_t_countdown = dis.ReadInt();
				t_describe = dis.ReadUTF();
				t_dialogue = dis.ReadUTF();
				m_t_script_id = dis.ReadInt();
				t_target = dis.ReadUTF();
				t_reward = dis.ReadUTF();
				m_t_follow_up_id = dis.ReadInt();
				t_unopen_hint = dis.ReadUTF();
				t_openui = dis.ReadUTF();
				m_t_deliver_npc_id = dis.ReadInt();
				t_end_need = dis.ReadUTF();
				m_t_task_ai = dis.ReadInt();
			}
		}
	}
}
