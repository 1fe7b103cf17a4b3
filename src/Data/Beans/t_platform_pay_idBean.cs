/*
 * Stores one record linking the platform's pay entries to items, read from a DataInputStream as
 * four ints and a closing string.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_platform_pay_idBean : BaseBin
    {
        private int m_t_id;
		private int m_t_sdk_type;
		private int m_t_platform_id;
		private int m_t_item_id;

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public int t_sdk_type
		{
			get { return m_t_sdk_type; }
			set { m_t_sdk_type = value; }
		}
		public int t_platform_id
		{
			get { return m_t_platform_id; }
			set { m_t_platform_id = value; }
		}
		public int t_item_id
		{
			get { return m_t_item_id; }
			set { m_t_item_id = value; }
		}
		public string t_platform_item_id
		{
			get; set;
		}

        /// <summary>
        /// The four int reads come before the single string, and this order must stay fixed. A null
        /// stream leaves the fields as they were.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				m_t_sdk_type = dis.ReadInt();
				m_t_platform_id = dis.ReadInt();
				m_t_item_id = dis.ReadInt();
				t_platform_item_id = dis.ReadUTF();
            }
        }

    }
	
}
