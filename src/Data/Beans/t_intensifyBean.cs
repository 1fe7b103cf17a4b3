/*
 * Holds one enhancement row: four integers (id, type and a level range), five strings (icon atlas,
 * icon, description, target panel and UI to open), and a function-open id. LoadData reads the
 * first four integers, then the five strings, and reads t_openFun last.
 */
namespace Data.Beans
{
    public class t_intensifyBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_type;
        /// <summary>
        /// The minimum and maximum levels are stored as read, and nothing here checks that the
        /// minimum does not exceed the maximum.
        /// </summary>
        private int m_t_min_small_level;
        private int m_t_max_small_level;
        private int m_t_openFun;

        public t_intensifyBean()
        {
        }

///		/// 
///		/// 强化ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 型号(和属性类型id对应)
///		/// 
        public int t_type { get { return m_t_type; } set { m_t_type = value; } }

///		/// 
///		/// 最小级
///		/// 
        public int t_min_small_level { get { return m_t_min_small_level; } set { m_t_min_small_level = value; } }

///		/// 
///		/// 最大级
///		/// 
        public int t_max_small_level { get { return m_t_max_small_level; } set { m_t_max_small_level = value; } }

///		/// 
///		/// 图标资源
///		/// 
        public string t_iconResSet { get; set; }

///		/// 
///		/// 图标资源
///		/// 
        public string t_iconRes { get; set; }

///		/// 
///		/// 描述
///		/// 
        public string t_describe { get; set; }

///		/// 
///		/// 打开目标面板
///		/// 
        public string t_target { get; set; }

///		/// 
///		/// 跳转到XX界面
///		/// 
        public string t_openui { get; set; }

///		/// 
///		/// 功能开启ID，用于判定界面入口是否显示，为0则不显示
///		/// 
        public int t_openFun { get { return m_t_openFun; } set { m_t_openFun = value; } }

        /// <summary>
        /// t_openFun comes after all five strings rather than with the other integers, so it is the
        /// final value read. A null stream leaves it at 0, the value its doc comment ties to hiding
        /// the entry.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_type = dis.ReadInt();
                m_t_min_small_level = dis.ReadInt();
                m_t_max_small_level = dis.ReadInt();
                t_iconResSet = dis.ReadUTF();
                t_iconRes = dis.ReadUTF();
                t_describe = dis.ReadUTF();
                t_target = dis.ReadUTF();
                t_openui = dis.ReadUTF();
                m_t_openFun = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
