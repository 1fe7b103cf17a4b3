/*
 * Holds one guide row: an integer id, trigger and step strings, and an integer flag, all read from
 * a stream in that order.
 */
namespace Data.Beans
{
    public class t_guideBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_goOnTask;

        public t_guideBean()
        {
        }

///		/// 
///		/// 引导Id
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 触发条件
///		/// 
        public string t_trigger_term { get; set; }

///		/// 
///		/// 步骤Id
///		/// 
        public string t_step { get; set; }

///		/// 
///		/// 是否可继续任务
///		/// 
        public int t_goOnTask { get { return m_t_goOnTask; } set { m_t_goOnTask = value; } }

        /// <summary>
        /// t_step is kept as one string, and nothing here splits it into individual step ids.
        /// t_goOnTask is the last value read.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_trigger_term = dis.ReadUTF();
                t_step = dis.ReadUTF();
                m_t_goOnTask = dis.ReadInt();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
