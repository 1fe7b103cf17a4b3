/*
 * Stores one payment record read from a DataInputStream. Prices and amounts are ints held in
 * backing fields, and the titles and send descriptions are auto-property strings kept exactly as
 * read.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_payBean : BaseBin
    {
        private int m_t_id;
		private int m_t_type;
		private int m_t_index;
		private int m_t_price;
		private int m_t_diamond;
		private int m_t_shopexhibition;
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_type
		{
			get { return m_t_type; }
			set { m_t_type = value; }
		}
		public int t_index
		{
			get { return m_t_index; }
			set { m_t_index = value; }
		}
		public int t_price
		{
			get { return m_t_price; }
			set { m_t_price = value; }
		}
		/// <summary>
		/// The string members are auto-properties. LoadData assigns them in sequence between the
		/// int reads.
		/// </summary>
		public string t_title
		{
			get; set;
		}
		public int t_diamond
		{
			get { return m_t_diamond; }
			set { m_t_diamond = value; }
		}
		public string t_first_send
		{
			get; set;
		}
		public string t_next_send
		{
			get; set;
		}
		public string t_order
		{
			get; set;
		}
		public string t_quantifier
		{
			get; set;
		}
		public int t_shopexhibition
		{
			get { return m_t_shopexhibition; }
			set { m_t_shopexhibition = value; }
		}

        /// <summary>
        /// Reads four ints, a string, an int, four strings and a final int. Each call consumes the
        /// next stored value, so this sequence must match the data layout one for one.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_type = dis.ReadInt();
				m_t_index = dis.ReadInt();
				m_t_price = dis.ReadInt();
				t_title = dis.ReadUTF();
				m_t_diamond = dis.ReadInt();
				t_first_send = dis.ReadUTF();
				t_next_send = dis.ReadUTF();
				t_order = dis.ReadUTF();
				t_quantifier = dis.ReadUTF();
				m_t_shopexhibition = dis.ReadInt();
            }
        }

    }
	
}
