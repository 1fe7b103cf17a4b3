/*
 * Holds one main-task record. LoadData reads ints and UTF strings in a fixed interleaved order,
 * and the properties expose them in that same order. Ints live in m_ backing fields and text in
 * auto-properties, and none of the values is parsed or validated here.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_main_taskBean : BaseBin
    {
        private int m_t_id;
        private int m_t_maintask_storytips;
        private int m_t_script_id;
        private int m_t_deliver_type;
        private int m_t_deliver_npc_id;
        private int m_t_probability;
        private int m_t_deduct_flag;
        private int m_t_follow_up_id;
        private int m_t_serialID;
        private int m_t_strengthen;
        private int m_t_can_fly;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public string t_task_name
        {
            get;
            set;
        }
        public string t_describe
        {
            get;
            set;
        }
        public string t_dialogue
        {
            get;
            set;
        }
        public int t_maintask_storytips
        {
            get { return m_t_maintask_storytips; }
            set { m_t_maintask_storytips = value; }
        }
        public string t_drama_series
        {
            get;
            set;
        }
        public int t_script_id
        {
            get { return m_t_script_id; }
            set { m_t_script_id = value; }
        }
        public int t_deliver_type
        {
            get { return m_t_deliver_type; }
            set { m_t_deliver_type = value; }
        }
        public int t_deliver_npc_id
        {
            get { return m_t_deliver_npc_id; }
            set { m_t_deliver_npc_id = value; }
        }
        /// <summary>
        /// t_target, like t_end_need and t_reward below, is stored as a raw string with no parsing
        /// in this class.
        /// </summary>
        public string t_target
        {
            get;
            set;
        }
        public int t_probability
        {
            get { return m_t_probability; }
            set { m_t_probability = value; }
        }
        public int t_deduct_flag
        {
            get { return m_t_deduct_flag; }
            set { m_t_deduct_flag = value; }
        }
        public string t_end_need
        {
            get;
            set;
        }
        public string t_reward
        {
            get;
            set;
        }
        public int t_follow_up_id
        {
            get { return m_t_follow_up_id; }
            set { m_t_follow_up_id = value; }
        }
        public int t_serialID
        {
            get { return m_t_serialID; }
            set { m_t_serialID = value; }
        }
        public int t_strengthen
        {
            get { return m_t_strengthen; }
            set { m_t_strengthen = value; }
        }
        public string t_magic_show
        {
            get;
            set;
        }
        public int t_can_fly
        {
            get { return m_t_can_fly; }
            set { m_t_can_fly = value; }
        }

        /// <summary>
        /// The read sequence is the record layout. For example, the record opens with the int t_id,
        /// then three strings (t_task_name, t_describe, t_dialogue), then the int
        /// t_maintask_storytips, then the string t_drama_series. Changing a ReadInt to ReadUTF, or
        /// moving a line, misaligns every value after it. A null dis skips all reads.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_task_name = dis.ReadUTF();
                t_describe = dis.ReadUTF();
                t_dialogue = dis.ReadUTF();
                m_t_maintask_storytips = dis.ReadInt();
                t_drama_series = dis.ReadUTF();
                m_t_script_id = dis.ReadInt();
                m_t_deliver_type = dis.ReadInt();
                m_t_deliver_npc_id = dis.ReadInt();
                t_target = dis.ReadUTF();
                // t_probability and t_deduct_flag are read as two consecutive ints between the
                // t_target and t_end_need strings. No range is enforced on t_probability.
                m_t_probability = dis.ReadInt();
                m_t_deduct_flag = dis.ReadInt();
                t_end_need = dis.ReadUTF();
                t_reward = dis.ReadUTF();
                m_t_follow_up_id = dis.ReadInt();
                m_t_serialID = dis.ReadInt();
                m_t_strengthen = dis.ReadInt();
                t_magic_show = dis.ReadUTF();
                // Final value of the record; once it is read, the stream sits just past this task.
                m_t_can_fly = dis.ReadInt();
            }
        }
    }
}
