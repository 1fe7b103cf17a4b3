/*
 * Holds one t_family_task record. LoadData reads an integer id, four strings, an integer script
 * id, a reward string and three more integers from a binary stream, in that sequence. Integer
 * columns use private backing fields and strings use auto-properties, and all of them are exposed
 * as plain get and set properties.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_family_taskBean : BaseBin
	{
		private int m_t_id;
		private int m_t_script_id;
		private int m_t_deliver_type;
		private int m_t_deliver_npc_id;
		private int m_t_task_ai;

		public t_family_taskBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_task_name { get; set; }
		public string t_main_describe { get; set; }
		public string t_target { get; set; }
		public string t_end_need { get; set; }
		public int  t_script_id
		{
			get { return m_t_script_id; }
			set { m_t_script_id = value; }
		}

		public string t_reward { get; set; }
		public int  t_deliver_type
		{
			get { return m_t_deliver_type; }
			set { m_t_deliver_type = value; }
		}

		public int  t_deliver_npc_id
		{
			get { return m_t_deliver_npc_id; }
			set { m_t_deliver_npc_id = value; }
		}

		public int  t_task_ai
		{
			get { return m_t_task_ai; }
			set { m_t_task_ai = value; }
		}

		/// <summary>
		/// A null stream leaves every member unchanged.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				// The four strings t_task_name, t_main_describe, t_target and t_end_need are read
				// in a run, and reordering them would silently swap the texts.
				t_task_name = dis.ReadUTF();
				t_main_describe = dis.ReadUTF();
				t_target = dis.ReadUTF();
				t_end_need = dis.ReadUTF();
				m_t_script_id = dis.ReadInt();
				// t_reward is a string placed between two integers, t_script_id and
				// t_deliver_type, so it anchors the alignment of the three integers that follow.
				t_reward = dis.ReadUTF();
				m_t_deliver_type = dis.ReadInt();
				m_t_deliver_npc_id = dis.ReadInt();
				m_t_task_ai = dis.ReadInt();
			}
		}
	}
}
