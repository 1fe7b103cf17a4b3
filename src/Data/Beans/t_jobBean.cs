/*
 * Holds one job record. LoadData reads three ints, a long run of UTF strings, two more ints and
 * two final strings, and the properties expose them in the same order. Int values sit in m_
 * backing fields and text values in auto-properties, and none of them is parsed or checked here.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_jobBean : BaseBin
    {
        private int m_t_id;
        /// <summary>
        /// t_name is stored as an int, not text: LoadData reads it with ReadInt, and changing it to
        /// a string would misalign every value read after it.
        /// </summary>
        private int m_t_name;
        private int m_t_sex;
        private int m_t_skill_time;
        private int m_t_effect;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        public int t_name
        {
            get { return m_t_name; }
            set { m_t_name = value; }
        }
        public int t_sex
        {
            get { return m_t_sex; }
            set { m_t_sex = value; }
        }
        public string t_model_temp
        {
            get;
            set;
        }
        public string t_model
        {
            get;
            set;
        }
        public string t_material
        {
            get;
            set;
        }
        public string t_atlas_name
        {
            get;
            set;
        }
        public string t_avatar
        {
            get;
            set;
        }
        public string t_des
        {
            get;
            set;
        }
        public string t_speech
        {
            get;
            set;
        }
        /// <summary>
        /// t_normal_attack_list, t_skill and t_skill_lock are each stored as one raw string, with
        /// no splitting or validation in this class.
        /// </summary>
        public string t_normal_attack_list
        {
            get;
            set;
        }
        public string t_skill
        {
            get;
            set;
        }
        public string t_skill_lock
        {
            get;
            set;
        }
        public string t_model_show
        {
            get;
            set;
        }
        public string t_default_dress
        {
            get;
            set;
        }
        public string t_show_action
        {
            get;
            set;
        }
        public string t_show_sound
        {
            get;
            set;
        }
        public string t_show_function
        {
            get;
            set;
        }
        public string t_show_cameraanimation
        {
            get;
            set;
        }
        public int t_skill_time
        {
            get { return m_t_skill_time; }
            set { m_t_skill_time = value; }
        }
        public int t_effect
        {
            get { return m_t_effect; }
            set { m_t_effect = value; }
        }
        public string t_job_skilleff
        {
            get;
            set;
        }
        public string t_job_describe
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the record in declaration order. t_id, t_name and t_sex come first as ints, then
        /// sixteen strings from t_model_temp to t_show_cameraanimation, then t_skill_time and
        /// t_effect as ints, then t_job_skilleff and t_job_describe as strings. A null dis leaves
        /// all values untouched.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                m_t_name = dis.ReadInt();
                m_t_sex = dis.ReadInt();
                t_model_temp = dis.ReadUTF();
                t_model = dis.ReadUTF();
                t_material = dis.ReadUTF();
                t_atlas_name = dis.ReadUTF();
                t_avatar = dis.ReadUTF();
                t_des = dis.ReadUTF();
                t_speech = dis.ReadUTF();
                t_normal_attack_list = dis.ReadUTF();
                t_skill = dis.ReadUTF();
                t_skill_lock = dis.ReadUTF();
                t_model_show = dis.ReadUTF();
                t_default_dress = dis.ReadUTF();
                t_show_action = dis.ReadUTF();
                t_show_sound = dis.ReadUTF();
                t_show_function = dis.ReadUTF();
                t_show_cameraanimation = dis.ReadUTF();
                // The reads switch back to ints after the string run. This switch point must match
                // the stream, or every later value would be misread.
                m_t_skill_time = dis.ReadInt();
                m_t_effect = dis.ReadInt();
                t_job_skilleff = dis.ReadUTF();
                t_job_describe = dis.ReadUTF();
            }
        }
    }
}
