/*
 * Holds one record of five integers read by LoadData from a DataInputStream; it has no string
 * properties and so needs no System import. Each property is a plain wrapper over a private field.
 */
using Data.Containers;

namespace Data.Beans{
	public class t_storeBean : BaseBin {
		private int m_t_id;
		public int t_id
		{
			get
			{
				return m_t_id;
			}
			set
			{
				m_t_id = value;
			}
		}
		private int m_t_money_type;
		public int t_money_type
		{
			get
			{
				return m_t_money_type;
			}
			set
			{
				m_t_money_type = value;
			}
		}
		private int m_t_price;
		public int t_price
		{
			get
			{
				return m_t_price;
			}
			set
			{
				m_t_price = value;
			}
		}
		private int m_t_group_number;
		public int t_group_number
		{
			get
			{
				return m_t_group_number;
			}
			set
			{
				m_t_group_number = value;
			}
		}
		private int m_t_position;
		public int t_position
		{
			get
			{
				return m_t_position;
			}
			set
			{
				m_t_position = value;
			}
		}
		
		/// <summary>
		/// The five ReadInt calls must stay in this order to match the data; a null stream reads
		/// nothing.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_money_type = dis.ReadInt();
				m_t_price = dis.ReadInt();
				m_t_group_number = dis.ReadInt();
				m_t_position = dis.ReadInt();
			}
		}
	}
}
