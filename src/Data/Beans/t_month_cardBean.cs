/*
 * Stores one month-card record and fills it from a DataInputStream, using six int reads and two
 * string reads in a fixed order. A null stream leaves every field at its previous value.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_month_cardBean : BaseBin
    {
        private int m_t_id;
		private int m_t_validity;
		private int m_t_price;
		private int m_t_renew;
		private int m_t_discount;
		/// <summary>
		/// Kept as raw text; this class never splits or interprets the reward contents.
		/// </summary>
		private string m_t_daily_reward;
		private int m_t_title;
		private string m_t_desc;
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_validity
		{
			get { return m_t_validity; }
			set { m_t_validity = value; }
		}
		public int t_price
		{
			get { return m_t_price; }
			set { m_t_price = value; }
		}
		public int t_renew
		{
			get { return m_t_renew; }
			set { m_t_renew = value; }
		}
		public int t_discount
		{
			get { return m_t_discount; }
			set { m_t_discount = value; }
		}
		public string t_daily_reward
		{
			get { return m_t_daily_reward; }
			set { m_t_daily_reward = value; }
		}
		public int t_title
		{
			get { return m_t_title; }
			set { m_t_title = value; }
		}
		public string t_desc
		{
			get { return m_t_desc; }
			set { m_t_desc = value; }
		}

        /// <summary>
        /// The read order must match the record layout exactly. Moving the t_daily_reward string
        /// read, for example, would shift t_title and t_desc onto the wrong values.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_validity = dis.ReadInt();
				m_t_price = dis.ReadInt();
				m_t_renew = dis.ReadInt();
				m_t_discount = dis.ReadInt();
				m_t_daily_reward = dis.ReadUTF();
				m_t_title = dis.ReadInt();
				m_t_desc = dis.ReadUTF();
            }
        }

    }
	
}
