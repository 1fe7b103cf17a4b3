/*
 * Stores one pet record read from a DataInputStream. Its eight int members use backing fields and
 * its many string members use auto-properties. LoadData interleaves the two kinds of read in a
 * fixed sequence that defines the record layout. Text members are stored unparsed.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_petBean : BaseBin
    {
        private int m_t_pet_id;
		private int m_t_pet_name;
		private int m_t_pet_egg;
		private int m_t_pet_quality;
		private int m_t_stage;
		private int m_t_pet_stay;
		private int m_t_pet_move;
		private int m_t_effect;
		public int t_pet_id
		{
			get { return m_t_pet_id; }
			set { m_t_pet_id = value; }
		}
		/// <summary>
		/// Declared and read as an int, not a string.
		/// </summary>
		public int t_pet_name
		{
			get { return m_t_pet_name; }
			set { m_t_pet_name = value; }
		}
		/// <summary>
		/// These string members are auto-properties; their setters only store the value.
		/// </summary>
		public string t_pet_tuji
		{
			get; set;
		}
		public string t_pet_icon
		{
			get; set;
		}
		public string t_pet_model
		{
			get; set;
		}
		public string t_pet_modeltidai
		{
			get; set;
		}
		public int t_pet_egg
		{
			get { return m_t_pet_egg; }
			set { m_t_pet_egg = value; }
		}
		public int t_pet_quality
		{
			get { return m_t_pet_quality; }
			set { m_t_pet_quality = value; }
		}
		public string t_pet_color
		{
			get; set;
		}
		public int t_stage
		{
			get { return m_t_stage; }
			set { m_t_stage = value; }
		}
		public string t_pet_bestpower
		{
			get; set;
		}
		public string t_pet_supperupitem
		{
			get; set;
		}
		public string t_pet_suppercopper
		{
			get; set;
		}
		public string t_pet_skill
		{
			get; set;
		}
		public string t_pet_skilltuji
		{
			get; set;
		}
		public string t_pet_skillicon
		{
			get; set;
		}
		public int t_pet_stay
		{
			get { return m_t_pet_stay; }
			set { m_t_pet_stay = value; }
		}
		public int t_pet_move
		{
			get { return m_t_pet_move; }
			set { m_t_pet_move = value; }
		}
		public int t_effect
		{
			get { return m_t_effect; }
			set { m_t_effect = value; }
		}
		public string t_pet_img
		{
			get; set;
		}
		public string t_pet_icon_set
		{
			get; set;
		}

        /// <summary>
        /// Reads 21 values in a fixed order, switching repeatedly between int and string reads. A
        /// misplaced read therefore misreads every value that follows it, not just one member. A
        /// null stream leaves everything unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // The record opens with two ints, t_pet_id and t_pet_name, before the first
                // string.
                m_t_pet_id = dis.ReadInt();
				m_t_pet_name = dis.ReadInt();
				t_pet_tuji = dis.ReadUTF();
				t_pet_icon = dis.ReadUTF();
				t_pet_model = dis.ReadUTF();
				t_pet_modeltidai = dis.ReadUTF();
				m_t_pet_egg = dis.ReadInt();
				m_t_pet_quality = dis.ReadInt();
				t_pet_color = dis.ReadUTF();
				m_t_stage = dis.ReadInt();
				t_pet_bestpower = dis.ReadUTF();
				t_pet_supperupitem = dis.ReadUTF();
				t_pet_suppercopper = dis.ReadUTF();
				t_pet_skill = dis.ReadUTF();
				t_pet_skilltuji = dis.ReadUTF();
				t_pet_skillicon = dis.ReadUTF();
				// Three ints follow the run of six strings that ends at t_pet_skillicon.
				m_t_pet_stay = dis.ReadInt();
				m_t_pet_move = dis.ReadInt();
				m_t_effect = dis.ReadInt();
				// The two trailing strings are the last values of the record; new fields must be
				// read after them.
				t_pet_img = dis.ReadUTF();
				t_pet_icon_set = dis.ReadUTF();
            }
        }

    }
	
}
