/*
 * Holds one row of a table with four integer and nine string columns, filled from a binary stream
 * by LoadData. LoadData reads the columns strictly in declaration order, integers with ReadInt and
 * strings with ReadUTF, so the stream layout and this sequence of reads must match column for
 * column. Properties can also be set directly. The integer properties wrap private backing fields,
 * which LoadData writes without going through the setters.
 */
namespace Data.Beans
{
    public class t_foreshowBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_priority;
        private int m_t_describe;
        private int m_t_letsgo;

        public t_foreshowBean()
        {
        }

///		/// 
///		/// 自增id
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 优先级，数值越低优先级越高
///		/// 
        public int t_priority { get { return m_t_priority; } set { m_t_priority = value; } }

///		/// 
///		/// 图集
///		/// 
        public string t_tuji { get; set; }

///		/// 
///		/// 图标
///		/// 
        public string t_tubiao { get; set; }

///		/// 
///		/// 描述id
///		/// 
        public int t_describe { get { return m_t_describe; } set { m_t_describe = value; } }

///		/// 
///		/// 是否可跳转
///		/// 1-是 0-否
///		/// 
        public int t_letsgo { get { return m_t_letsgo; } set { m_t_letsgo = value; } }

///		/// 
///		/// 周时效
///		/// 
        public string t_week { get; set; }

///		/// 
///		/// 等级范围
///		/// 
        public string t_lv_more { get; set; }

///		/// 
///		/// 开服时间
///		/// 
        public string t_server_day { get; set; }

///		/// 
///		/// 每月发放日
///		/// 
        public string t_month_day { get; set; }

///		/// 
///		/// 开启日
///		/// 
        public string t_sign_day { get; set; }

///		/// 
///		/// VIP等级
///		/// 
        public string t_lv_vip { get; set; }

///		/// 
///		/// 显示落地点
///		/// 
        public string t_landing { get; set; }

        /// <summary>
        /// Does nothing when dis is null, so a new instance keeps 0 for every integer and null for
        /// every string. Moving any single read shifts every later column. For example, reading
        /// t_describe before t_tuji would take a string column's position with ReadInt and misalign
        /// everything after it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_priority = dis.ReadInt();
                t_tuji = dis.ReadUTF();
                t_tubiao = dis.ReadUTF();
                m_t_describe = dis.ReadInt();
                m_t_letsgo = dis.ReadInt();
                t_week = dis.ReadUTF();
                t_lv_more = dis.ReadUTF();
                t_server_day = dis.ReadUTF();
                t_month_day = dis.ReadUTF();
                t_sign_day = dis.ReadUTF();
                t_lv_vip = dis.ReadUTF();
                t_landing = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
