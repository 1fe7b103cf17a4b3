/*
 * Holds one map record, the widest of these records. LoadData reads a long, fixed interleaving of
 * ints and UTF strings, and the properties, declared in the same order, expose each value. Ints
 * are kept in m_ backing fields and text in auto-properties. Each value is stored as read: the
 * string columns are not parsed and no ranges are checked. A null stream leaves the whole object
 * unchanged.
 */
using Data.Containers;

namespace Data.Beans
{
    /// <summary>
    /// Derives from BaseBin. The read sequence in LoadData alone defines the column order, so a new
    /// column must be added both as a property and as a read at the matching position.
    /// </summary>
    public class t_mapBean : BaseBin
    {
        /// <summary>
        /// One m_ field per int column. They start at 0 on a new instance, and LoadData writes them
        /// directly, bypassing the setters, which here only store the value.
        /// </summary>
        private int m_t_id;
        private int m_t_mapId;
        private int m_t_isclone;
        private int m_t_clone_type;
        private int m_t_fuben_id;
        private int m_t_maxNum;
        private int m_t_width;
        private int m_t_height;
        private int m_t_map_file_id;
        private int m_t_blood_display;
        private int m_t_use_transmission;
        private int m_t_use_revive;
        private int m_t_map_kill;
        private int m_t_map_level;
        private int m_t_minimap_width;
        private int m_t_minimap_height;
        private int m_t_map_hpshow;
        private int m_t_transfer_mode;
        private int m_t_can_double;
        private int m_t_offline_protect_time;
        private int m_t_can_revenge;
        private int m_t_vip_join;
        private int m_t_death_flow;
        private int m_t_player_death_flow;
        private int m_t_collect_flow;
        private int m_t_npc_flow;
        private int m_t_robot_max;
        private int m_t_map_show;
        private int m_t_Countdown;
        private int m_t_hadBubblePoint;
        private int m_t_function_open;
        private int m_t_auto_fight;
        private int m_t_show_exitbutton;
        private int m_t_auto_task;
        private int m_t_hell_boss;
        private int m_t_results;
        private int m_t_can_exitbutton;
        private int m_t_resurgence;
        private int m_t_cannot_use_item;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /// <summary>
        /// A separate int from t_id, read second. Nothing in this class ties the two together.
        /// </summary>
        public int t_mapId
        {
            get { return m_t_mapId; }
            set { m_t_mapId = value; }
        }
        public int t_isclone
        {
            get { return m_t_isclone; }
            set { m_t_isclone = value; }
        }
        public int t_clone_type
        {
            get { return m_t_clone_type; }
            set { m_t_clone_type = value; }
        }
        public int t_fuben_id
        {
            get { return m_t_fuben_id; }
            set { m_t_fuben_id = value; }
        }
        /// <summary>
        /// First string of the record, read after five ints; it stays null until LoadData assigns
        /// it.
        /// </summary>
        public string t_mapName
        {
            get;
            set;
        }
        public int t_maxNum
        {
            get { return m_t_maxNum; }
            set { m_t_maxNum = value; }
        }
        /// <summary>
        /// t_width and t_height are stored as read, with no check for zero or negative values.
        /// t_minimap_width and t_minimap_height further down are independent ints.
        /// </summary>
        public int t_width
        {
            get { return m_t_width; }
            set { m_t_width = value; }
        }
        public int t_height
        {
            get { return m_t_height; }
            set { m_t_height = value; }
        }
        public int t_map_file_id
        {
            get { return m_t_map_file_id; }
            set { m_t_map_file_id = value; }
        }
        /// <summary>
        /// t_mapFile and t_bundleFile are plain strings, and nothing here checks that they are
        /// non-empty.
        /// </summary>
        public string t_mapFile
        {
            get;
            set;
        }
        public string t_bundleFile
        {
            get;
            set;
        }
        /// <summary>
        /// The start point and direction come in two sets, each value read as its own string, in
        /// the order point, direction, point2, direction2.
        /// </summary>
        public string t_start_point
        {
            get;
            set;
        }
        public string t_start_direction
        {
            get;
            set;
        }
        public string t_start_point2
        {
            get;
            set;
        }
        public string t_start_direction2
        {
            get;
            set;
        }
        public string t_bgm
        {
            get;
            set;
        }
        public int t_blood_display
        {
            get { return m_t_blood_display; }
            set { m_t_blood_display = value; }
        }
        /// <summary>
        /// t_revive and t_revive2 are two separate strings read back to back.
        /// </summary>
        public string t_revive
        {
            get;
            set;
        }
        public string t_revive2
        {
            get;
            set;
        }
        public int t_use_transmission
        {
            get { return m_t_use_transmission; }
            set { m_t_use_transmission = value; }
        }
        public int t_use_revive
        {
            get { return m_t_use_revive; }
            set { m_t_use_revive = value; }
        }
        public string t_pattern
        {
            get;
            set;
        }
        public string t_door
        {
            get;
            set;
        }
        public int t_map_kill
        {
            get { return m_t_map_kill; }
            set { m_t_map_kill = value; }
        }
        public string t_map_spawer
        {
            get;
            set;
        }
        public int t_map_level
        {
            get { return m_t_map_level; }
            set { m_t_map_level = value; }
        }
        public string t_maplv_show
        {
            get;
            set;
        }
        public string t_map_minituji
        {
            get;
            set;
        }
        public string t_map_minimapzy
        {
            get;
            set;
        }
        public int t_minimap_width
        {
            get { return m_t_minimap_width; }
            set { m_t_minimap_width = value; }
        }
        public int t_minimap_height
        {
            get { return m_t_minimap_height; }
            set { m_t_minimap_height = value; }
        }
        public int t_map_hpshow
        {
            get { return m_t_map_hpshow; }
            set { m_t_map_hpshow = value; }
        }
        public int t_transfer_mode
        {
            get { return m_t_transfer_mode; }
            set { m_t_transfer_mode = value; }
        }
        /// <summary>
        /// Raw strings such as t_map_point and t_ai are not split or converted here.
        /// </summary>
        public string t_map_point
        {
            get;
            set;
        }
        public string t_ai
        {
            get;
            set;
        }
        public int t_can_double
        {
            get { return m_t_can_double; }
            set { m_t_can_double = value; }
        }
        public string t_max_door
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as a plain int, with no unit conversion in this class.
        /// </summary>
        public int t_offline_protect_time
        {
            get { return m_t_offline_protect_time; }
            set { m_t_offline_protect_time = value; }
        }
        public int t_can_revenge
        {
            get { return m_t_can_revenge; }
            set { m_t_can_revenge = value; }
        }
        public int t_vip_join
        {
            get { return m_t_vip_join; }
            set { m_t_vip_join = value; }
        }
        /// <summary>
        /// The four flow values are read as consecutive ints after t_vip_join and before
        /// t_robot_max, so their relative order in LoadData must match the stream.
        /// </summary>
        public int t_death_flow
        {
            get { return m_t_death_flow; }
            set { m_t_death_flow = value; }
        }
        public int t_player_death_flow
        {
            get { return m_t_player_death_flow; }
            set { m_t_player_death_flow = value; }
        }
        public int t_collect_flow
        {
            get { return m_t_collect_flow; }
            set { m_t_collect_flow = value; }
        }
        public int t_npc_flow
        {
            get { return m_t_npc_flow; }
            set { m_t_npc_flow = value; }
        }
        public int t_robot_max
        {
            get { return m_t_robot_max; }
            set { m_t_robot_max = value; }
        }
        public int t_map_show
        {
            get { return m_t_map_show; }
            set { m_t_map_show = value; }
        }
        public int t_Countdown
        {
            get { return m_t_Countdown; }
            set { m_t_Countdown = value; }
        }
        public int t_hadBubblePoint
        {
            get { return m_t_hadBubblePoint; }
            set { m_t_hadBubblePoint = value; }
        }
        public int t_function_open
        {
            get { return m_t_function_open; }
            set { m_t_function_open = value; }
        }
        public int t_auto_fight
        {
            get { return m_t_auto_fight; }
            set { m_t_auto_fight = value; }
        }
        public int t_show_exitbutton
        {
            get { return m_t_show_exitbutton; }
            set { m_t_show_exitbutton = value; }
        }
        public int t_auto_task
        {
            get { return m_t_auto_task; }
            set { m_t_auto_task = value; }
        }
        public int t_hell_boss
        {
            get { return m_t_hell_boss; }
            set { m_t_hell_boss = value; }
        }
        public int t_results
        {
            get { return m_t_results; }
            set { m_t_results = value; }
        }
        public int t_can_exitbutton
        {
            get { return m_t_can_exitbutton; }
            set { m_t_can_exitbutton = value; }
        }
        /// <summary>
        /// This is the only string between t_can_exitbutton and t_resurgence, so dropping its
        /// ReadUTF would shift every later value by one column.
        /// </summary>
        public string t_transfor_grid
        {
            get;
            set;
        }
        public int t_resurgence
        {
            get { return m_t_resurgence; }
            set { m_t_resurgence = value; }
        }
        public int t_cannot_use_item
        {
            get { return m_t_cannot_use_item; }
            set { m_t_cannot_use_item = value; }
        }
        public string t_mapdes_altas
        {
            get;
            set;
        }
        public string t_mapdes_img
        {
            get;
            set;
        }

        /// <summary>
        /// Reads one map record in declaration order, using ReadInt for each int column and ReadUTF
        /// for each string column. A null dis makes the method return with no reads. If a read
        /// throws part way, the values assigned before it are already replaced while the rest keep
        /// their earlier contents.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // Worked layout: five ints (t_id, t_mapId, t_isclone, t_clone_type, t_fuben_id),
                // then t_mapName as text, then four ints (t_maxNum, t_width, t_height,
                // t_map_file_id), then seven strings from t_mapFile to t_bgm. Any edit here must
                // match the stream's column order.
                m_t_id = dis.ReadInt();
                m_t_mapId = dis.ReadInt();
                m_t_isclone = dis.ReadInt();
                m_t_clone_type = dis.ReadInt();
                m_t_fuben_id = dis.ReadInt();
                t_mapName = dis.ReadUTF();
                m_t_maxNum = dis.ReadInt();
                m_t_width = dis.ReadInt();
                m_t_height = dis.ReadInt();
                m_t_map_file_id = dis.ReadInt();
                t_mapFile = dis.ReadUTF();
                t_bundleFile = dis.ReadUTF();
                t_start_point = dis.ReadUTF();
                t_start_direction = dis.ReadUTF();
                t_start_point2 = dis.ReadUTF();
                t_start_direction2 = dis.ReadUTF();
                t_bgm = dis.ReadUTF();
                m_t_blood_display = dis.ReadInt();
                t_revive = dis.ReadUTF();
                t_revive2 = dis.ReadUTF();
                m_t_use_transmission = dis.ReadInt();
                m_t_use_revive = dis.ReadInt();
                t_pattern = dis.ReadUTF();
                t_door = dis.ReadUTF();
                m_t_map_kill = dis.ReadInt();
                t_map_spawer = dis.ReadUTF();
                m_t_map_level = dis.ReadInt();
                t_maplv_show = dis.ReadUTF();
                t_map_minituji = dis.ReadUTF();
                t_map_minimapzy = dis.ReadUTF();
                m_t_minimap_width = dis.ReadInt();
                m_t_minimap_height = dis.ReadInt();
                // t_map_hpshow and t_transfer_mode follow the two minimap sizes as ints. Then
                // t_map_point and t_ai are text, and t_can_double is an int again.
                m_t_map_hpshow = dis.ReadInt();
                m_t_transfer_mode = dis.ReadInt();
                t_map_point = dis.ReadUTF();
                t_ai = dis.ReadUTF();
                m_t_can_double = dis.ReadInt();
                t_max_door = dis.ReadUTF();
                // From t_offline_protect_time through t_can_exitbutton, the record is a run of
                // ints with no strings between them.
                m_t_offline_protect_time = dis.ReadInt();
                m_t_can_revenge = dis.ReadInt();
                m_t_vip_join = dis.ReadInt();
                m_t_death_flow = dis.ReadInt();
                m_t_player_death_flow = dis.ReadInt();
                m_t_collect_flow = dis.ReadInt();
                m_t_npc_flow = dis.ReadInt();
                m_t_robot_max = dis.ReadInt();
                m_t_map_show = dis.ReadInt();
                m_t_Countdown = dis.ReadInt();
                m_t_hadBubblePoint = dis.ReadInt();
                m_t_function_open = dis.ReadInt();
                m_t_auto_fight = dis.ReadInt();
                m_t_show_exitbutton = dis.ReadInt();
                m_t_auto_task = dis.ReadInt();
                m_t_hell_boss = dis.ReadInt();
                m_t_results = dis.ReadInt();
                m_t_can_exitbutton = dis.ReadInt();
                t_transfor_grid = dis.ReadUTF();
                // After t_transfor_grid, two ints and then two final strings close the record.
                m_t_resurgence = dis.ReadInt();
                m_t_cannot_use_item = dis.ReadInt();
                t_mapdes_altas = dis.ReadUTF();
                // Last read; the stream now sits at whatever follows this map record.
                t_mapdes_img = dis.ReadUTF();
            }
        }
    }
}
