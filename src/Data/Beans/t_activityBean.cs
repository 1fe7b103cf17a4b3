/*
 * Carries one activity record with 62 columns, all filled by a single LoadData pass over a
 * DataInputStream. The int columns sit in private backing fields behind plain get/set properties.
 * The string columns are auto-properties. The only order that matters is the read sequence in
 * LoadData, which has to mirror the stream's column layout exactly. Nothing here parses or checks
 * values; strings such as time parameters, costs and reward lists are kept exactly as read.
 */
using Data.Containers;

namespace Data.Beans
{

	/// <summary>
	/// Has thirty int columns held in explicit fields and thirty-two string auto-properties, and
	/// LoadData assigns all sixty-two.
	/// </summary>
	public class t_activityBean : BaseBin
	{
		/// <summary>
		/// LoadData writes these backing fields directly rather than going through the setters, so
		/// logic added to a setter would not run during loading.
		/// </summary>
		private int m_t_id;
		private int m_t_hall_type;
		private int m_t_Subtab;
		private int m_t_activity_type;
		private int m_t_activity_kind;
		private int m_t_server_time;
		private int m_t_time;
		private int m_t_time_cost;
		private int m_t_dynamic;
		private int m_t_finish_type;
		private int m_t_recommend;
		private int m_t_loopTime;
		private int m_t_open_time_type;
		private int m_t_calendar_time;
		private int m_t_activate_type;
		private int m_t_activate_script;
		private int m_t_script;
		private int m_t_fuben_id;
		private int m_t_activity_number;
		private int m_t_produce_target;
		private int m_t_act_type;
		private int m_t_daily_activity;
		private int m_t_cooldown;
		private int m_t_can_sweep;
		private int m_t_reroll_time;
		private int m_t_spawer_id;
		private int m_t_boss_time;
		private int m_t_show_go_button;
		private int m_t_formType;
		private int m_t_out_btn;


		/// <summary>
		/// Sets no values, so until LoadData runs with a non-null stream the ints are 0 and the
		/// strings are null.
		/// </summary>
		public t_activityBean()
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
		public string t_describe
		{
			get;set;
		}
		public string t_rule
		{
			get;set;
		}
		public string t_activity_detail
		{
			get;set;
		}
		public int t_hall_type
		{
			get
			{
				return m_t_hall_type;
			}
			set
			{
				this.m_t_hall_type = value;
			}
		}
		public int t_Subtab
		{
			get
			{
				return m_t_Subtab;
			}
			set
			{
				this.m_t_Subtab = value;
			}
		}
		public int t_activity_type
		{
			get
			{
				return m_t_activity_type;
			}
			set
			{
				this.m_t_activity_type = value;
			}
		}
		public int t_activity_kind
		{
			get
			{
				return m_t_activity_kind;
			}
			set
			{
				this.m_t_activity_kind = value;
			}
		}
		public int t_server_time
		{
			get
			{
				return m_t_server_time;
			}
			set
			{
				this.m_t_server_time = value;
			}
		}
		public int t_time
		{
			get
			{
				return m_t_time;
			}
			set
			{
				this.m_t_time = value;
			}
		}
		public int t_time_cost
		{
			get
			{
				return m_t_time_cost;
			}
			set
			{
				this.m_t_time_cost = value;
			}
		}
		public string t_reward
		{
			get;set;
		}
		public string t_extra_reward
		{
			get;set;
		}
		public string t_extra_finish_param
		{
			get;set;
		}
		public int t_dynamic
		{
			get
			{
				return m_t_dynamic;
			}
			set
			{
				this.m_t_dynamic = value;
			}
		}
		public int t_finish_type
		{
			get
			{
				return m_t_finish_type;
			}
			set
			{
				this.m_t_finish_type = value;
			}
		}
		public int t_recommend
		{
			get
			{
				return m_t_recommend;
			}
			set
			{
				this.m_t_recommend = value;
			}
		}
		public int t_loopTime
		{
			get
			{
				return m_t_loopTime;
			}
			set
			{
				this.m_t_loopTime = value;
			}
		}
		public int t_open_time_type
		{
			get
			{
				return m_t_open_time_type;
			}
			set
			{
				this.m_t_open_time_type = value;
			}
		}
		/// <summary>
		/// This and the neighbouring time strings are stored as raw text; this class never splits
		/// or converts them.
		/// </summary>
		public string t_open_time_params
		{
			get;set;
		}
		public string t_close_time_params
		{
			get;set;
		}
		public string t_close_award
		{
			get;set;
		}
		public string t_time_desc
		{
			get;set;
		}
		public string t_open_week
		{
			get;set;
		}
		public string t_open_time
		{
			get;set;
		}
		public string t_level_limit
		{
			get;set;
		}
		public int t_calendar_time
		{
			get
			{
				return m_t_calendar_time;
			}
			set
			{
				this.m_t_calendar_time = value;
			}
		}
		public string t_gift_look
		{
			get;set;
		}
		public int t_activate_type
		{
			get
			{
				return m_t_activate_type;
			}
			set
			{
				this.m_t_activate_type = value;
			}
		}
		public int t_activate_script
		{
			get
			{
				return m_t_activate_script;
			}
			set
			{
				this.m_t_activate_script = value;
			}
		}
		public string t_activate_param
		{
			get;set;
		}
		public int t_script
		{
			get
			{
				return m_t_script;
			}
			set
			{
				this.m_t_script = value;
			}
		}
		public string t_finish_param
		{
			get;set;
		}
		public int t_fuben_id
		{
			get
			{
				return m_t_fuben_id;
			}
			set
			{
				this.m_t_fuben_id = value;
			}
		}
		public string t_icon
		{
			get;set;
		}
		public string t_icon_set
		{
			get;set;
		}
		public int t_activity_number
		{
			get
			{
				return m_t_activity_number;
			}
			set
			{
				this.m_t_activity_number = value;
			}
		}
		public int t_produce_target
		{
			get
			{
				return m_t_produce_target;
			}
			set
			{
				this.m_t_produce_target = value;
			}
		}
		public int t_act_type
		{
			get
			{
				return m_t_act_type;
			}
			set
			{
				this.m_t_act_type = value;
			}
		}
		public int t_daily_activity
		{
			get
			{
				return m_t_daily_activity;
			}
			set
			{
				this.m_t_daily_activity = value;
			}
		}
		public int t_cooldown
		{
			get
			{
				return m_t_cooldown;
			}
			set
			{
				this.m_t_cooldown = value;
			}
		}
		public int t_can_sweep
		{
			get
			{
				return m_t_can_sweep;
			}
			set
			{
				this.m_t_can_sweep = value;
			}
		}
		public string t_sweep_cost
		{
			get;set;
		}
		public int t_reroll_time
		{
			get
			{
				return m_t_reroll_time;
			}
			set
			{
				this.m_t_reroll_time = value;
			}
		}
		public int t_spawer_id
		{
			get
			{
				return m_t_spawer_id;
			}
			set
			{
				this.m_t_spawer_id = value;
			}
		}
		/// <summary>
		/// Unlike the nearby int ids this column is a string, so its read in LoadData must stay
		/// ReadUTF; a ReadInt there would misread the stream from that point on.
		/// </summary>
		public string t_map_id
		{
			get;set;
		}
		public int t_boss_time
		{
			get
			{
				return m_t_boss_time;
			}
			set
			{
				this.m_t_boss_time = value;
			}
		}
		public string t_join_cost
		{
			get;set;
		}
		public int t_show_go_button
		{
			get
			{
				return m_t_show_go_button;
			}
			set
			{
				this.m_t_show_go_button = value;
			}
		}
		public string t_message
		{
			get;set;
		}
		public string t_system_message
		{
			get;set;
		}
		public string t_monster_attack_city_spawers
		{
			get;set;
		}
		public string t_pay_reward_week
		{
			get;set;
		}
		public string t_pay_reward_time
		{
			get;set;
		}
		public string t_refreshType
		{
			get;set;
		}
		public int t_formType
		{
			get
			{
				return m_t_formType;
			}
			set
			{
				this.m_t_formType = value;
			}
		}
		public string t_dungeon_list
		{
			get;set;
		}
		public string t_img
		{
			get;set;
		}
		public string t_img_set
		{
			get;set;
		}
		/// <summary>
		/// Read as a string, unlike the int VIP-style columns in other beans, so its type follows
		/// the stream and not the name.
		/// </summary>
		public string t_vip
		{
			get;set;
		}
		public int t_out_btn
		{
			get
			{
				return m_t_out_btn;
			}
			set
			{
				this.m_t_out_btn = value;
			}
		}


		/// <summary>
		/// Consumes exactly 62 values in a fixed sequence. If a read throws partway, the fields
		/// already assigned keep their new values and the later ones keep whatever they held
		/// before.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			// A null stream is skipped silently, with no exception and no reset of earlier values,
			// so a reused instance keeps its previous row.
			if(dis != null)
			{
				// Value 1 in the stream is the int id, followed by four strings at positions 2 to
				// 5.
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_describe = dis.ReadUTF();
				t_rule = dis.ReadUTF();
				t_activity_detail = dis.ReadUTF();
				// Positions 6 to 12 are seven consecutive ints, from t_hall_type through
				// t_time_cost.
				m_t_hall_type = dis.ReadInt();
				m_t_Subtab = dis.ReadInt();
				m_t_activity_type = dis.ReadInt();
				m_t_activity_kind = dis.ReadInt();
				m_t_server_time = dis.ReadInt();
				m_t_time = dis.ReadInt();
				m_t_time_cost = dis.ReadInt();
				// Positions 13 to 15 are strings. Inserting a column here would move every later
				// position up by one.
				t_reward = dis.ReadUTF();
				t_extra_reward = dis.ReadUTF();
				t_extra_finish_param = dis.ReadUTF();
				m_t_dynamic = dis.ReadInt();
				m_t_finish_type = dis.ReadInt();
				m_t_recommend = dis.ReadInt();
				m_t_loopTime = dis.ReadInt();
				m_t_open_time_type = dis.ReadInt();
				// Positions 21 to 27 are seven strings in a row, starting with t_open_time_params
				// and ending with t_level_limit.
				t_open_time_params = dis.ReadUTF();
				t_close_time_params = dis.ReadUTF();
				t_close_award = dis.ReadUTF();
				t_time_desc = dis.ReadUTF();
				t_open_week = dis.ReadUTF();
				t_open_time = dis.ReadUTF();
				t_level_limit = dis.ReadUTF();
				// Position 28. From here on ints and strings alternate irregularly, so each read
				// call has to match its property's type.
				m_t_calendar_time = dis.ReadInt();
				t_gift_look = dis.ReadUTF();
				m_t_activate_type = dis.ReadInt();
				m_t_activate_script = dis.ReadInt();
				t_activate_param = dis.ReadUTF();
				m_t_script = dis.ReadInt();
				t_finish_param = dis.ReadUTF();
				m_t_fuben_id = dis.ReadInt();
				t_icon = dis.ReadUTF();
				t_icon_set = dis.ReadUTF();
				// Positions 38 to 43 are six ints, from t_activity_number to t_can_sweep.
				m_t_activity_number = dis.ReadInt();
				m_t_produce_target = dis.ReadInt();
				m_t_act_type = dis.ReadInt();
				m_t_daily_activity = dis.ReadInt();
				m_t_cooldown = dis.ReadInt();
				m_t_can_sweep = dis.ReadInt();
				t_sweep_cost = dis.ReadUTF();
				m_t_reroll_time = dis.ReadInt();
				m_t_spawer_id = dis.ReadInt();
				t_map_id = dis.ReadUTF();
				m_t_boss_time = dis.ReadInt();
				t_join_cost = dis.ReadUTF();
				m_t_show_go_button = dis.ReadInt();
				// Positions 51 to 56 are six strings, from t_message to t_refreshType.
				t_message = dis.ReadUTF();
				t_system_message = dis.ReadUTF();
				t_monster_attack_city_spawers = dis.ReadUTF();
				t_pay_reward_week = dis.ReadUTF();
				t_pay_reward_time = dis.ReadUTF();
				t_refreshType = dis.ReadUTF();
				m_t_formType = dis.ReadInt();
				t_dungeon_list = dis.ReadUTF();
				t_img = dis.ReadUTF();
				t_img_set = dis.ReadUTF();
				t_vip = dis.ReadUTF();
				// Value 62, the last one; the next read from the stream starts after this record.
				m_t_out_btn = dis.ReadInt();
			}
		}
	}
}
