/*
 * Holds one record of the t_wings table and loads it from a DataInputStream. LoadData reads
 * twenty-three values in a fixed order, text with ReadUTF and integers with ReadInt. Integers go
 * into private m_ fields that the public properties expose, and text goes into auto-properties.
 * Repeated calls on one stream read consecutive records. The summary-annotated properties after
 * q_notice are not filled by loading.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using Data.Containers;

/**
 * t_wings
 *@date 2014/03/22 17:06:39
 */
namespace Data.Beans
{
    /// <summary>
    /// The declarations of text properties and integer fields appear in the same order LoadData
    /// reads them, so reading down the class gives the record layout.
    /// </summary>
    public class t_wingsBean : BaseBin
    {
        //Fileds
        //编号
        public String t_id
        {
            // The id is text, not an integer, and it is the first value read. Any lookup keyed on
            // it needs a string key.
            set;
            get;
        }

        //翅膀名字
        public String t_name
        {
            set;
            get;
        }

        //所增加的buff
        private int m_t_buff_id;

        //基础属性
        public String t_property
        {
            set;
            get;
        }

        //特殊属性
        public String t_special_property
        {
            set;
            get;
        }

        //战斗力
        private int m_t_fight;

        //等级
        private int m_t_level;

        //等级显示
        public String t_level_show
        {
            set;
            get;
        }

        //下一级消耗物品
        public String t_cost_item_id
        {
            set;
            get;
        }

        //消耗物品最少个数
        private int m_t_cost_num_min;

        //消耗物品最大个数
        private int m_t_cost_num_max;

        //消耗物品概率
        private int m_t_cost_probability;

        //最少增加祝福值
        private int m_t_blessnum_min;

        //最大增加祝福值
        private int m_t_blessnum_max;

        //暴击概率
        private int m_t_blessnum_crit;

        //祝福值每满x个系统发放x物品
        private int m_t_blessnum_limit;

        //模型id
        public String t_model
        {
            set;
            get;
        }

        //快捷栏模型id
        public String t_model_temp
        {
            set;
            get;
        }

        //快捷栏坐标
        public String t_point
        {
            set;
            get;
        }

        //提示
        private int m_q_notice;

        //左右翅膀显示规则s
        public String t_level_hp
        {
            set;
            get;
        }

        //坐骑小
        public String t_mount_small
        {
            set;
            get;
        }

        //坐骑大
        public String t_mount_big
        {
            set;
            get;
        }


        /// <summary>
        /// Integer properties only pass through to m_ fields. LoadData writes those fields
        /// directly, so no setter runs during loading.
        /// </summary>
        public int t_buff_id
        {
            set{m_t_buff_id = value;}
            get{return m_t_buff_id;}
        }

        public int t_fight
        {
            set{m_t_fight = value;}
            get{return m_t_fight;}
        }

        public int t_level
        {
            set{m_t_level = value;}
            get{return m_t_level;}
        }

        /// <summary>
        /// The min and max cost counts are stored as read. Nothing here checks that min does not
        /// exceed max.
        /// </summary>
        public int t_cost_num_min
        {
            set{m_t_cost_num_min = value;}
            get{return m_t_cost_num_min;}
        }

        public int t_cost_num_max
        {
            set{m_t_cost_num_max = value;}
            get{return m_t_cost_num_max;}
        }

        public int t_cost_probability
        {
            set{m_t_cost_probability = value;}
            get{return m_t_cost_probability;}
        }

        /// <summary>
        /// The same holds for the bless value bounds: they are read as stored, with no ordering
        /// check.
        /// </summary>
        public int t_blessnum_min
        {
            set{m_t_blessnum_min = value;}
            get{return m_t_blessnum_min;}
        }

        public int t_blessnum_max
        {
            set{m_t_blessnum_max = value;}
            get{return m_t_blessnum_max;}
        }

        public int t_blessnum_crit
        {
            set{m_t_blessnum_crit = value;}
            get{return m_t_blessnum_crit;}
        }

        public int t_blessnum_limit
        {
            set{m_t_blessnum_limit = value;}
            get{return m_t_blessnum_limit;}
        }

        /// <summary>
        /// q_notice is the last integer LoadData reads. The summary-annotated properties below it
        /// stay 0 or null after loading.
        /// </summary>
        public int q_notice
        {
            set{m_q_notice = value;}
            get{return m_q_notice;}
        }


        /// <summary>
        /// @brief 升级成功率
        /// </summary>
        public int t_upgrade_probility{ set; get; }

        /// <summary>
        /// @brief 升级物品消耗
        /// </summary>
        public string t_upgrade_item{ set; get; }

        /// <summary>
        /// @brief 升级金银币消耗
        /// </summary>
        public int t_upgrade_gold{ set; get; }

        /// <summary>
        /// @brief 升级绑定元宝消耗
        /// </summary>
        public int t_upgrade_yellowdiamond{ set; get; }

        /// <summary>
        /// @brief 拥有混沌阴阳石数目
        /// </summary>
        public int t_num{ set; get; }

        /// <summary>
        /// @brief 经验
        /// </summary>
        public int t_expirence{ set; get; }

        /// <summary>
        /// @brief 类型
        /// </summary>
        public int t_type{ set; get; }

        /// <summary>
        /// @brief 技能类型
        /// </summary>
        public string t_skill{ set; get; }

        /// <summary>
        /// @brief 每升级一次消耗
        /// </summary>
        public int t_upgrade_lingfu{ set; get; }

        /// <summary>
        /// Consumes exactly one record: 2 texts, 1 integer, 2 texts, 2 integers, 2 texts, 7
        /// integers, 3 texts, 1 integer, 3 texts. No exception is caught, so a failing read reaches
        /// the caller with earlier assignments kept.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // With a null stream nothing is read, and every property keeps its default.
            if (dis != null)
            {
                t_id = dis.ReadUTF();
                t_name = dis.ReadUTF();
                m_t_buff_id = dis.ReadInt();
                t_property = dis.ReadUTF();
                t_special_property = dis.ReadUTF();
                m_t_fight = dis.ReadInt();
                m_t_level = dis.ReadInt();
                t_level_show = dis.ReadUTF();
                t_cost_item_id = dis.ReadUTF();
                // Seven integers in a row follow. One missing or extra read here would shift the
                // three text reads after them.
                m_t_cost_num_min = dis.ReadInt();
                m_t_cost_num_max = dis.ReadInt();
                m_t_cost_probability = dis.ReadInt();
                m_t_blessnum_min = dis.ReadInt();
                m_t_blessnum_max = dis.ReadInt();
                m_t_blessnum_crit = dis.ReadInt();
                m_t_blessnum_limit = dis.ReadInt();
                t_model = dis.ReadUTF();
                t_model_temp = dis.ReadUTF();
                t_point = dis.ReadUTF();
                // This single integer sits between two text runs. Reading it as text would
                // misplace the rest of the record.
                m_q_notice = dis.ReadInt();
                t_level_hp = dis.ReadUTF();
                t_mount_small = dis.ReadUTF();
                // This is the final read of the record. The next call starts right after it.
                t_mount_big = dis.ReadUTF();
            }
        }
    }
}
