/*
 * Stores one NPC record read from a DataInputStream. The three ints use explicit backing fields
 * and every string uses an auto-property, but both are filled the same way by LoadData.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_npcBean : BaseBin
    {
        private int m_t_id;
		private int m_t_npc_type;
		private int m_t_effect;
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		/// <summary>
		/// The string members are auto-properties. LoadData assigns them through setters that do
		/// nothing besides storing the value.
		/// </summary>
		public string t_name
		{
			get; set;
		}
		public string t_map_name
		{
			get; set;
		}
		public string t_model
		{
			get; set;
		}
		public string t_model_temp
		{
			get; set;
		}
		public int t_npc_type
		{
			get { return m_t_npc_type; }
			set { m_t_npc_type = value; }
		}
		public string t_npc_dialog
		{
			get; set;
		}
		public string t_npc_button
		{
			get; set;
		}
		public string t_npc_function
		{
			get; set;
		}
		public string t_npc_sound
		{
			get; set;
		}
		public int t_effect
		{
			get { return m_t_effect; }
			set { m_t_effect = value; }
		}

        /// <summary>
        /// Reads an int id, four strings, an int, four more strings and a final int, in that order.
        /// Reordering breaks alignment with the stored record.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_map_name = dis.ReadUTF();
				t_model = dis.ReadUTF();
				t_model_temp = dis.ReadUTF();
				m_t_npc_type = dis.ReadInt();
				t_npc_dialog = dis.ReadUTF();
				t_npc_button = dis.ReadUTF();
				t_npc_function = dis.ReadUTF();
				t_npc_sound = dis.ReadUTF();
				m_t_effect = dis.ReadInt();
            }
        }

    }
	
}
