/*
 * Holds one dungeon record, the widest in this set, at 31 integer and 26 string columns. LoadData
 * reads all 57 values from a binary stream in one fixed sequence in which integers and strings
 * alternate irregularly. Integer columns are private backing fields written directly by LoadData
 * and wrapped by plain properties, while string columns are auto-properties set through their
 * setters. The properties are declared in the same sequence as the reads, which is the easiest
 * place to check the layout against. Values are stored exactly as read, with no range or
 * consistency check here, so any such check belongs to the code that uses them.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_dungeonBean : BaseBin
	{
		/// <summary>
		/// These 31 fields back the integer properties one for one. Each is assigned once per
		/// LoadData call, and each stays at 0 if no stream was ever loaded.
		/// </summary>
		private int m_t_id;
		private int m_t_type;
		private int m_t_max_num;
		private int m_t_pick_up;
		private int m_t_end;
		private int m_t_live_time;
		private int m_t_end_time;
		private int m_t_dead_time;
		private int m_t_player_level;
		private int m_t_min_num;
		private int m_t_preopen_time;
		private int m_t_can_sweep;
		private int m_t_sweep_cost;
		private int m_t_reward_id;
		private int m_t_star_sum;
		private int m_t_refresh_time;
		private int m_t_collection_id;
		private int m_t_collection_addition;
		private int m_t_state1_time;
		private int m_t_state2_time;
		private int m_t_time_interval;
		private int m_t_mayor_reward;
		private int m_t_flag_id;
		private int m_t_flag_master;
		private int m_t_show_exitbutton;
		private int m_t_show_rate;
		private int m_t_nobody_destroy;
		private int m_t_outline_ai;
		private int m_t_outline_time;
		private int m_t_stride_day;
		private int m_t_close_pr;

		public t_dungeonBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		/// <summary>
		/// The properties follow the read sequence of LoadData, so inserting a column means adding
		/// its property here and its read at the matching position below.
		/// </summary>
		public string t_name { get; set; }
		public int  t_type
		{
			get { return m_t_type; }
			set { m_t_type = value; }
		}

		public string t_map { get; set; }
		public string t_monster_map { get; set; }
		public int  t_max_num
		{
			get { return m_t_max_num; }
			set { m_t_max_num = value; }
		}

		public int  t_pick_up
		{
			get { return m_t_pick_up; }
			set { m_t_pick_up = value; }
		}

		public int  t_end
		{
			get { return m_t_end; }
			set { m_t_end = value; }
		}

		public string t_end_params { get; set; }
		public int  t_live_time
		{
			get { return m_t_live_time; }
			set { m_t_live_time = value; }
		}

		public string t_pass_reward { get; set; }
		public string t_reward { get; set; }
		public int  t_end_time
		{
			get { return m_t_end_time; }
			set { m_t_end_time = value; }
		}

		public int  t_dead_time
		{
			get { return m_t_dead_time; }
			set { m_t_dead_time = value; }
		}

		public int  t_player_level
		{
			get { return m_t_player_level; }
			set { m_t_player_level = value; }
		}

		public int  t_min_num
		{
			get { return m_t_min_num; }
			set { m_t_min_num = value; }
		}

		public string t_buffer_pause { get; set; }
		public int  t_preopen_time
		{
			get { return m_t_preopen_time; }
			set { m_t_preopen_time = value; }
		}

		public int  t_can_sweep
		{
			get { return m_t_can_sweep; }
			set { m_t_can_sweep = value; }
		}

		public int  t_sweep_cost
		{
			get { return m_t_sweep_cost; }
			set { m_t_sweep_cost = value; }
		}

		public int  t_reward_id
		{
			get { return m_t_reward_id; }
			set { m_t_reward_id = value; }
		}

		public string t_floor_num { get; set; }
		public string t_sweep_money { get; set; }
		public string t_sweep_reward { get; set; }
		public int  t_star_sum
		{
			get { return m_t_star_sum; }
			set { m_t_star_sum = value; }
		}

		public int  t_refresh_time
		{
			get { return m_t_refresh_time; }
			set { m_t_refresh_time = value; }
		}

		public string t_renew_point { get; set; }
		public int  t_collection_id
		{
			get { return m_t_collection_id; }
			set { m_t_collection_id = value; }
		}

		public int  t_collection_addition
		{
			get { return m_t_collection_addition; }
			set { m_t_collection_addition = value; }
		}

		public string t_sort_range { get; set; }
		public string t_deduct { get; set; }
		public string t_boss { get; set; }
		public int  t_state1_time
		{
			get { return m_t_state1_time; }
			set { m_t_state1_time = value; }
		}

		public int  t_state2_time
		{
			get { return m_t_state2_time; }
			set { m_t_state2_time = value; }
		}

		public int  t_time_interval
		{
			get { return m_t_time_interval; }
			set { m_t_time_interval = value; }
		}

		public string t_win_reward { get; set; }
		public string t_defeat_reward { get; set; }
		public int  t_mayor_reward
		{
			get { return m_t_mayor_reward; }
			set { m_t_mayor_reward = value; }
		}

		public string t_leader_reward { get; set; }
		public int  t_flag_id
		{
			get { return m_t_flag_id; }
			set { m_t_flag_id = value; }
		}

		public string t_flag_place { get; set; }
		public int  t_flag_master
		{
			get { return m_t_flag_master; }
			set { m_t_flag_master = value; }
		}

		public string t_master_place { get; set; }
		public string t_revive { get; set; }
		public int  t_show_exitbutton
		{
			get { return m_t_show_exitbutton; }
			set { m_t_show_exitbutton = value; }
		}

		public string t_describe { get; set; }
		public string t_title { get; set; }
		public int  t_show_rate
		{
			get { return m_t_show_rate; }
			set { m_t_show_rate = value; }
		}

		public string t_npc_spawer { get; set; }
		public string t_revive_rule { get; set; }
		public int  t_nobody_destroy
		{
			get { return m_t_nobody_destroy; }
			set { m_t_nobody_destroy = value; }
		}

		public int  t_outline_ai
		{
			get { return m_t_outline_ai; }
			set { m_t_outline_ai = value; }
		}

		public int  t_outline_time
		{
			get { return m_t_outline_time; }
			set { m_t_outline_time = value; }
		}

		public string t_rewards_show { get; set; }
		public int  t_stride_day
		{
			get { return m_t_stride_day; }
			set { m_t_stride_day = value; }
		}

		public int  t_close_pr
		{
			get { return m_t_close_pr; }
			set { m_t_close_pr = value; }
		}

		public string t_dungeon_parameter { get; set; }

		/// <summary>
		/// The method reads straight through with no branching beyond the null check. Should a read
		/// throw partway, the members already assigned keep their new values and the rest keep
		/// their old ones, leaving a mixed record.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			// Without a stream, every member keeps its current value, which is 0 or null on a new
			// instance.
			if (dis != null)
			{
				// The record opens with t_id, t_name and t_type as int, string, int, and from here
				// on one misplaced read misaligns every later member.
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_type = dis.ReadInt();
				t_map = dis.ReadUTF();
				t_monster_map = dis.ReadUTF();
				m_t_max_num = dis.ReadInt();
				m_t_pick_up = dis.ReadInt();
				m_t_end = dis.ReadInt();
				t_end_params = dis.ReadUTF();
				m_t_live_time = dis.ReadInt();
				t_pass_reward = dis.ReadUTF();
				t_reward = dis.ReadUTF();
				m_t_end_time = dis.ReadInt();
				m_t_dead_time = dis.ReadInt();
				m_t_player_level = dis.ReadInt();
				m_t_min_num = dis.ReadInt();
				// t_buffer_pause is a lone string between runs of integers, so moving it would
				// feed a string read the data meant for t_preopen_time.
				t_buffer_pause = dis.ReadUTF();
				m_t_preopen_time = dis.ReadInt();
				m_t_can_sweep = dis.ReadInt();
				m_t_sweep_cost = dis.ReadInt();
				m_t_reward_id = dis.ReadInt();
				// Three strings in a row, t_floor_num, t_sweep_money and t_sweep_reward, follow
				// the four sweep and reward integers.
				t_floor_num = dis.ReadUTF();
				t_sweep_money = dis.ReadUTF();
				t_sweep_reward = dis.ReadUTF();
				m_t_star_sum = dis.ReadInt();
				m_t_refresh_time = dis.ReadInt();
				t_renew_point = dis.ReadUTF();
				m_t_collection_id = dis.ReadInt();
				m_t_collection_addition = dis.ReadInt();
				t_sort_range = dis.ReadUTF();
				t_deduct = dis.ReadUTF();
				t_boss = dis.ReadUTF();
				// The three timing integers t_state1_time, t_state2_time and t_time_interval are
				// read back to back.
				m_t_state1_time = dis.ReadInt();
				m_t_state2_time = dis.ReadInt();
				m_t_time_interval = dis.ReadInt();
				t_win_reward = dis.ReadUTF();
				t_defeat_reward = dis.ReadUTF();
				m_t_mayor_reward = dis.ReadInt();
				t_leader_reward = dis.ReadUTF();
				// From here on, the flag, master and revive columns alternate between integers and
				// strings, one at a time.
				m_t_flag_id = dis.ReadInt();
				t_flag_place = dis.ReadUTF();
				m_t_flag_master = dis.ReadInt();
				t_master_place = dis.ReadUTF();
				t_revive = dis.ReadUTF();
				m_t_show_exitbutton = dis.ReadInt();
				t_describe = dis.ReadUTF();
				t_title = dis.ReadUTF();
				m_t_show_rate = dis.ReadInt();
				t_npc_spawer = dis.ReadUTF();
				t_revive_rule = dis.ReadUTF();
				m_t_nobody_destroy = dis.ReadInt();
				m_t_outline_ai = dis.ReadInt();
				m_t_outline_time = dis.ReadInt();
				t_rewards_show = dis.ReadUTF();
				m_t_stride_day = dis.ReadInt();
				m_t_close_pr = dis.ReadInt();
				// t_dungeon_parameter is the last value read, so a new trailing column goes after
				// it.
				t_dungeon_parameter = dis.ReadUTF();
			}
		}
	}
}
