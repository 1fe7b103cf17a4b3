/*
 * Holds one t_equip record keyed by t_equip_id rather than t_id. LoadData reads a fixed, mixed
 * sequence of integers and strings from a binary stream, storing integers in private backing
 * fields and strings through auto-properties. The properties then give plain get and set access to
 * the loaded values. The record ends with t_dress_id, an integer that shares its name with the key
 * of t_dressBean.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_equipBean : BaseBin
	{
		/// <summary>
		/// The eight integer columns back their properties directly, and each keeps 0 until
		/// LoadData or a setter assigns it.
		/// </summary>
		private int m_t_equip_id;
		private int m_t_equip_type;
		private int m_t_equip_evolve;
		private int m_t_equip_level;
		private int m_t_equip_part;
		private int m_t_equip_spc_num;
		private int m_t_equip_group;
		private int m_t_dress_id;

		public t_equipBean()
		{
		}

		public int t_equip_id
		{
			get { return m_t_equip_id; }
			set { m_t_equip_id = value; }
		}

		public int  t_equip_type
		{
			get { return m_t_equip_type; }
			set { m_t_equip_type = value; }
		}

		public string t_equip_profession { get; set; }
		public int  t_equip_evolve
		{
			get { return m_t_equip_evolve; }
			set { m_t_equip_evolve = value; }
		}

		public int  t_equip_level
		{
			get { return m_t_equip_level; }
			set { m_t_equip_level = value; }
		}

		public int  t_equip_part
		{
			get { return m_t_equip_part; }
			set { m_t_equip_part = value; }
		}

		public string t_equip_att { get; set; }
		public string t_equip_ext_num { get; set; }
		public int  t_equip_spc_num
		{
			get { return m_t_equip_spc_num; }
			set { m_t_equip_spc_num = value; }
		}

		public string t_equip_ext_wet { get; set; }
		public string t_equip_ext_nor { get; set; }
		public string t_equip_ext_spc { get; set; }
		public string t_equip_ext_skl { get; set; }
		public int  t_equip_group
		{
			get { return m_t_equip_group; }
			set { m_t_equip_group = value; }
		}

		public int  t_dress_id
		{
			get { return m_t_dress_id; }
			set { m_t_dress_id = value; }
		}

		/// <summary>
		/// With a null stream the record keeps its current values. Otherwise all fifteen members
		/// are replaced in the sequence below.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_equip_id = dis.ReadInt();
				m_t_equip_type = dis.ReadInt();
				t_equip_profession = dis.ReadUTF();
				m_t_equip_evolve = dis.ReadInt();
				m_t_equip_level = dis.ReadInt();
				m_t_equip_part = dis.ReadInt();
				// t_equip_att and t_equip_ext_num are read as strings, and then one integer,
				// t_equip_spc_num, separates them from the four t_equip_ext_ strings that follow.
				t_equip_att = dis.ReadUTF();
				t_equip_ext_num = dis.ReadUTF();
				m_t_equip_spc_num = dis.ReadInt();
				t_equip_ext_wet = dis.ReadUTF();
				t_equip_ext_nor = dis.ReadUTF();
				t_equip_ext_spc = dis.ReadUTF();
				t_equip_ext_skl = dis.ReadUTF();
				// The record ends with two integers, t_equip_group and then t_dress_id, and any
				// new trailing column is read after them.
				m_t_equip_group = dis.ReadInt();
				m_t_dress_id = dis.ReadInt();
			}
		}
	}
}
