/*
 * Defines one flat record type per configuration table, each derived from BaseBin and filled by
 * its own LoadData method from a DataInputStream. Every LoadData reads the record's columns in the
 * same order as the properties are declared, using ReadInt for integer columns and ReadUTF for
 * text columns. Nothing in the data marks where a column starts, so the sequence of read calls is
 * the only thing that ties a value to its field. A null stream leaves the object at its defaults:
 * zero for integers and null for strings.
 */
using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// Holds one row of 23 columns: an integer id, then two groups of the same shape, nine integers
	/// followed by two strings. The exp-prefixed group comes first and the god-prefixed group
	/// second.
	/// </summary>
	public class t_prayBean : BaseBin
	{
		/// <summary>
		/// Integer columns live in private backing fields that LoadData assigns directly. The
		/// public properties only pass values through, so setting one after loading simply replaces
		/// the loaded value.
		/// </summary>
		private int m_t_id;
		private int m_t_pray_expgod;
		private int m_t_pray_expgodfirst;
		private int m_t_pray_expcopper;
		private int m_t_pray_expcopperfirst;
		private int m_t_pray_expgodup;
		private int m_t_pray_expcopperup;
		private int m_t_pray_expgodmax;
		private int m_t_pray_expcoppermax;
		private int m_t_pray_expoutput;
		private int m_t_pray_godgod;
		private int m_t_pray_godgodfirst;
		private int m_t_pray_godcopper;
		/// <summary>
		/// The property for this field is named t_pray_egodcopperfirst, with the extra e, and any
		/// lookup by name has to use that exact spelling.
		/// </summary>
		private int m_t_pray_egodcopperfirst;
		private int m_t_pray_godgodup;
		private int m_t_pray_godcopperup;
		private int m_t_pray_godgodmax;
		private int m_t_pray_godcoppermax;
		private int m_t_pray_godoutput;

		/// <summary>
		/// The empty constructor leaves every integer at zero and every string null, so an instance
		/// carries real values only after LoadData has run with a non-null stream.
		/// </summary>
		public t_prayBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_pray_expgod
		{
			get { return m_t_pray_expgod; }
			set { m_t_pray_expgod = value; }
		}

		public int t_pray_expgodfirst
		{
			get { return m_t_pray_expgodfirst; }
			set { m_t_pray_expgodfirst = value; }
		}

		public int t_pray_expcopper
		{
			get { return m_t_pray_expcopper; }
			set { m_t_pray_expcopper = value; }
		}

		public int t_pray_expcopperfirst
		{
			get { return m_t_pray_expcopperfirst; }
			set { m_t_pray_expcopperfirst = value; }
		}

		public int t_pray_expgodup
		{
			get { return m_t_pray_expgodup; }
			set { m_t_pray_expgodup = value; }
		}

		public int t_pray_expcopperup
		{
			get { return m_t_pray_expcopperup; }
			set { m_t_pray_expcopperup = value; }
		}

		public int t_pray_expgodmax
		{
			get { return m_t_pray_expgodmax; }
			set { m_t_pray_expgodmax = value; }
		}

		public int t_pray_expcoppermax
		{
			get { return m_t_pray_expcoppermax; }
			set { m_t_pray_expcoppermax = value; }
		}

		public int t_pray_expoutput
		{
			get { return m_t_pray_expoutput; }
			set { m_t_pray_expoutput = value; }
		}

		/// <summary>
		/// String columns use auto-properties with no explicit backing field, and LoadData fills
		/// them through their setters.
		/// </summary>
		public string t_pray_expboundoutput { get; set; }

		public string t_pray_expcopperboundoutput { get; set; }

		public int t_pray_godgod
		{
			get { return m_t_pray_godgod; }
			set { m_t_pray_godgod = value; }
		}

		public int t_pray_godgodfirst
		{
			get { return m_t_pray_godgodfirst; }
			set { m_t_pray_godgodfirst = value; }
		}

		public int t_pray_godcopper
		{
			get { return m_t_pray_godcopper; }
			set { m_t_pray_godcopper = value; }
		}

		public int t_pray_egodcopperfirst
		{
			get { return m_t_pray_egodcopperfirst; }
			set { m_t_pray_egodcopperfirst = value; }
		}

		public int t_pray_godgodup
		{
			get { return m_t_pray_godgodup; }
			set { m_t_pray_godgodup = value; }
		}

		public int t_pray_godcopperup
		{
			get { return m_t_pray_godcopperup; }
			set { m_t_pray_godcopperup = value; }
		}

		public int t_pray_godgodmax
		{
			get { return m_t_pray_godgodmax; }
			set { m_t_pray_godgodmax = value; }
		}

		public int t_pray_godcoppermax
		{
			get { return m_t_pray_godcoppermax; }
			set { m_t_pray_godcoppermax = value; }
		}

		public int t_pray_godoutput
		{
			get { return m_t_pray_godoutput; }
			set { m_t_pray_godoutput = value; }
		}

		public string t_pray_godboundoutput { get; set; }

		public string t_pray_godcopperboundoutput { get; set; }

		/// <summary>
		/// Reads 23 values: ten integers (id plus the exp group), two strings, nine integers (the
		/// god group), then two strings. Moving any ReadUTF shifts every later value into the wrong
		/// field.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			// With a null stream the method does nothing. A previously loaded object keeps its old
			// values, and a new one keeps zeros and nulls.
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_pray_expgod = dis.ReadInt();
				m_t_pray_expgodfirst = dis.ReadInt();
				m_t_pray_expcopper = dis.ReadInt();
				m_t_pray_expcopperfirst = dis.ReadInt();
				m_t_pray_expgodup = dis.ReadInt();
				m_t_pray_expcopperup = dis.ReadInt();
				m_t_pray_expgodmax = dis.ReadInt();
				m_t_pray_expcoppermax = dis.ReadInt();
				m_t_pray_expoutput = dis.ReadInt();
				// The exp group's two strings are read right after its nine integers and before
				// any god column.
				t_pray_expboundoutput = dis.ReadUTF();
				t_pray_expcopperboundoutput = dis.ReadUTF();
				m_t_pray_godgod = dis.ReadInt();
				m_t_pray_godgodfirst = dis.ReadInt();
				m_t_pray_godcopper = dis.ReadInt();
				m_t_pray_egodcopperfirst = dis.ReadInt();
				m_t_pray_godgodup = dis.ReadInt();
				m_t_pray_godcopperup = dis.ReadInt();
				m_t_pray_godgodmax = dis.ReadInt();
				m_t_pray_godcoppermax = dis.ReadInt();
				m_t_pray_godoutput = dis.ReadInt();
				// These final two strings close the god group and the record.
				t_pray_godboundoutput = dis.ReadUTF();
				t_pray_godcopperboundoutput = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// A three-column row: an integer id, the text t_name and the integer t_is_percent, read in
	/// that order.
	/// </summary>
	public class t_propertyBean : BaseBin
	{
		private int m_t_id;
		private int m_t_is_percent;

		public t_propertyBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_name { get; set; }

		public int t_is_percent
		{
			get { return m_t_is_percent; }
			set { m_t_is_percent = value; }
		}

		/// <summary>
		/// Three reads in the order int, string, int. If the stream is null, t_name stays null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_is_percent = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Eleven columns in blocks: two integers, three strings, four integers, two strings. t_mapIds,
	/// t_mapPos and t_range are kept as raw text, and nothing in this class splits or parses them.
	/// </summary>
	public class t_randomnpcBean : BaseBin
	{
		private int m_t_id;
		private int m_t_NPCid;
		private int m_t_lineRule;
		private int m_t_dungeonId;
		private int m_t_destroyTime;
		private int m_t_spawerId;

		public t_randomnpcBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_NPCid
		{
			get { return m_t_NPCid; }
			set { m_t_NPCid = value; }
		}

		public string t_mapIds { get; set; }

		public string t_mapPos { get; set; }

		public string t_range { get; set; }

		public int t_lineRule
		{
			get { return m_t_lineRule; }
			set { m_t_lineRule = value; }
		}

		public int t_dungeonId
		{
			get { return m_t_dungeonId; }
			set { m_t_dungeonId = value; }
		}

		public int t_destroyTime
		{
			get { return m_t_destroyTime; }
			set { m_t_destroyTime = value; }
		}

		public int t_spawerId
		{
			get { return m_t_spawerId; }
			set { m_t_spawerId = value; }
		}

		public string t_moster_mod { get; set; }

		public string t_mod_pro { get; set; }

		/// <summary>
		/// The block order of 2 ReadInt, 3 ReadUTF, 4 ReadInt and 2 ReadUTF must match the stored
		/// row. ReadInt and ReadUTF consume data differently, so a swapped call misreads everything
		/// after it.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_NPCid = dis.ReadInt();
				t_mapIds = dis.ReadUTF();
				t_mapPos = dis.ReadUTF();
				t_range = dis.ReadUTF();
				m_t_lineRule = dis.ReadInt();
				m_t_dungeonId = dis.ReadInt();
				m_t_destroyTime = dis.ReadInt();
				m_t_spawerId = dis.ReadInt();
				t_moster_mod = dis.ReadUTF();
				t_mod_pro = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// Four integer columns and no strings, so its LoadData is four ReadInt calls in a row.
	/// </summary>
	public class t_rechargeforeshowBean : BaseBin
	{
		private int m_t_id;
		private int m_t_vip_item;
		private int m_t_vip_describe;
		private int m_t_vip_nextdescribe;

		public t_rechargeforeshowBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_vip_item
		{
			get { return m_t_vip_item; }
			set { m_t_vip_item = value; }
		}

		public int t_vip_describe
		{
			get { return m_t_vip_describe; }
			set { m_t_vip_describe = value; }
		}

		public int t_vip_nextdescribe
		{
			get { return m_t_vip_nextdescribe; }
			set { m_t_vip_nextdescribe = value; }
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_vip_item = dis.ReadInt();
				m_t_vip_describe = dis.ReadInt();
				m_t_vip_nextdescribe = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Four integer columns. t_before_cost and t_now_cost are stored as read, and nothing here
	/// compares them or derives a difference.
	/// </summary>
	public class t_recommendBean : BaseBin
	{
		private int m_t_id;
		private int m_t_gift_id;
		private int m_t_before_cost;
		private int m_t_now_cost;

		public t_recommendBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_gift_id
		{
			get { return m_t_gift_id; }
			set { m_t_gift_id = value; }
		}

		public int t_before_cost
		{
			get { return m_t_before_cost; }
			set { m_t_before_cost = value; }
		}

		public int t_now_cost
		{
			get { return m_t_now_cost; }
			set { m_t_now_cost = value; }
		}

		/// <summary>
		/// Reads id, gift id, then the two cost values, in that order.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_gift_id = dis.ReadInt();
				m_t_before_cost = dis.ReadInt();
				m_t_now_cost = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Six columns. t_rein_name is an integer, not text, and the only string is t_next_attribute,
	/// read fifth.
	/// </summary>
	public class t_reinBean : BaseBin
	{
		private int m_t_id;
		private int m_t_rein_lv;
		private int m_t_rein_exp;
		private int m_t_rein_name;
		private int m_t_skillget;

		public t_reinBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_rein_lv
		{
			get { return m_t_rein_lv; }
			set { m_t_rein_lv = value; }
		}

		public int t_rein_exp
		{
			get { return m_t_rein_exp; }
			set { m_t_rein_exp = value; }
		}

		public int t_rein_name
		{
			get { return m_t_rein_name; }
			set { m_t_rein_name = value; }
		}

		public string t_next_attribute { get; set; }

		public int t_skillget
		{
			get { return m_t_skillget; }
			set { m_t_skillget = value; }
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_rein_lv = dis.ReadInt();
				m_t_rein_exp = dis.ReadInt();
				// t_rein_name is read with ReadInt, so this holds a number rather than any text.
				m_t_rein_name = dis.ReadInt();
				// Kept as one unparsed string.
				t_next_attribute = dis.ReadUTF();
				m_t_skillget = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// The id is a string here, read with ReadUTF, unlike most records in this file. The row opens
	/// with seven strings before its first integer, and t_cost_item_id is another string placed
	/// between two runs of integers.
	/// </summary>
	public class t_rideBean : BaseBin
	{
		/// <summary>
		/// This record has no integer id field. All eight backing fields hold numeric columns that
		/// come after the leading strings.
		/// </summary>
		private int m_t_speed;
		private int m_t_property;
		private int m_t_fight;
		private int m_t_layer;
		private int m_t_level;
		private int m_t_upgrade_experience;
		private int m_t_level_hp;
		private int m_t_ui_rot;

		public t_rideBean()
		{
		}

		public string t_id { get; set; }

		public string t_name { get; set; }

		public string t_model { get; set; }

		public string t_model_temp { get; set; }

		public string t_point { get; set; }

		public string t_ride_effect { get; set; }

		public string t_skill { get; set; }

		public int t_speed
		{
			get { return m_t_speed; }
			set { m_t_speed = value; }
		}

		public int t_property
		{
			get { return m_t_property; }
			set { m_t_property = value; }
		}

		public int t_fight
		{
			get { return m_t_fight; }
			set { m_t_fight = value; }
		}

		public int t_layer
		{
			get { return m_t_layer; }
			set { m_t_layer = value; }
		}

		public int t_level
		{
			get { return m_t_level; }
			set { m_t_level = value; }
		}

		public string t_cost_item_id { get; set; }

		public int t_upgrade_experience
		{
			get { return m_t_upgrade_experience; }
			set { m_t_upgrade_experience = value; }
		}

		public int t_level_hp
		{
			get { return m_t_level_hp; }
			set { m_t_level_hp = value; }
		}

		public int t_ui_rot
		{
			get { return m_t_ui_rot; }
			set { m_t_ui_rot = value; }
		}

		public string t_mount_small { get; set; }

		public string t_mount_big { get; set; }

		/// <summary>
		/// Reads 18 values: 7 strings, 5 integers, 1 string, 3 integers and 2 strings. Code keyed
		/// on t_id must compare strings, not numbers.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				t_id = dis.ReadUTF();
				t_name = dis.ReadUTF();
				t_model = dis.ReadUTF();
				t_model_temp = dis.ReadUTF();
				t_point = dis.ReadUTF();
				t_ride_effect = dis.ReadUTF();
				t_skill = dis.ReadUTF();
				m_t_speed = dis.ReadInt();
				m_t_property = dis.ReadInt();
				m_t_fight = dis.ReadInt();
				m_t_layer = dis.ReadInt();
				m_t_level = dis.ReadInt();
				// t_cost_item_id is text, unlike the integers on either side of it.
				t_cost_item_id = dis.ReadUTF();
				m_t_upgrade_experience = dis.ReadInt();
				m_t_level_hp = dis.ReadInt();
				m_t_ui_rot = dis.ReadInt();
				t_mount_small = dis.ReadUTF();
				t_mount_big = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// A 25-column row, the second largest in this file after t_skillBean. Eight consecutive text
	/// columns, t_equip_id through t_blood, are stored as raw strings and left unparsed here.
	/// </summary>
	public class t_robotBean : BaseBin
	{
		private int m_t_id;
		private int m_t_robot_job;
		private int m_t_robot_evolve;
		private int m_t_robot_level;
		private int m_t_pk_pattern;
		private int m_t_vip;
		private int m_t_title;
		private int m_t_ai_pro;
		private int m_t_death_ai;
		private int m_t_can_drop;
		private int m_t_camp;
		private int m_t_arena_type;
		private int m_t_start_ranking;
		/// <summary>
		/// t_start_ranking and t_end_ranking are two plain integers read back to back. LoadData
		/// does not enforce any ordering between them.
		/// </summary>
		private int m_t_end_ranking;

		public t_robotBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_robot_job
		{
			get { return m_t_robot_job; }
			set { m_t_robot_job = value; }
		}

		public int t_robot_evolve
		{
			get { return m_t_robot_evolve; }
			set { m_t_robot_evolve = value; }
		}

		public int t_robot_level
		{
			get { return m_t_robot_level; }
			set { m_t_robot_level = value; }
		}

		public string t_equip_id { get; set; }

		public string t_equip_improved_level { get; set; }

		public string t_pet_id { get; set; }

		public string t_ride { get; set; }

		public string t_wings { get; set; }

		public string t_skill { get; set; }

		public string t_facade { get; set; }

		public string t_blood { get; set; }

		public int t_pk_pattern
		{
			get { return m_t_pk_pattern; }
			set { m_t_pk_pattern = value; }
		}

		public int t_vip
		{
			get { return m_t_vip; }
			set { m_t_vip = value; }
		}

		public int t_title
		{
			get { return m_t_title; }
			set { m_t_title = value; }
		}

		public string t_soul { get; set; }

		public string t_robot_ai { get; set; }

		public int t_ai_pro
		{
			get { return m_t_ai_pro; }
			set { m_t_ai_pro = value; }
		}

		public string t_robot_death { get; set; }

		public int t_death_ai
		{
			get { return m_t_death_ai; }
			set { m_t_death_ai = value; }
		}

		public int t_can_drop
		{
			get { return m_t_can_drop; }
			set { m_t_can_drop = value; }
		}

		public int t_camp
		{
			get { return m_t_camp; }
			set { m_t_camp = value; }
		}

		public int t_arena_type
		{
			get { return m_t_arena_type; }
			set { m_t_arena_type = value; }
		}

		public int t_start_ranking
		{
			get { return m_t_start_ranking; }
			set { m_t_start_ranking = value; }
		}

		public int t_end_ranking
		{
			get { return m_t_end_ranking; }
			set { m_t_end_ranking = value; }
		}

		/// <summary>
		/// Reads in this order: 4 integers, 8 strings, 3 integers, 2 strings, 1 integer, 1 string
		/// and 6 integers, for 25 in all.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_robot_job = dis.ReadInt();
				m_t_robot_evolve = dis.ReadInt();
				m_t_robot_level = dis.ReadInt();
				t_equip_id = dis.ReadUTF();
				t_equip_improved_level = dis.ReadUTF();
				t_pet_id = dis.ReadUTF();
				t_ride = dis.ReadUTF();
				t_wings = dis.ReadUTF();
				t_skill = dis.ReadUTF();
				t_facade = dis.ReadUTF();
				t_blood = dis.ReadUTF();
				m_t_pk_pattern = dis.ReadInt();
				m_t_vip = dis.ReadInt();
				m_t_title = dis.ReadInt();
				t_soul = dis.ReadUTF();
				// t_robot_ai is text, and t_ai_pro right after it is an integer, followed by
				// another string and then more integers. The types alternate one by one here,
				// which makes this the easiest stretch to misalign.
				t_robot_ai = dis.ReadUTF();
				m_t_ai_pro = dis.ReadInt();
				t_robot_death = dis.ReadUTF();
				m_t_death_ai = dis.ReadInt();
				m_t_can_drop = dis.ReadInt();
				m_t_camp = dis.ReadInt();
				m_t_arena_type = dis.ReadInt();
				m_t_start_ranking = dis.ReadInt();
				m_t_end_ranking = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Three columns: an integer id, the integer t_ai_type, and t_par kept as unparsed text.
	/// </summary>
	public class t_robot_aiBean : BaseBin
	{
		private int m_t_id;
		private int m_t_ai_type;

		public t_robot_aiBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_ai_type
		{
			get { return m_t_ai_type; }
			set { m_t_ai_type = value; }
		}

		public string t_par { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_ai_type = dis.ReadInt();
				t_par = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// Two columns: an integer id and the text t_end_ai.
	/// </summary>
	public class t_role_aiBean : BaseBin
	{
		private int m_t_id;

		public t_role_aiBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_end_ai { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_end_ai = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// Six columns: an id, two integer distances, a name, an integer map file id and a position
	/// string. t_pos stays raw text and is not parsed here.
	/// </summary>
	public class t_sceneeffectBean : BaseBin
	{
		private int m_t_id;
		private int m_t_xDistance;
		private int m_t_yDistance;
		private int m_t_map_file_id;

		public t_sceneeffectBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_xDistance
		{
			get { return m_t_xDistance; }
			set { m_t_xDistance = value; }
		}

		public int t_yDistance
		{
			get { return m_t_yDistance; }
			set { m_t_yDistance = value; }
		}

		public string t_name { get; set; }

		public int t_map_file_id
		{
			get { return m_t_map_file_id; }
			set { m_t_map_file_id = value; }
		}

		public string t_pos { get; set; }

		/// <summary>
		/// Reads int, int, int, string, int, string. The name sits between the distances and the
		/// map file id.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_xDistance = dis.ReadInt();
				m_t_yDistance = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_map_file_id = dis.ReadInt();
				t_pos = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// Two columns: an integer id and the text t_name. This class holds only the stored text, with
	/// no matching logic.
	/// </summary>
	public class t_sensitive_wordBean : BaseBin
	{
		private int m_t_id;

		public t_sensitive_wordBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_name { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// Four columns: an integer id, two text columns (t_name and t_end_transfor), and the integer
	/// t_is_hide read last.
	/// </summary>
	public class t_serialBean : BaseBin
	{
		private int m_t_id;
		private int m_t_is_hide;

		public t_serialBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_name { get; set; }

		public string t_end_transfor { get; set; }

		public int t_is_hide
		{
			get { return m_t_is_hide; }
			set { m_t_is_hide = value; }
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_end_transfor = dis.ReadUTF();
				m_t_is_hide = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Four columns. t_content is an integer while t_emoji is text, so LoadData reads int, int,
	/// string, int.
	/// </summary>
	public class t_serial_bubbleBean : BaseBin
	{
		private int m_t_id;
		private int m_t_content;
		private int m_t_time;

		public t_serial_bubbleBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public int t_content
		{
			get { return m_t_content; }
			set { m_t_content = value; }
		}

		public string t_emoji { get; set; }

		public int t_time
		{
			get { return m_t_time; }
			set { m_t_time = value; }
		}

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_content = dis.ReadInt();
				t_emoji = dis.ReadUTF();
				m_t_time = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Two columns. t_signitem keeps its data as a single unparsed string.
	/// </summary>
	public class t_signdayrewardBean : BaseBin
	{
		private int m_t_id;

		public t_signdayrewardBean()
		{
		}

		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		public string t_signitem { get; set; }

		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_signitem = dis.ReadUTF();
			}
		}
	}

	/// <summary>
	/// The largest row in this file, with 29 columns. It is keyed by the string t_skill_id, the
	/// first value read, and also carries an integer t_type_id. Many columns are raw strings left
	/// for other code to parse.
	/// </summary>
	public class t_skillBean : BaseBin
	{
		private int m_t_type_id;
		/// <summary>
		/// This field is an integer, while t_discribe_param is text and is read right after it.
		/// </summary>
		private int m_t_discribe;
		private int m_t_auto_use;
		private int m_t_distance;
		private int m_t_teleport;
		private int m_t_use_eft_type;
		private int m_t_delay;
		private int m_t_break_type;
		private int m_t_use_effect;
		private int m_t_use_sound;
		private int m_t_skill_max;
		private int m_t_skill_power;
		private int m_t_warning_effect;
		private int m_t_skillup_lvneed;

		public t_skillBean()
		{
		}

		public string t_skill_id { get; set; }

		public int t_type_id
		{
			get { return m_t_type_id; }
			set { m_t_type_id = value; }
		}

		public string t_name { get; set; }

		public int t_discribe
		{
			get { return m_t_discribe; }
			set { m_t_discribe = value; }
		}

		public string t_discribe_param { get; set; }

		public string t_trigger { get; set; }

		public int t_auto_use
		{
			get { return m_t_auto_use; }
			set { m_t_auto_use = value; }
		}

		public string t_ref_target { get; set; }

		public int t_distance
		{
			get { return m_t_distance; }
			set { m_t_distance = value; }
		}

		public string t_action { get; set; }

		public string t_action_time { get; set; }

		public int t_teleport
		{
			get { return m_t_teleport; }
			set { m_t_teleport = value; }
		}

		public string t_teleport_behavior { get; set; }

		public string t_teleport_show { get; set; }

		public string t_skill_acts { get; set; }

		public int t_use_eft_type
		{
			get { return m_t_use_eft_type; }
			set { m_t_use_eft_type = value; }
		}

		public int t_delay
		{
			get { return m_t_delay; }
			set { m_t_delay = value; }
		}

		public int t_break_type
		{
			get { return m_t_break_type; }
			set { m_t_break_type = value; }
		}

		public string t_break_skill { get; set; }

		public string t_effect_id { get; set; }

		public string t_effect_param { get; set; }

		public string t_warning { get; set; }

		public int t_use_effect
		{
			get { return m_t_use_effect; }
			set { m_t_use_effect = value; }
		}

		public int t_use_sound
		{
			get { return m_t_use_sound; }
			set { m_t_use_sound = value; }
		}

		public string t_skill_up { get; set; }

		public int t_skill_max
		{
			get { return m_t_skill_max; }
			set { m_t_skill_max = value; }
		}

		public int t_skill_power
		{
			get { return m_t_skill_power; }
			set { m_t_skill_power = value; }
		}

		public int t_warning_effect
		{
			get { return m_t_warning_effect; }
			set { m_t_warning_effect = value; }
		}

		public int t_skillup_lvneed
		{
			get { return m_t_skillup_lvneed; }
			set { m_t_skillup_lvneed = value; }
		}

		/// <summary>
		/// Reads 29 values, 15 with ReadUTF and 14 with ReadInt, with the types mixed irregularly.
		/// A new column must be read at the position the stored row holds it, not simply appended.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				// The first read is text, not an integer, so this record's key is a string.
				t_skill_id = dis.ReadUTF();
				m_t_type_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_discribe = dis.ReadInt();
				t_discribe_param = dis.ReadUTF();
				t_trigger = dis.ReadUTF();
				m_t_auto_use = dis.ReadInt();
				t_ref_target = dis.ReadUTF();
				m_t_distance = dis.ReadInt();
				t_action = dis.ReadUTF();
				t_action_time = dis.ReadUTF();
				// t_teleport is an integer, and it is followed by three strings:
				// t_teleport_behavior, t_teleport_show and t_skill_acts.
				m_t_teleport = dis.ReadInt();
				t_teleport_behavior = dis.ReadUTF();
				t_teleport_show = dis.ReadUTF();
				t_skill_acts = dis.ReadUTF();
				m_t_use_eft_type = dis.ReadInt();
				m_t_delay = dis.ReadInt();
				m_t_break_type = dis.ReadInt();
				// Four strings in a row, t_break_skill through t_warning, follow the three
				// integers above.
				t_break_skill = dis.ReadUTF();
				t_effect_id = dis.ReadUTF();
				t_effect_param = dis.ReadUTF();
				t_warning = dis.ReadUTF();
				m_t_use_effect = dis.ReadInt();
				m_t_use_sound = dis.ReadInt();
				// t_skill_up is the last string. The four reads after it are all integers.
				t_skill_up = dis.ReadUTF();
				m_t_skill_max = dis.ReadInt();
				m_t_skill_power = dis.ReadInt();
				m_t_warning_effect = dis.ReadInt();
				m_t_skillup_lvneed = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Six columns keyed by the integer t_type_id, with no t_id. t_btn_range, t_icon_atlas and
	/// t_icon are text, and t_skill_btn and t_priority are integers.
	/// </summary>
	public class t_skill_btnBean : BaseBin
	{
		private int m_t_type_id;
		private int m_t_skill_btn;
		private int m_t_priority;

		public t_skill_btnBean()
		{
		}

		public int t_type_id
		{
			get { return m_t_type_id; }
			set { m_t_type_id = value; }
		}

		public string t_btn_range { get; set; }

		public string t_icon_atlas { get; set; }

		public string t_icon { get; set; }

		public int t_skill_btn
		{
			get { return m_t_skill_btn; }
			set { m_t_skill_btn = value; }
		}

		public int t_priority
		{
			get { return m_t_priority; }
			set { m_t_priority = value; }
		}

		/// <summary>
		/// Reads one integer, three strings, then two integers.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_type_id = dis.ReadInt();
				t_btn_range = dis.ReadUTF();
				t_icon_atlas = dis.ReadUTF();
				t_icon = dis.ReadUTF();
				m_t_skill_btn = dis.ReadInt();
				m_t_priority = dis.ReadInt();
			}
		}
	}

	/// <summary>
	/// Fourteen columns keyed by t_skill_effect_id instead of t_id. t_effect_target, t_buff,
	/// t_effect_delay and t_shake_camera are text, and the other ten are integers.
	/// </summary>
	public class t_skill_effectBean : BaseBin
	{
		private int m_t_skill_effect_id;
		private int m_t_effect_type;
		private int m_t_effect_class;
		private int m_t_effect_negative;
		private int m_t_effect_sound;
		private int m_t_hit_sound;
		private int m_t_bullet_effect;
		private int m_t_special_effect;
		private int m_t_speed;
		private int m_t_hit_effect;

		public t_skill_effectBean()
		{
		}

		public int t_skill_effect_id
		{
			get { return m_t_skill_effect_id; }
			set { m_t_skill_effect_id = value; }
		}

		public int t_effect_type
		{
			get { return m_t_effect_type; }
			set { m_t_effect_type = value; }
		}

		public int t_effect_class
		{
			get { return m_t_effect_class; }
			set { m_t_effect_class = value; }
		}

		public int t_effect_negative
		{
			get { return m_t_effect_negative; }
			set { m_t_effect_negative = value; }
		}

		public string t_effect_target { get; set; }

		public int t_effect_sound
		{
			get { return m_t_effect_sound; }
			set { m_t_effect_sound = value; }
		}

		public int t_hit_sound
		{
			get { return m_t_hit_sound; }
			set { m_t_hit_sound = value; }
		}

		public int t_bullet_effect
		{
			get { return m_t_bullet_effect; }
			set { m_t_bullet_effect = value; }
		}

		public int t_special_effect
		{
			get { return m_t_special_effect; }
			set { m_t_special_effect = value; }
		}

		public int t_speed
		{
			get { return m_t_speed; }
			set { m_t_speed = value; }
		}

		public string t_buff { get; set; }

		public string t_effect_delay { get; set; }

		public int t_hit_effect
		{
			get { return m_t_hit_effect; }
			set { m_t_hit_effect = value; }
		}

		public string t_shake_camera { get; set; }

		/// <summary>
		/// Reads 4 integers, 1 string, 5 integers, 2 strings, 1 integer and 1 string. Keeping this
		/// alternation intact keeps t_hit_effect and t_shake_camera on their own values.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_skill_effect_id = dis.ReadInt();
				m_t_effect_type = dis.ReadInt();
				m_t_effect_class = dis.ReadInt();
				m_t_effect_negative = dis.ReadInt();
				t_effect_target = dis.ReadUTF();
				m_t_effect_sound = dis.ReadInt();
				m_t_hit_sound = dis.ReadInt();
				m_t_bullet_effect = dis.ReadInt();
				m_t_special_effect = dis.ReadInt();
				m_t_speed = dis.ReadInt();
				// t_buff and t_effect_delay are both text, so the delay is kept as a string rather
				// than a number.
				t_buff = dis.ReadUTF();
				t_effect_delay = dis.ReadUTF();
				m_t_hit_effect = dis.ReadInt();
				t_shake_camera = dis.ReadUTF();
			}
		}
	}
}
