/*
 * Holds one row with an int id and three strings (t_name, t_body_tuji, t_body_tubiao), loaded in
 * that order from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_bodyBean : BaseBin
	{
		private int m_t_id;


		public t_bodyBean()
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
		public string t_name
		{
			get;set;
		}
		public string t_body_tuji
		{
			get;set;
		}
		public string t_body_tubiao
		{
			get;set;
		}


		/// <summary>
		/// Reads one int and then three strings; a null stream is ignored.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_body_tuji = dis.ReadUTF();
				t_body_tubiao = dis.ReadUTF();
			}
		}
	}
}
