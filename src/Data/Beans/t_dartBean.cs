/*
 * Holds one t_dart record loaded from a binary stream, with integer columns kept in private
 * backing fields and string columns as auto-properties. LoadData reads integers and strings
 * interleaved in one fixed sequence that must match the stream layout, and the properties then
 * give plain get and set access to the loaded values.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_dartBean : BaseBin
	{
		private int m_t_id;
		private int m_t_npc;
		private int m_t_difficulty;
		private int m_t_model_hp;
		private int m_t_deliver_npc_id;

		public t_dartBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_level_section { get; set; }
		public int  t_npc
		{
			get { return m_t_npc; }
			set { m_t_npc = value; }
		}

		public string t_dart_name { get; set; }
		public int  t_difficulty
		{
			get { return m_t_difficulty; }
			set { m_t_difficulty = value; }
		}

		public string t_model { get; set; }
		public string t_model_temp { get; set; }
		public string t_mount_girl { get; set; }
		public string t_mount_girltidai { get; set; }
		public string t_mount_girlgd { get; set; }
		public int  t_model_hp
		{
			get { return m_t_model_hp; }
			set { m_t_model_hp = value; }
		}

		public string t_consume { get; set; }
		public string t_road_point { get; set; }
		public int  t_deliver_npc_id
		{
			get { return m_t_deliver_npc_id; }
			set { m_t_deliver_npc_id = value; }
		}

		public string t_reward { get; set; }

		/// <summary>
		/// A null stream is skipped without error and leaves the current values in place.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				// The read sequence interleaves the two types: t_level_section, a string, sits
				// between the integers t_id and t_npc, so an edit here must preserve the exact
				// sequence.
				t_level_section = dis.ReadUTF();
				m_t_npc = dis.ReadInt();
				t_dart_name = dis.ReadUTF();
				m_t_difficulty = dis.ReadInt();
				t_model = dis.ReadUTF();
				t_model_temp = dis.ReadUTF();
				t_mount_girl = dis.ReadUTF();
				t_mount_girltidai = dis.ReadUTF();
				t_mount_girlgd = dis.ReadUTF();
				m_t_model_hp = dis.ReadInt();
				t_consume = dis.ReadUTF();
				t_road_point = dis.ReadUTF();
				m_t_deliver_npc_id = dis.ReadInt();
				t_reward = dis.ReadUTF();
			}
		}
	}
}
