/*
 * Holds one daily-task record read from a binary stream. LoadData fills it by pulling integers and
 * strings in one fixed sequence, and the properties then expose those values for reading or
 * overwriting. Integer columns live in private backing fields that LoadData writes directly, while
 * string columns are auto-properties assigned through their setters. The sequence of reads is the
 * record layout, so it has to match whatever produced the stream.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_daily_taskBean : BaseBin
	{
		private int m_t_id;
		private int m_t_transmigration_level;
		private int m_t_script_id;
		private int m_t_deliver_npc_id;
		private int m_t_probability;
		private int m_t_deliver_type;
		private int m_t_deduct_flag;

		public t_daily_taskBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_transmigration_level
		{
			get { return m_t_transmigration_level; }
			set { m_t_transmigration_level = value; }
		}

		public string t_level_section { get; set; }
		public string t_picture { get; set; }
		public string t_task_name { get; set; }
		public string t_dialogue { get; set; }
		public int  t_script_id
		{
			get { return m_t_script_id; }
			set { m_t_script_id = value; }
		}

		public int  t_deliver_npc_id
		{
			get { return m_t_deliver_npc_id; }
			set { m_t_deliver_npc_id = value; }
		}

		public string t_target { get; set; }
		public int  t_probability
		{
			get { return m_t_probability; }
			set { m_t_probability = value; }
		}

		public int  t_deliver_type
		{
			get { return m_t_deliver_type; }
			set { m_t_deliver_type = value; }
		}

		public string t_end_need { get; set; }
		public string t_reward { get; set; }
		public string t_extra_bonus { get; set; }
		public int  t_deduct_flag
		{
			get { return m_t_deduct_flag; }
			set { m_t_deduct_flag = value; }
		}

		/// <summary>
		/// With a null stream nothing is read: a fresh instance keeps 0 in its integers and null in
		/// its strings, and a reused one keeps its previous values.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				// Each ReadInt or ReadUTF consumes the next value in the stream, so reordering,
				// adding or dropping a line shifts every later value into the wrong member.
				m_t_id = dis.ReadInt();
				m_t_transmigration_level = dis.ReadInt();
				t_level_section = dis.ReadUTF();
				t_picture = dis.ReadUTF();
				t_task_name = dis.ReadUTF();
				t_dialogue = dis.ReadUTF();
				m_t_script_id = dis.ReadInt();
				m_t_deliver_npc_id = dis.ReadInt();
				t_target = dis.ReadUTF();
				m_t_probability = dis.ReadInt();
				m_t_deliver_type = dis.ReadInt();
				t_end_need = dis.ReadUTF();
				t_reward = dis.ReadUTF();
				t_extra_bonus = dis.ReadUTF();
				m_t_deduct_flag = dis.ReadInt();
			}
		}
	}
}
