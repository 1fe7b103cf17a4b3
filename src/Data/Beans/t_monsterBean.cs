/*
 * Stores one monster record from a binary table and fills it from a DataInputStream. LoadData
 * pulls each value in a fixed sequence and assigns it straight into a private backing field. The
 * public properties then expose those values for reading or later overwriting. Nothing is computed
 * or checked, so the object is correct only when the stream's layout matches the read sequence,
 * which makes the order in LoadData the contract with the data. A null stream leaves the object
 * unchanged.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    /// <summary>
    /// A plain data holder derived from BaseBin; beyond storing values and reading them from a
    /// stream, it does nothing.
    /// </summary>
    public class t_monsterBean : BaseBin
    {
        /// <summary>
        /// Until LoadData runs, each backing field keeps its language default: 0 for ints and null
        /// for strings. A bean that is never loaded, or is loaded from a null stream, reports those
        /// defaults.
        /// </summary>
        private int m_t_id;
		private int m_t_type;
		private int m_t_participator;
		private int m_t_category;
		private int m_t_level;
		private string m_t_name;
		private string m_t_head_atlas;
		private string m_t_head;
		private string m_t_resources_name;
		private string m_t_resources_tidai;
		private string m_t_skill;
		private int m_t_life_number;
		private int m_t_maxhp;
		private int m_t_attack_up;
		private int m_t_attack_down;
		private int m_t_def_up;
		private int m_t_def_down;
		private int m_t_crit;
		private int m_t_crit_oppose;
		private int m_t_hit;
		private int m_t_dodage;
		private int m_t_att_sacred;
		private int m_t_def_sacred;
		private int m_t_critdamage;
		private int m_t_critical_rate;
		private int m_t_critical_oppose;
		private int m_t_hit_rate;
		private int m_t_dodage_rate;
		private int m_t_damagerate_add;
		private int m_t_damagerate_decrease;
		/// <summary>
		/// Unlike the int-typed pursue ranges further down, this range is stored as text, and this
		/// class never parses it.
		/// </summary>
		private string m_t_warning_range;
		private int m_t_speed;
		private int m_t_escape_rate;
		private string m_t_die_effect;
		private int m_t_experience_value;
		private int m_t_pursue_range;
		private int m_t_scene_pursue_range;
		private int m_t_escape_life;
		private int m_t_displacement;
		private int m_t_displacement_range;
		private int m_t_ai_patrol_frequency;
		private int m_t_ai_escape_frequency;
		private int m_t_ai_recovery_hp_frequence;
		private int m_t_ai_recovery_hp_value;
		private int m_t_corpse_disappear_time;
		private string m_t_die_act;
		private string m_t_ascription;
		private int m_t_camp;
		private int m_t_effect;
		private string m_t_mod_pro;
		private int m_t_boss_type;
		/// <summary>
		/// Each property here passes straight through to its backing field with no validation, so
		/// callers can overwrite loaded values with anything, including negatives or null.
		/// </summary>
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
		public int t_participator
		{
			get { return m_t_participator; }
			set { m_t_participator = value; }
		}
		public int t_category
		{
			get { return m_t_category; }
			set { m_t_category = value; }
		}
		public int t_level
		{
			get { return m_t_level; }
			set { m_t_level = value; }
		}
		public string t_name
		{
			get { return m_t_name; }
			set { m_t_name = value; }
		}
		public string t_head_atlas
		{
			get { return m_t_head_atlas; }
			set { m_t_head_atlas = value; }
		}
		public string t_head
		{
			get { return m_t_head; }
			set { m_t_head = value; }
		}
		public string t_resources_name
		{
			get { return m_t_resources_name; }
			set { m_t_resources_name = value; }
		}
		public string t_resources_tidai
		{
			get { return m_t_resources_tidai; }
			set { m_t_resources_tidai = value; }
		}
		public string t_skill
		{
			get { return m_t_skill; }
			set { m_t_skill = value; }
		}
		public int t_life_number
		{
			get { return m_t_life_number; }
			set { m_t_life_number = value; }
		}
		public int t_maxhp
		{
			get { return m_t_maxhp; }
			set { m_t_maxhp = value; }
		}
		public int t_attack_up
		{
			get { return m_t_attack_up; }
			set { m_t_attack_up = value; }
		}
		public int t_attack_down
		{
			get { return m_t_attack_down; }
			set { m_t_attack_down = value; }
		}
		public int t_def_up
		{
			get { return m_t_def_up; }
			set { m_t_def_up = value; }
		}
		public int t_def_down
		{
			get { return m_t_def_down; }
			set { m_t_def_down = value; }
		}
		public int t_crit
		{
			get { return m_t_crit; }
			set { m_t_crit = value; }
		}
		public int t_crit_oppose
		{
			get { return m_t_crit_oppose; }
			set { m_t_crit_oppose = value; }
		}
		public int t_hit
		{
			get { return m_t_hit; }
			set { m_t_hit = value; }
		}
		public int t_dodage
		{
			get { return m_t_dodage; }
			set { m_t_dodage = value; }
		}
		public int t_att_sacred
		{
			get { return m_t_att_sacred; }
			set { m_t_att_sacred = value; }
		}
		public int t_def_sacred
		{
			get { return m_t_def_sacred; }
			set { m_t_def_sacred = value; }
		}
		public int t_critdamage
		{
			get { return m_t_critdamage; }
			set { m_t_critdamage = value; }
		}
		public int t_critical_rate
		{
			get { return m_t_critical_rate; }
			set { m_t_critical_rate = value; }
		}
		public int t_critical_oppose
		{
			get { return m_t_critical_oppose; }
			set { m_t_critical_oppose = value; }
		}
		public int t_hit_rate
		{
			get { return m_t_hit_rate; }
			set { m_t_hit_rate = value; }
		}
		public int t_dodage_rate
		{
			get { return m_t_dodage_rate; }
			set { m_t_dodage_rate = value; }
		}
		public int t_damagerate_add
		{
			get { return m_t_damagerate_add; }
			set { m_t_damagerate_add = value; }
		}
		public int t_damagerate_decrease
		{
			get { return m_t_damagerate_decrease; }
			set { m_t_damagerate_decrease = value; }
		}
		public string t_warning_range
		{
			get { return m_t_warning_range; }
			set { m_t_warning_range = value; }
		}
		public int t_speed
		{
			get { return m_t_speed; }
			set { m_t_speed = value; }
		}
		public int t_escape_rate
		{
			get { return m_t_escape_rate; }
			set { m_t_escape_rate = value; }
		}
		public string t_die_effect
		{
			get { return m_t_die_effect; }
			set { m_t_die_effect = value; }
		}
		public int t_experience_value
		{
			get { return m_t_experience_value; }
			set { m_t_experience_value = value; }
		}
		public int t_pursue_range
		{
			get { return m_t_pursue_range; }
			set { m_t_pursue_range = value; }
		}
		public int t_scene_pursue_range
		{
			get { return m_t_scene_pursue_range; }
			set { m_t_scene_pursue_range = value; }
		}
		public int t_escape_life
		{
			get { return m_t_escape_life; }
			set { m_t_escape_life = value; }
		}
		public int t_displacement
		{
			get { return m_t_displacement; }
			set { m_t_displacement = value; }
		}
		public int t_displacement_range
		{
			get { return m_t_displacement_range; }
			set { m_t_displacement_range = value; }
		}
		public int t_ai_patrol_frequency
		{
			get { return m_t_ai_patrol_frequency; }
			set { m_t_ai_patrol_frequency = value; }
		}
		public int t_ai_escape_frequency
		{
			get { return m_t_ai_escape_frequency; }
			set { m_t_ai_escape_frequency = value; }
		}
		public int t_ai_recovery_hp_frequence
		{
			get { return m_t_ai_recovery_hp_frequence; }
			set { m_t_ai_recovery_hp_frequence = value; }
		}
		public int t_ai_recovery_hp_value
		{
			get { return m_t_ai_recovery_hp_value; }
			set { m_t_ai_recovery_hp_value = value; }
		}
		public int t_corpse_disappear_time
		{
			get { return m_t_corpse_disappear_time; }
			set { m_t_corpse_disappear_time = value; }
		}
		public string t_die_act
		{
			get { return m_t_die_act; }
			set { m_t_die_act = value; }
		}
		public string t_ascription
		{
			get { return m_t_ascription; }
			set { m_t_ascription = value; }
		}
		public int t_camp
		{
			get { return m_t_camp; }
			set { m_t_camp = value; }
		}
		public int t_effect
		{
			get { return m_t_effect; }
			set { m_t_effect = value; }
		}
		public string t_mod_pro
		{
			get { return m_t_mod_pro; }
			set { m_t_mod_pro = value; }
		}
		public int t_boss_type
		{
			get { return m_t_boss_type; }
			set { m_t_boss_type = value; }
		}

        /// <summary>
        /// Reads one record sequentially: each ReadInt or ReadUTF call consumes the next value, 40
        /// ints and 11 strings in total, and the calls must stay in exactly this order. Swapping
        /// two lines, or adding a field in the wrong place, shifts every later value into the wrong
        /// member. If the swap pairs a string read with an int slot, the stream is misread from
        /// that point on.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream is ignored silently rather than reported, so the caller cannot tell a
            // skipped load from a successful one by the return.
            if (dis != null)
            {
                // The id is the first value of every record. If a read below throws partway
                // through, members assigned before it keep their new values and the rest keep
                // their old ones.
                m_t_id = dis.ReadInt();
				m_t_type = dis.ReadInt();
				m_t_participator = dis.ReadInt();
				m_t_category = dis.ReadInt();
				m_t_level = dis.ReadInt();
				// After the five leading ints comes a block of six consecutive strings, ending
				// with t_skill. A new int placed inside this block would break the layout.
				m_t_name = dis.ReadUTF();
				m_t_head_atlas = dis.ReadUTF();
				m_t_head = dis.ReadUTF();
				m_t_resources_name = dis.ReadUTF();
				m_t_resources_tidai = dis.ReadUTF();
				m_t_skill = dis.ReadUTF();
				// Nineteen ints now run without a break, from t_life_number through
				// t_damagerate_decrease.
				m_t_life_number = dis.ReadInt();
				m_t_maxhp = dis.ReadInt();
				m_t_attack_up = dis.ReadInt();
				m_t_attack_down = dis.ReadInt();
				m_t_def_up = dis.ReadInt();
				m_t_def_down = dis.ReadInt();
				m_t_crit = dis.ReadInt();
				m_t_crit_oppose = dis.ReadInt();
				m_t_hit = dis.ReadInt();
				m_t_dodage = dis.ReadInt();
				m_t_att_sacred = dis.ReadInt();
				m_t_def_sacred = dis.ReadInt();
				m_t_critdamage = dis.ReadInt();
				m_t_critical_rate = dis.ReadInt();
				m_t_critical_oppose = dis.ReadInt();
				m_t_hit_rate = dis.ReadInt();
				m_t_dodage_rate = dis.ReadInt();
				m_t_damagerate_add = dis.ReadInt();
				m_t_damagerate_decrease = dis.ReadInt();
				// A single string interrupts the ints here, so a new numeric field must be placed
				// on the correct side of this read to match the data.
				m_t_warning_range = dis.ReadUTF();
				m_t_speed = dis.ReadInt();
				m_t_escape_rate = dis.ReadInt();
				// t_die_effect is another lone string between int reads. t_die_act, t_ascription
				// and t_mod_pro below are the other strings in the tail of the record.
				m_t_die_effect = dis.ReadUTF();
				m_t_experience_value = dis.ReadInt();
				m_t_pursue_range = dis.ReadInt();
				m_t_scene_pursue_range = dis.ReadInt();
				m_t_escape_life = dis.ReadInt();
				m_t_displacement = dis.ReadInt();
				m_t_displacement_range = dis.ReadInt();
				m_t_ai_patrol_frequency = dis.ReadInt();
				m_t_ai_escape_frequency = dis.ReadInt();
				m_t_ai_recovery_hp_frequence = dis.ReadInt();
				m_t_ai_recovery_hp_value = dis.ReadInt();
				m_t_corpse_disappear_time = dis.ReadInt();
				m_t_die_act = dis.ReadUTF();
				m_t_ascription = dis.ReadUTF();
				m_t_camp = dis.ReadInt();
				m_t_effect = dis.ReadInt();
				m_t_mod_pro = dis.ReadUTF();
				// t_boss_type is the final read, so any value appended to the record layout needs
				// a matching read after this line.
				m_t_boss_type = dis.ReadInt();
            }
        }

    }
	
}
