/*
 * Holds one row of an int id, a string t_authority_type and an int t_person_number, read in that
 * order from a DataInputStream.
 */
using Data.Containers;

namespace Data.Beans
{

	public class t_authorityBean : BaseBin
	{
		private int m_t_id;
		private int m_t_person_number;


		public t_authorityBean()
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
		public string t_authority_type
		{
			get;set;
		}
		public int t_person_number
		{
			get
			{
				return m_t_person_number;
			}
			set
			{
				this.m_t_person_number = value;
			}
		}


		/// <summary>
		/// The reads go int, string, int; a null stream leaves all three members untouched.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_authority_type = dis.ReadUTF();
				m_t_person_number = dis.ReadInt();
			}
		}
	}
}
