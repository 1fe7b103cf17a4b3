/*
 * Holds one t_display_setting record in which every column is an integer. LoadData reads all
 * sixteen values from a binary stream into private backing fields, and each public property is a
 * plain get and set over one of them. The fields, the properties and the reads are all listed in
 * the same sequence, which makes a mismatch easy to spot when a column is added. A changed stream
 * layout, however, has to be matched by the sequence inside LoadData.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_display_settingBean : BaseBin
	{
		/// <summary>
		/// Each field is written only by LoadData or its property setter, and a field that was
		/// never loaded stays at 0.
		/// </summary>
		private int m_t_id;
		private int m_t_player_num;
		private int m_t_show_player_wing;
		private int m_t_show_player_pet;
		private int m_t_show_player_effect;
		private int m_t_show_player_title;
		private int m_t_show_player_mount_effect;
		private int m_t_show_player_wing_eft;
		private int m_t_show_goods_name;
		private int m_t_monster_name;
		private int m_t_skill_effect_number;
		private int m_t_super_skill_effect_number;
		private int m_t_show_player_dart;
		private int m_t_max_hit_eft_num;
		private int m_t_wing_eft_min_lvl;
		private int m_t_mount_eft_min_lvl;

		public t_display_settingBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int  t_player_num
		{
			get { return m_t_player_num; }
			set { m_t_player_num = value; }
		}

		public int  t_show_player_wing
		{
			get { return m_t_show_player_wing; }
			set { m_t_show_player_wing = value; }
		}

		public int  t_show_player_pet
		{
			get { return m_t_show_player_pet; }
			set { m_t_show_player_pet = value; }
		}

		public int  t_show_player_effect
		{
			get { return m_t_show_player_effect; }
			set { m_t_show_player_effect = value; }
		}

		public int  t_show_player_title
		{
			get { return m_t_show_player_title; }
			set { m_t_show_player_title = value; }
		}

		public int  t_show_player_mount_effect
		{
			get { return m_t_show_player_mount_effect; }
			set { m_t_show_player_mount_effect = value; }
		}

		public int  t_show_player_wing_eft
		{
			get { return m_t_show_player_wing_eft; }
			set { m_t_show_player_wing_eft = value; }
		}

		public int  t_show_goods_name
		{
			get { return m_t_show_goods_name; }
			set { m_t_show_goods_name = value; }
		}

		public int  t_monster_name
		{
			get { return m_t_monster_name; }
			set { m_t_monster_name = value; }
		}

		public int  t_skill_effect_number
		{
			get { return m_t_skill_effect_number; }
			set { m_t_skill_effect_number = value; }
		}

		public int  t_super_skill_effect_number
		{
			get { return m_t_super_skill_effect_number; }
			set { m_t_super_skill_effect_number = value; }
		}

		public int  t_show_player_dart
		{
			get { return m_t_show_player_dart; }
			set { m_t_show_player_dart = value; }
		}

		public int  t_max_hit_eft_num
		{
			get { return m_t_max_hit_eft_num; }
			set { m_t_max_hit_eft_num = value; }
		}

		public int  t_wing_eft_min_lvl
		{
			get { return m_t_wing_eft_min_lvl; }
			set { m_t_wing_eft_min_lvl = value; }
		}

		public int  t_mount_eft_min_lvl
		{
			get { return m_t_mount_eft_min_lvl; }
			set { m_t_mount_eft_min_lvl = value; }
		}

		/// <summary>
		/// Each ReadInt takes the next integer, so the n-th read lands in the n-th field. Dropping
		/// one line here would shift all later values one slot toward t_id.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			// Without a stream the method does nothing, so a new instance keeps every setting at
			// 0.
			if (dis != null)
			{
				// The reads run in declaration order, from t_id through t_mount_eft_min_lvl, and a
				// new column must be inserted at the position it holds in the stream.
				m_t_id = dis.ReadInt();
				m_t_player_num = dis.ReadInt();
				m_t_show_player_wing = dis.ReadInt();
				m_t_show_player_pet = dis.ReadInt();
				m_t_show_player_effect = dis.ReadInt();
				m_t_show_player_title = dis.ReadInt();
				m_t_show_player_mount_effect = dis.ReadInt();
				m_t_show_player_wing_eft = dis.ReadInt();
				m_t_show_goods_name = dis.ReadInt();
				m_t_monster_name = dis.ReadInt();
				m_t_skill_effect_number = dis.ReadInt();
				m_t_super_skill_effect_number = dis.ReadInt();
				m_t_show_player_dart = dis.ReadInt();
				m_t_max_hit_eft_num = dis.ReadInt();
				m_t_wing_eft_min_lvl = dis.ReadInt();
				m_t_mount_eft_min_lvl = dis.ReadInt();
			}
		}
	}
}
