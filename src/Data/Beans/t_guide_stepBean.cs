/*
 * Holds one guide step row with eleven integer columns and eleven string columns. The strings
 * cover prefabs to remove or add, the arrow, tip text, the click target and its parameters, the
 * trigger, finish and cancel conditions, a sound and a jump target. LoadData reads all 22 columns
 * from a stream in declaration order, switching between runs of ReadInt and ReadUTF. Values are
 * stored as read: the condition strings are not parsed and the flag values are not checked.
 */
namespace Data.Beans
{
    public class t_guide_stepBean : Data.Containers.BaseBin
    {
        /// <summary>
        /// Backing fields for the eleven integer columns. LoadData writes these directly, bypassing
        /// the property setters.
        /// </summary>
        private int m_t_id;
        private int m_t_arrow;
        private int m_t_resetMainWnd;
        private int m_t_clickable;
        private int m_t_auto_time;
        private int m_t_guide_type;
        private int m_t_stop_ai;
        private int m_t_cancel_back;
        private int m_t_auto_cancel_time;
        private int m_t_point;
        private int m_t_delay;

        public t_guide_stepBean()
        {
        }

///		/// 
///		/// 步骤id
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 需要移除的预制件
///		/// 也可配置与移除预制件关联的子物体
///		/// 
        public string t_prefab { get; set; }

///		/// 
///		/// 需要添加的预制件
///		/// 
        public string t_prefab_added { get; set; }

///		/// 
///		/// 是否有箭头
///		/// 备用字段，防止出现无箭头的引导样式
///		/// (是否需要箭头
///		/// 0=无箭头
///		/// 1=有箭头)
///		/// 
        public int t_arrow { get { return m_t_arrow; } set { m_t_arrow = value; } }

///		/// 
///		/// 箭头的预制件名
///		/// 
        public string t_arrow_prefab { get; set; }

///		/// 
///		/// 引导提示语
///		/// 
        public string t_tip { get; set; }

///		/// 
///		/// 点击模块名称
///		/// 追加了两项不需要点击的项目
///		/// 英雄界面
///		/// 结转界面
///		/// 
        public string t_click_name { get; set; }

///		/// 
///		/// 是否重置主界面
///		/// (1表示当前步骤将主界面其他面板关闭和图标还原初始状态。0表示当前步骤不重置主界面。)
///		/// 
        public int t_resetMainWnd { get { return m_t_resetMainWnd; } set { m_t_resetMainWnd = value; } }

///		/// 
///		/// 是否可以点击其他非引导面板功能及按钮
///		/// (1可点击0不可点击)
///		/// 
        public int t_clickable { get { return m_t_clickable; } set { m_t_clickable = value; } }

///		/// 
///		/// 点击模块所带参数
///		/// 
///		/// 
        public string t_click_param { get; set; }

///		/// 
///		/// 该引导自动结束时间
///		/// 如果填0则表示该步骤必须手动点击结束
///		/// 
        public int t_auto_time { get { return m_t_auto_time; } set { m_t_auto_time = value; } }

///		/// 
///		/// 引导类型
///		/// 1信息引导(点击页面可以转到下一步)
///		/// 2操作引导
///		/// 3参数 7等级数组选择
///		/// 
        public int t_guide_type { get { return m_t_guide_type; } set { m_t_guide_type = value; } }

///		/// 
///		/// 引导开始时是否停止主角AI
///		/// 1表示停止主角AI，0表示不停止
///		/// 
        public int t_stop_ai { get { return m_t_stop_ai; } set { m_t_stop_ai = value; } }

///		/// 
///		/// 引导触发条件
///		///  null 任务关联
///		/// Bag_Equip_All 获得装备
///		/// Add_item_5 获得强化石
///		/// Play_Game_1 击杀怪物
///		/// Play_Game_2 走入指定区域
///		/// Play_Game_3 击杀boss
///		/// Play_Game_4 点击拾取掉落
///		///  角色死亡
///		/// Some_Item_1 使用道具
///		/// Delay_10 条件触发t_delay秒
///		/// Animation_1 播放动画
///		/// Play_Game_3 npc任务
///		/// 
///		/// 
        public string t_trigger_term { get; set; }

///		/// 
///		/// 引导完成条件
///		/// Need_Time_2 达到时间后引导结束
///		/// Play_Game_1_1 击杀指定ID怪物
///		/// 
///		/// 
        public string t_finish_term { get; set; }

///		/// 
///		/// 引导强制取消条件
///		/// 
        public string t_cancel_term { get; set; }

///		/// 
///		/// 强制取消引导是否返回到上一步
///		/// 1返回,0不返回
///		/// 
        public int t_cancel_back { get { return m_t_cancel_back; } set { m_t_cancel_back = value; } }

///		/// 
///		/// 引导强制取消时间
///		/// 强制取消引导是否返回到上一步1返回,0不返回
///		/// 
        public int t_auto_cancel_time { get { return m_t_auto_cancel_time; } set { m_t_auto_cancel_time = value; } }

///		/// 
///		/// 控制解锁挂接点 玩家属性点数详情界面
///		/// 0.玩家属性
///		/// 1.属性强化
///		/// 2.获得道具
///		/// 
        public int t_point { get { return m_t_point; } set { m_t_point = value; } }

///		/// 
///		/// 延迟启动时间
///		/// 
        public int t_delay { get { return m_t_delay; } set { m_t_delay = value; } }

///		/// 
///		/// 音效
///		/// 
        public string t_snd { get; set; }

///		/// 
///		/// 跳转界面
///		/// 
        public string t_jump_wnd { get; set; }

        /// <summary>
        /// Nothing is read when dis is null. Otherwise the sequence is fixed (id, two prefab
        /// strings, the arrow flag, three strings, two flags, and so on), and each call's position
        /// decides which column it fills.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_prefab = dis.ReadUTF();
                t_prefab_added = dis.ReadUTF();
                // The arrow flag is stored as read, and t_arrow_prefab is loaded whether the flag
                // is 0 or 1.
                m_t_arrow = dis.ReadInt();
                t_arrow_prefab = dis.ReadUTF();
                t_tip = dis.ReadUTF();
                t_click_name = dis.ReadUTF();
                m_t_resetMainWnd = dis.ReadInt();
                m_t_clickable = dis.ReadInt();
                t_click_param = dis.ReadUTF();
                // t_auto_time is a plain integer with no unit or range check here, and a 0 is
                // stored like any other value.
                m_t_auto_time = dis.ReadInt();
                m_t_guide_type = dis.ReadInt();
                m_t_stop_ai = dis.ReadInt();
                // The trigger, finish and cancel conditions are three consecutive strings kept as
                // raw text, so tokens inside them are not split or validated while loading.
                t_trigger_term = dis.ReadUTF();
                t_finish_term = dis.ReadUTF();
                t_cancel_term = dis.ReadUTF();
                // Four integers follow in a row: t_cancel_back, t_auto_cancel_time, t_point and
                // t_delay. Because they share a type, a swap in either the stream or this list
                // would load silently with their meanings exchanged.
                m_t_cancel_back = dis.ReadInt();
                m_t_auto_cancel_time = dis.ReadInt();
                m_t_point = dis.ReadInt();
                m_t_delay = dis.ReadInt();
                // t_snd and t_jump_wnd are the last two reads, so a column added at the end of the
                // stream layout has to be read after t_jump_wnd.
                t_snd = dis.ReadUTF();
                t_jump_wnd = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
