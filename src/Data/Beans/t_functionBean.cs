/*
 * Holds one row of the function table: 24 integer columns and 23 string columns, all loaded from a
 * binary stream by LoadData. The two kinds of columns are interleaved rather than grouped, so the
 * exact order of ReadInt and ReadUTF calls is the stream layout. Integer properties wrap private
 * backing fields, and string properties are auto-properties. The record stores codes, resource
 * names and transform text exactly as read, without interpreting them.
 */
namespace Data.Beans
{
    /// <summary>
    /// Each instance is a plain mutable record, and nothing here validates values. Codes such as
    /// t_type, t_series or t_map_support are kept as whatever integer the stream held.
    /// </summary>
    public class t_functionBean : Data.Containers.BaseBin
    {
        /// <summary>
        /// These backing fields cover only the integer columns. LoadData assigns them directly and
        /// assigns the string columns through their setters, which has the same effect because the
        /// setters do nothing but store.
        /// </summary>
        private int m_t_id;
        private int m_t_type;
        private int m_t_series;
        private int m_t_series_affiliation;
        private int m_t_function_type;
        private int m_t_describe_external;
        private int m_t_describe_interior;
        private int m_t_condition;
        private int m_t_nextId;
        private int m_t_show_tips;
        private int m_t_real_descirble;
        private int m_t_map_support;
        private int m_t_wnd_open;
        private int m_t_trigger_term;
        private int m_t_trigger_par;
        private int m_t_mode_name;
        private int m_t_can_show;
        private int m_t_sequence;
        private int m_t_left_type;
        private int m_t_power;
        private int m_t_right_show;
        private int m_t_right_describe;
        private int m_t_btn_type;
        private int m_t_btn_go;

        /// <summary>
        /// Leaves every integer at 0 and every string at null until LoadData runs or the properties
        /// are set.
        /// </summary>
        public t_functionBean()
        {
        }

///		/// 
///		/// 功能开启的ID，唯一。
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 功能大类
///		/// 0可为1级菜单
///		/// 1为次级菜单
///		/// 
        public int t_type { get { return m_t_type; } set { m_t_type = value; } }

///		/// 
///		/// 1级菜单的特定类别，
///		/// 1按钮入口
///		/// 2图标入口，
///		/// 3系统公告
///		/// 4聊天面板
///		/// 5物品面板
///		/// 6任务面板
///		/// 7小地图
///		/// 8军团面板
///		/// 9摇杆附近
///		/// 10地图图标
///		/// 
///		/// 11NPC
///		/// 12称号
///		/// 13设置
///		/// 14首次打开效果
///		/// 15功能图标
///		/// 16系统公告
///		/// 
///		/// 17弹领取
///		/// 
///		/// 2级菜单特定类别，
///		///  1功能按钮，
///		///  2猎魔，
///		///  3护送，
///		///  4问答，
///		///  5秘境，
///		///  6活跃，
///		///  7BOSS
///		/// 
///		/// 
        public int t_series { get { return m_t_series; } set { m_t_series = value; } }

///		/// 
///		/// 次级菜单的从属级种类，
///		/// 1竞技场，
///		/// 2抽奖，
///		/// 3宝箱，
///		/// 4冥想，
///		/// 5坐骑，
///		/// 6 BOSS
///		/// 
        public int t_series_affiliation { get { return m_t_series_affiliation; } set { m_t_series_affiliation = value; } }

///		/// 
///		/// 功能类别，
///		///  1功能按钮，
///		///  2猎魔，
///		///  3护送，
///		///  4问答，
///		///  5秘境，
///		///  6活跃，
///		///  7BOSS
///		/// 
///		/// 
        public int t_function_type { get { return m_t_function_type; } set { m_t_function_type = value; } }

///		/// 
///		/// 图标的名字，资源名
///		/// 
        public string t_function_name { get; set; }

///		/// 
///		/// 图标图集
///		/// 
        public string t_atlasName { get; set; }

///		/// 
///		/// 对应的图片资源
///		/// 
        public string t_iconName { get; set; }

///		/// 
///		/// 功能按钮外显描述
///		/// 
        public int t_describe_external { get { return m_t_describe_external; } set { m_t_describe_external = value; } }

///		/// 
///		/// 功能面板内部描述，
///		/// 
        public int t_describe_interior { get { return m_t_describe_interior; } set { m_t_describe_interior = value; } }

///		/// 
///		/// 开启条件：
///		/// 0为具体条件开启，
///		/// 1为侧栏解锁开启
///		/// 
        public int t_condition { get { return m_t_condition; } set { m_t_condition = value; } }

///		/// 
///		/// 具体开启条件
///		/// 
        public string t_open_condition { get; set; }

///		/// 
///		/// 实现的规则
///		/// 
        public string t_real_open { get; set; }

///		/// 
///		/// 下一级的菜单ID，如果有的话
///		/// 
        public int t_nextId { get { return m_t_nextId; } set { m_t_nextId = value; } }

///		/// 
///		/// 是否出Tips，（侧栏解锁的则tips）
///		/// 
        public int t_show_tips { get { return m_t_show_tips; } set { m_t_show_tips = value; } }

///		/// 
///		/// 实现规则文本描述，方便策划理解，无需程序关注
///		/// 
        public int t_real_descirble { get { return m_t_real_descirble; } set { m_t_real_descirble = value; } }

///		/// 
///		/// 需要打开的功能面板
///		/// 
        public string t_target_open { get; set; }

///		/// 
///		/// 地图支持的图标类型，
///		/// 0不显示，
///		/// 1任务npc，功能npc，
///		/// 2任务npc，
///		/// 3功能npc，
///		/// 4玩法位置
///		/// 5其他NPC(怪物等)
///		/// 
        public int t_map_support { get { return m_t_map_support; } set { m_t_map_support = value; } }

///		/// 
///		/// 地图显示的图标资源
///		/// 
        public string t_function_icon { get; set; }

///		/// 
///		/// 地图图标的所属图集资源
///		/// 
        public string t_function_icon_set { get; set; }

///		/// 
///		/// 面板打开动画方式
///		/// 
        public int t_wnd_open { get { return m_t_wnd_open; } set { m_t_wnd_open = value; } }

///		/// 
///		/// 投放功能图标的播放方式：
///		/// 1，打开主界面
///		/// 2，投放后点击功能图标
///		/// 3，投放后等待3秒
///		/// 
        public int t_trigger_term { get { return m_t_trigger_term; } set { m_t_trigger_term = value; } }

///		/// 
///		/// 打开功能是否需要播放动画参数：
///		/// 0，无动画；
///		/// 1，空投；
///		/// 
        public int t_trigger_par { get { return m_t_trigger_par; } set { m_t_trigger_par = value; } }

///		/// 
///		/// 空投图标资源，
///		/// 图标存放在unmoving/com_ui_icon/com_ui_foreshow_icon/下
///		/// 空投图标示例如图标名cizi01.png
///		/// 
///		/// 
        public string t_fly_icon { get; set; }

///		/// 
///		/// 所需模型 
///		/// 
        public string t_mode { get; set; }

///		/// 
///		/// 模型名字
///		/// 
        public int t_mode_name { get { return m_t_mode_name; } set { m_t_mode_name = value; } }

///		/// 
///		/// 缩放大小
///		/// 
        public string t_zoom { get; set; }

///		/// 
///		/// 坐标
///		/// 
        public string t_pos { get; set; }

///		/// 
///		/// 旋转角度
///		/// 
        public string t_rotation { get; set; }

///		/// 
///		/// 气泡缩放
///		/// 
        public string t_pop_zoom { get; set; }

///		/// 
///		/// 气泡坐标
///		/// 
        public string t_pop_pos { get; set; }

///		/// 
///		/// 气泡旋转
///		/// 
        public string t_pop_rotation { get; set; }

///		/// 
///		/// 1转
///		///  2转
///		///  3转
///		/// 
///		/// 
        public int t_can_show { get { return m_t_can_show; } set { m_t_can_show = value; } }

///		/// 
///		/// 排序字段
///		/// 
        public int t_sequence { get { return m_t_sequence; } set { m_t_sequence = value; } }

///		/// 
///		/// 侧栏解锁播放方式
///		/// 
        public int t_left_type { get { return m_t_left_type; } set { m_t_left_type = value; } }

///		/// 
///		/// 模型资源
///		/// 
        public string t_model { get; set; }

///		/// 
///		/// 资源中心坐标
///		/// 
        public string t_model_pos { get; set; }

///		/// 
///		/// 模型图集
///		/// 
        public string t_model_tuji { get; set; }

///		/// 
///		/// 图标
///		/// 
        public string t_model_picture { get; set; }

///		/// 
///		/// 战斗力显示
///		/// 
        public int t_power { get { return m_t_power; } set { m_t_power = value; } }

///		/// 
///		/// 属性数据库表名
///		/// 
        public string t_table_name { get; set; }

///		/// 
///		/// 功能奖励是否显示
///		/// 1-是 0-否
///		/// 
        public int t_right_show { get { return m_t_right_show; } set { m_t_right_show = value; } }

///		/// 
///		/// t_right_show为1时需要显示的奖励
///		/// 
        public string t_right_item { get; set; }

///		/// 
///		/// 奖励物品再物品表中的对应关系
///		/// 
        public string t_right_itemdb { get; set; }

///		/// 
///		/// 奖励描述
///		/// 
        public int t_right_describe { get { return m_t_right_describe; } set { m_t_right_describe = value; } }

///		/// 
///		/// （1:充值  2:挑战   3:传送   4:商店  5:进入抽奖  6:宝箱）
///		/// 5.14补充：冥想-前往充值   坐骑-进阶
///		/// 
        public int t_btn_type { get { return m_t_btn_type; } set { m_t_btn_type = value; } }

///		/// 
///		/// 多模块-进入
///		/// 
        public int t_btn_go { get { return m_t_btn_go; } set { m_t_btn_go = value; } }

        /// <summary>
        /// Consumes exactly 47 values from dis in one fixed sequence. A call's position is the only
        /// thing that ties a stream value to a column, so adding, removing or reordering a column
        /// needs the same change where the stream is produced.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream is skipped and the record keeps what it already held. If a read throws
            // partway through, the assignments already made stay in place and the record is left
            // half loaded.
            if (dis != null)
            {
                // The identifier comes first. Four integer category codes follow (t_type,
                // t_series, t_series_affiliation, t_function_type) before the first string column.
                m_t_id = dis.ReadInt();
                m_t_type = dis.ReadInt();
                m_t_series = dis.ReadInt();
                m_t_series_affiliation = dis.ReadInt();
                m_t_function_type = dis.ReadInt();
                // Three consecutive strings (resource name, atlas, icon) come before the two
                // description integers.
                t_function_name = dis.ReadUTF();
                t_atlasName = dis.ReadUTF();
                t_iconName = dis.ReadUTF();
                m_t_describe_external = dis.ReadInt();
                m_t_describe_interior = dis.ReadInt();
                m_t_condition = dis.ReadInt();
                t_open_condition = dis.ReadUTF();
                t_real_open = dis.ReadUTF();
                // t_nextId is stored as a bare integer. Nothing here checks that another row with
                // that t_id exists or that such a chain ends.
                m_t_nextId = dis.ReadInt();
                m_t_show_tips = dis.ReadInt();
                // t_real_descirble is read with ReadInt, so the stream must hold an integer at
                // this position whatever its doc comment says about text.
                m_t_real_descirble = dis.ReadInt();
                t_target_open = dis.ReadUTF();
                m_t_map_support = dis.ReadInt();
                t_function_icon = dis.ReadUTF();
                t_function_icon_set = dis.ReadUTF();
                m_t_wnd_open = dis.ReadInt();
                m_t_trigger_term = dis.ReadInt();
                m_t_trigger_par = dis.ReadInt();
                // The order here is a string, a string, then an integer. t_mode is a different
                // column from t_model, which is read later in the sequence, and t_mode_name is an
                // integer, not a string.
                t_fly_icon = dis.ReadUTF();
                t_mode = dis.ReadUTF();
                m_t_mode_name = dis.ReadInt();
                // Six transform strings follow in two groups of three: zoom, position and rotation
                // for the model, then the same three for the bubble. They are stored unparsed.
                t_zoom = dis.ReadUTF();
                t_pos = dis.ReadUTF();
                t_rotation = dis.ReadUTF();
                t_pop_zoom = dis.ReadUTF();
                t_pop_pos = dis.ReadUTF();
                t_pop_rotation = dis.ReadUTF();
                // t_sequence is only stored here, and no sorting happens while loading.
                m_t_can_show = dis.ReadInt();
                m_t_sequence = dis.ReadInt();
                m_t_left_type = dis.ReadInt();
                // These four model strings are separate columns from t_atlasName and t_iconName,
                // which are read near the start of the record.
                t_model = dis.ReadUTF();
                t_model_pos = dis.ReadUTF();
                t_model_tuji = dis.ReadUTF();
                t_model_picture = dis.ReadUTF();
                m_t_power = dis.ReadInt();
                t_table_name = dis.ReadUTF();
                // All three reward columns are read whatever the flag holds, so a t_right_show of
                // 0 still leaves t_right_item and t_right_itemdb filled with the stream's values.
                m_t_right_show = dis.ReadInt();
                t_right_item = dis.ReadUTF();
                t_right_itemdb = dis.ReadUTF();
                m_t_right_describe = dis.ReadInt();
                // These two integers end the record. If the caller reads more records from the
                // same stream, the next one starts right after t_btn_go, so a miscounted column
                // here also shifts the following row.
                m_t_btn_type = dis.ReadInt();
                m_t_btn_go = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
