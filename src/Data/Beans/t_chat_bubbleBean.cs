/*
 * Holds one chat bubble row, an int id plus the strings t_bubble_tuji and t_bubble_name, filled in
 * that order from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_chat_bubbleBean : BaseBin
	{
		private int m_t_id;


		public t_chat_bubbleBean()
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
		public string t_bubble_tuji
		{
			get;set;
		}
		public string t_bubble_name
		{
			get;set;
		}


		/// <summary>
		/// Reads one int and two strings. A null stream is ignored.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_bubble_tuji = dis.ReadUTF();
				t_bubble_name = dis.ReadUTF();
			}
		}
	}
}
