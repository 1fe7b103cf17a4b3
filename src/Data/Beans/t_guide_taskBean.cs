/*
 * Holds one guide task row: three integer columns (id, script id and follow-up task id) and eight
 * text columns for name, dialogue, description, target, completion condition, reward, hint and UI
 * to open. LoadData reads all eleven from a stream in declaration order.
 */
namespace Data.Beans
{
    public class t_guide_taskBean : Data.Containers.BaseBin
    {
        private int m_t_id;
        private int m_t_script_id;
        private int m_t_follow_up_id;

        public t_guide_taskBean()
        {
        }

///		/// 
///		/// 引导任务ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 任务名称
///		/// 
        public string t_task_name { get; set; }

///		/// 
///		/// 任务对话
///		/// 
        public string t_dialogue { get; set; }

///		/// 
///		/// 任务描述
///		/// 
        public string t_guide_describe { get; set; }

///		/// 
///		/// 任务脚本
///		/// 
        public int t_script_id { get { return m_t_script_id; } set { m_t_script_id = value; } }

///		/// 
///		/// 任务目标
///		/// 
        public string t_target { get; set; }

///		/// 
///		/// 任务完成条件
///		/// 
        public string t_end_need { get; set; }

///		/// 
///		/// 任务奖励
///		/// 
        public string t_reward { get; set; }

///		/// 
///		/// 后续引导任务Id
///		/// 
        public int t_follow_up_id { get { return m_t_follow_up_id; } set { m_t_follow_up_id = value; } }

///		/// 
///		/// 未开启提示
///		/// 
        public string t_unopen_hint { get; set; }

///		/// 
///		/// 界面打开
///		/// 
        public string t_openui { get; set; }

        /// <summary>
        /// Null input is ignored. t_follow_up_id sits between t_reward and t_unopen_hint, so it is
        /// the only integer after the script id. The link it makes to another task row is neither
        /// followed nor validated here.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_task_name = dis.ReadUTF();
                t_dialogue = dis.ReadUTF();
                t_guide_describe = dis.ReadUTF();
                m_t_script_id = dis.ReadInt();
                t_target = dis.ReadUTF();
                t_end_need = dis.ReadUTF();
                t_reward = dis.ReadUTF();
                m_t_follow_up_id = dis.ReadInt();
                t_unopen_hint = dis.ReadUTF();
                t_openui = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
