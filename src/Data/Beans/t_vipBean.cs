/*
 * Holds one record of the t_vip table and fills it from a DataInputStream. LoadData reads
 * twenty-five values in a fixed order, integers with ReadInt and text with ReadUTF. Because each
 * call consumes exactly one record, repeated calls on one stream read consecutive records. Integer
 * values land in private m_ fields that the public properties pass through, while text values go
 * straight into auto-properties. The summary-annotated properties declared after t_t_Arena_times
 * are never assigned by LoadData.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using Data.Containers;

/**
 * t_vip
 *@date 2014/03/18 15:44:22
 */
namespace Data.Beans
{
    /// <summary>
    /// Each integer property only reads or writes its m_ field, so the property and LoadData always
    /// act on the same value.
    /// </summary>
    public class t_vipBean : BaseBin
    {
        //Fileds
        private int m_t_vip_id;
	    /// <summary>
	    /// LoadData assigns these fields directly rather than through the setters, so any logic
	    /// later added to a setter would not run during loading.
	    /// </summary>
	    private int m_t_exp_level;
	    private int m_t_vip_level;

        private int m_t_boss_limit;

        private int m_t_buqian_number;
	    private int m_t_skytower_more;

        private int m_t_vip_xiuwei;
        private int m_t_vip_yunbiao_buy;
        private int m_t_pray_time;


        private int m_t_gift_id;
        private int m_t_drug_auto;
        private int m_t_open_women;


        private int m_t_fly_shoes;
        private int m_t_open_pet;



        private int m_t_ring_task;
        private int m_t_daily_task;
        private int m_t_online_exp;
        private int m_t_offline_exp;
        private int m_t_t_Arena_times;


        public int t_vip_id
        {
            set{m_t_vip_id = value;}
            get{return m_t_vip_id;}
        }

        public int t_exp_level
        {
            set{m_t_exp_level = value;}
            get{return m_t_exp_level;}
        }

        public int t_vip_level
        {
            set{m_t_vip_level = value;}
            get{return m_t_vip_level;}
        }

        /// <summary>
        /// Text columns have no backing field. LoadData assigns them through these auto-properties,
        /// at their own positions between the integer reads.
        /// </summary>
        public String t_vip_ditutj
        {
            set;
            get;
        }

        public String t_vip_ditu
        {
            set;
            get;
        }

        public String t_vip_lihuatj
        {
            set;
            get;
        }

        public String t_vip_lihua
        {
            set;
            get;
        }

        public int t_boss_limit
        {
            set{m_t_boss_limit = value;}
            get{return m_t_boss_limit;}
        }

        public String t_vip_addition
        {
            set;
            get;
        }

        public int t_buqian_number
        {
            set{m_t_buqian_number = value;}
            get{return m_t_buqian_number;}
        }

        public int t_skytower_more
        {
            set{m_t_skytower_more = value;}
            get{return m_t_skytower_more;}
        }

        public int t_vip_xiuwei
        {
            set{m_t_vip_xiuwei = value;}
            get{return m_t_vip_xiuwei;}
        }

        public int t_vip_yunbiao_buy
        {
            set{m_t_vip_yunbiao_buy = value;}
            get{return m_t_vip_yunbiao_buy;}
        }

        public int t_pray_time
        {
            set{m_t_pray_time = value;}
            get{return m_t_pray_time;}
        }

        public int t_gift_id
        {
            set{m_t_gift_id = value;}
            get{return m_t_gift_id;}
        }

        public int t_drug_auto
        {
            set{m_t_drug_auto = value;}
            get{return m_t_drug_auto;}
        }

        public int t_open_women
        {
            set{m_t_open_women = value;}
            get{return m_t_open_women;}
        }

        public int t_fly_shoes
        {
            set{m_t_fly_shoes = value;}
            get{return m_t_fly_shoes;}
        }

        public int t_open_pet
        {
            set{m_t_open_pet = value;}
            get{return m_t_open_pet;}
        }

        public String t_open_title
        {
            set;
            get;
        }

        public int t_ring_task
        {
            set{m_t_ring_task = value;}
            get{return m_t_ring_task;}
        }

        public int t_daily_task
        {
            set{m_t_daily_task = value;}
            get{return m_t_daily_task;}
        }

        public int t_online_exp
        {
            set{m_t_online_exp = value;}
            get{return m_t_online_exp;}
        }

        public int t_offline_exp
        {
            set{m_t_offline_exp = value;}
            get{return m_t_offline_exp;}
        }

        /// <summary>
        /// This is the last value LoadData reads. Loading leaves every property declared after it
        /// at 0 or null unless some caller assigns it.
        /// </summary>
        public int t_t_Arena_times
        {
            set{m_t_t_Arena_times = value;}
            get{return m_t_t_Arena_times;}
        }


        /// <summary>
        /// @brief 升级需花费(RMB)
        /// </summary>
        public int t_charge{ set; get; }

        /// <summary>
        /// @brief 每点比率(游戏币)
        /// </summary>
        public int t_rate{ set; get; }

        /// <summary>
        /// @brief 气血瓶数量
        /// </summary>
        public int t_drug_number{ set; get; }

        /// <summary>
        /// @brief VIP技能1--主动技能
        /// </summary>
        public int t_skill1{ set; get; }

        /// <summary>
        /// @brief VIP技能2--被动增加属性
        /// </summary>
        public int t_skill2{ set; get; }

        /// <summary>
        /// @brief 仓库容量
        /// </summary>
        public int t_bag{ set; get; }

        /// <summary>
        /// @brief 商城折扣
        /// </summary>
        public int t_discount{ set; get; }

        /// <summary>
        /// @brief 可使用召唤兽等级
        /// </summary>
        public int t_pet_grade{ set; get; }

        /// <summary>
        /// @brief 拾取背包已满，自动分解
        /// </summary>
        public int t_decompose{ set; get; }

        /// <summary>
        /// @brief 是否具备无需缴费复活项
        /// </summary>
        public int t_revive{ set; get; }

        /// <summary>
        /// @brief VIP徽章
        /// </summary>
        public int t_badge{ set; get; }

        /// <summary>
        /// @brief 手动挂机定点复活次数
        /// </summary>
        public int t_revive_number{ set; get; }

        /// <summary>
        /// @brief 称号
        /// </summary>
        public string t_title{ set; get; }

        /// <summary>
        /// @brief VIP经验
        /// </summary>
        public int t_experience{ set; get; }

        /// <summary>
        /// Reads one record in exactly this sequence: 3 integers, 4 texts, 1 integer, 1 text, 10
        /// integers, 1 text, then 5 integers. The sequence is the file layout. Swapping two reads,
        /// or adding a read the data lacks, shifts every later value into the wrong property and,
        /// for a caller reading records back to back, misaligns all following records. No exception
        /// is caught here, so a failing read reaches the caller, and values assigned before it stay
        /// set.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream is ignored rather than rejected. The object keeps 0 for integers and
            // null for text, and the caller gets no sign that nothing was read.
            if (dis != null)
            {
                m_t_vip_id = dis.ReadInt();
                m_t_exp_level = dis.ReadInt();
                m_t_vip_level = dis.ReadInt();
                t_vip_ditutj = dis.ReadUTF();
                t_vip_ditu = dis.ReadUTF();
                t_vip_lihuatj = dis.ReadUTF();
                t_vip_lihua = dis.ReadUTF();
                m_t_boss_limit = dis.ReadInt();
                // This single text value sits between two runs of integers. Reading it as an
                // integer would desynchronise everything after it.
                t_vip_addition = dis.ReadUTF();
                m_t_buqian_number = dis.ReadInt();
                m_t_skytower_more = dis.ReadInt();
                m_t_vip_xiuwei = dis.ReadInt();
                m_t_vip_yunbiao_buy = dis.ReadInt();
                m_t_pray_time = dis.ReadInt();
                m_t_gift_id = dis.ReadInt();
                m_t_drug_auto = dis.ReadInt();
                m_t_open_women = dis.ReadInt();
                m_t_fly_shoes = dis.ReadInt();
                m_t_open_pet = dis.ReadInt();
                // This is the only text value after the run of ten integers that starts at
                // m_t_buqian_number.
                t_open_title = dis.ReadUTF();
                m_t_ring_task = dis.ReadInt();
                m_t_daily_task = dis.ReadInt();
                m_t_online_exp = dis.ReadInt();
                m_t_offline_exp = dis.ReadInt();
                // After this read the stream points at whatever follows this record, which is
                // where the next call starts.
                m_t_t_Arena_times = dis.ReadInt();
            }
        }
    }
}
