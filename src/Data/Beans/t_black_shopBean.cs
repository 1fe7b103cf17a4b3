/*
 * Holds one shop row made entirely of ints: id, VIP level, gift, before price, now price and VIP
 * limit. LoadData fills them from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{

	/// <summary>
	/// Has no string columns, so LoadData reads only ints.
	/// </summary>
	public class t_black_shopBean : BaseBin
	{
		private int m_t_id;
		private int m_t_vip_level;
		private int m_t_gift;
		private int m_t_before_price;
		private int m_t_now_price;
		private int m_t_vip_limit;


		public t_black_shopBean()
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
		public int t_vip_level
		{
			get
			{
				return m_t_vip_level;
			}
			set
			{
				this.m_t_vip_level = value;
			}
		}
		public int t_gift
		{
			get
			{
				return m_t_gift;
			}
			set
			{
				this.m_t_gift = value;
			}
		}
		public int t_before_price
		{
			get
			{
				return m_t_before_price;
			}
			set
			{
				this.m_t_before_price = value;
			}
		}
		public int t_now_price
		{
			get
			{
				return m_t_now_price;
			}
			set
			{
				this.m_t_now_price = value;
			}
		}
		public int t_vip_limit
		{
			get
			{
				return m_t_vip_limit;
			}
			set
			{
				this.m_t_vip_limit = value;
			}
		}


		/// <summary>
		/// Reads six ints in declared order. Prices are copied as read; this class does not compare
		/// t_before_price with t_now_price and does not check t_vip_limit. A null stream assigns
		/// nothing.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_vip_level = dis.ReadInt();
				m_t_gift = dis.ReadInt();
				m_t_before_price = dis.ReadInt();
				m_t_now_price = dis.ReadInt();
				m_t_vip_limit = dis.ReadInt();
			}
		}
	}
}
