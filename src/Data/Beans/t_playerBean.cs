/*
 * Stores one player-level record of combat statistics, read from a DataInputStream. The record
 * opens with a string level value held in an auto-property, followed by a long run of ints in
 * backing fields. The read order in LoadData is the only link between members and stored data, so
 * it has to mirror the layout exactly. A null stream changes nothing.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_playerBean : BaseBin
    {
        /// <summary>
        /// Every int backing field keeps its default of 0 until LoadData assigns it.
        /// </summary>
        private int m_t_evolve_level;
		private int m_t_small_level;
		private int m_t_level_max;
		private int m_t_exp;
		private int m_t_on_safe;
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
		private int m_t_critical_rate;
		private int m_t_critical_oppose;
		private int m_t_hit_rate;
		private int m_t_dodage_rate;
		private int m_t_Critdamage;
		private int m_t_talent_point;
		
		/// <summary>
		/// The only string member, and the first value read, which makes the record start with
		/// text.
		/// </summary>
		public string t_level
		{
			get; set;
		}
		public int t_evolve_level
		{
			get { return m_t_evolve_level; }
			set { m_t_evolve_level = value; }
		}
		public int t_small_level
		{
			get { return m_t_small_level; }
			set { m_t_small_level = value; }
		}
		public int t_level_max
		{
			get { return m_t_level_max; }
			set { m_t_level_max = value; }
		}
		public int t_exp
		{
			get { return m_t_exp; }
			set { m_t_exp = value; }
		}
		public int t_on_safe
		{
			get { return m_t_on_safe; }
			set { m_t_on_safe = value; }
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
		/// <summary>
		/// The property name begins with a capital C and reads its value from m_t_Critdamage.
		/// Changing the name would break any caller that uses it as spelled.
		/// </summary>
		public int t_Critdamage
		{
			get { return m_t_Critdamage; }
			set { m_t_Critdamage = value; }
		}
		public int t_talent_point
		{
			get { return m_t_talent_point; }
			set { m_t_talent_point = value; }
		}

        /// <summary>
        /// Reads one string, then 22 ints in sequence. Since every int read looks alike, swapping
        /// two of them goes unnoticed in the code but silently exchanges the two stats.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // This ReadUTF must come before any ReadInt, or the whole record would be
                // misaligned.
                t_level = dis.ReadUTF();
				m_t_evolve_level = dis.ReadInt();
				m_t_small_level = dis.ReadInt();
				m_t_level_max = dis.ReadInt();
				m_t_exp = dis.ReadInt();
				m_t_on_safe = dis.ReadInt();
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
				m_t_critical_rate = dis.ReadInt();
				m_t_critical_oppose = dis.ReadInt();
				m_t_hit_rate = dis.ReadInt();
				m_t_dodage_rate = dis.ReadInt();
				m_t_Critdamage = dis.ReadInt();
				// t_talent_point is the final read; any new field must follow it to stay aligned
				// with the record.
				m_t_talent_point = dis.ReadInt();
            }
        }

    }
	
}
