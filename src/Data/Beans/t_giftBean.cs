/*
 * Holds one gift row: an integer t_id and six string columns, three of which are separate
 * per-class item lists. LoadData fills them from a stream in declaration order, with one ReadInt
 * followed by six ReadUTF calls.
 */
namespace Data.Beans
{
    public class t_giftBean : Data.Containers.BaseBin
    {
        private int m_t_id;

        public t_giftBean()
        {
        }

///		/// 
///		/// 礼包ID
///		/// 
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }

///		/// 
///		/// 物品详细属性
///		/// 
        public string t_item_params { get; set; }

///		/// 
///		/// 战士礼包
///		/// 
        public string t_zs_item { get; set; }

///		/// 
///		/// 法师礼包
///		/// 
        public string t_fs_item { get; set; }

///		/// 
///		/// 猎人礼包
///		/// 
        public string t_ck_item { get; set; }

///		/// 
///		/// 可领取多倍奖励
///		/// 
        public string t_item_num { get; set; }

///		/// 
///		/// 可装备多倍奖励
///		/// 
        public string t_equip_num { get; set; }

        /// <summary>
        /// A null stream leaves the record untouched. Otherwise t_zs_item, t_fs_item and t_ck_item
        /// must appear in this order in the stream, because all three are strings and the reads
        /// cannot tell them apart.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
                t_item_params = dis.ReadUTF();
                t_zs_item = dis.ReadUTF();
                t_fs_item = dis.ReadUTF();
                t_ck_item = dis.ReadUTF();
                t_item_num = dis.ReadUTF();
                t_equip_num = dis.ReadUTF();
            }
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
