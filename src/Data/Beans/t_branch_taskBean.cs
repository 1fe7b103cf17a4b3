/*
 * Describes one branch task row: eight int columns (id, trigger type, script id, deliver and
 * accept types with their npc ids, t_can_look) and twelve strings for text, parameters, targets
 * and rewards. LoadData reads all twenty from a DataInputStream. The read sequence mixes types, so
 * it has to mirror the stream layout exactly. Parameter and target strings are kept unparsed.
 */
using Data.Containers;

namespace Data.Beans
{

	/// <summary>
	/// Int columns sit in private fields and string columns are auto-properties. LoadData bypasses
	/// the int setters by writing the fields.
	/// </summary>
	public class t_branch_taskBean : BaseBin
	{
		private int m_t_id;
		private int m_t_touch_type;
		private int m_t_script_id;
		private int m_t_deliver_type;
		private int m_t_deliver_npc_id;
		private int m_t_accept_type;
		private int m_t_accept_npc_id;
		private int m_t_can_look;


		public t_branch_taskBean()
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
		public string t_describe
		{
			get;set;
		}
		public string t_dialogue
		{
			get;set;
		}
		public string t_deliver_dialogue
		{
			get;set;
		}
		public int t_touch_type
		{
			get
			{
				return m_t_touch_type;
			}
			set
			{
				this.m_t_touch_type = value;
			}
		}
		public string t_touch_para
		{
			get;set;
		}
		public string t_accept_para
		{
			get;set;
		}
		public string t_cannot_accept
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
		/// <summary>
		/// The spelling t_connnot_accept_ai is part of the property name, and callers must use it
		/// as written.
		/// </summary>
		public string t_connnot_accept_ai
		{
			get;set;
		}
		public string t_target
		{
			get;set;
		}
		public string t_end_need
		{
			get;set;
		}
		public int t_deliver_type
		{
			get
			{
				return m_t_deliver_type;
			}
			set
			{
				this.m_t_deliver_type = value;
			}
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
		public int t_accept_type
		{
			get
			{
				return m_t_accept_type;
			}
			set
			{
				this.m_t_accept_type = value;
			}
		}
		public int t_accept_npc_id
		{
			get
			{
				return m_t_accept_npc_id;
			}
			set
			{
				this.m_t_accept_npc_id = value;
			}
		}
		public string t_reward
		{
			get;set;
		}
		/// <summary>
		/// In this bean t_task_ai is a string, read with ReadUTF. The challenge task bean stores a
		/// column of the same name as an int.
		/// </summary>
		public string t_task_ai
		{
			get;set;
		}
		public int t_can_look
		{
			get
			{
				return m_t_can_look;
			}
			set
			{
				this.m_t_can_look = value;
			}
		}


		/// <summary>
		/// Twenty reads: positions 1 and 6 are ints, then 10, 14 to 17 and 20. The rest are
		/// strings. A null stream leaves defaults or earlier values in place.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_task_name = dis.ReadUTF();
				t_describe = dis.ReadUTF();
				t_dialogue = dis.ReadUTF();
				t_deliver_dialogue = dis.ReadUTF();
				m_t_touch_type = dis.ReadInt();
				t_touch_para = dis.ReadUTF();
				t_accept_para = dis.ReadUTF();
				t_cannot_accept = dis.ReadUTF();
				m_t_script_id = dis.ReadInt();
				t_connnot_accept_ai = dis.ReadUTF();
				t_target = dis.ReadUTF();
				t_end_need = dis.ReadUTF();
				// Positions 14 to 17 are four consecutive ints covering deliver and accept types
				// and npc ids.
				m_t_deliver_type = dis.ReadInt();
				m_t_deliver_npc_id = dis.ReadInt();
				m_t_accept_type = dis.ReadInt();
				m_t_accept_npc_id = dis.ReadInt();
				t_reward = dis.ReadUTF();
				t_task_ai = dis.ReadUTF();
				m_t_can_look = dis.ReadInt();
			}
		}
	}
}
