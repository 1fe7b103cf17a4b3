/*
 * Holds one item record read from a binary data stream. LoadData reads a fixed sequence of ints
 * and UTF strings, and the public properties then expose those values. Int values live in private
 * m_ backing fields, while text values are auto-properties. The properties are declared in the
 * same order in which LoadData reads them. Nothing is parsed or validated here: each value is kept
 * as the stream returns it, and the public setters let callers overwrite any value after loading.
 */
using Data.Containers;

namespace Data.Beans
{
    /// <summary>
    /// Derives from BaseBin. The record layout it expects is set entirely by the read sequence in
    /// LoadData, so any change to the stream's column order must be made there too.
    /// </summary>
    public class t_itemBean : BaseBin
    {
        /// <summary>
        /// Each m_ field backs the int property of the same name without the prefix. LoadData
        /// assigns these fields directly, which has the same effect as the plain setters. On a
        /// fresh instance each holds 0 until LoadData runs.
        /// </summary>
        private int m_t_id;
        private int m_t_type;
        private int m_t_client_script;
        private int m_t_script;
        private int m_t_auto_use;
        private int m_t_can_use;
        private int m_t_use_tips;
        private int m_t_max;
        private int m_t_sell;
        private int m_t_sell_price;
        private int m_t_sell_confirm;
        private int m_t_evolve_level;
        private int m_t_level;
        private int m_t_notice;
        private int m_t_use_music;
        private int m_t_whethet_batch;
        private int m_t_item_give;
        private int m_t_item_bound;
        private int m_t_state_limit;
        private int m_t_default;
        private int m_t_append;
        private int m_t_can_drop;
        private int m_t_goodevil;
        private int m_t_cooldown;
        private int m_t_auction_sell;
        private int m_t_warehouse_integral;
        private int m_t_item_show;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /// <summary>
        /// Auto-property with no m_ field. It holds the text read by ReadUTF as the record's second
        /// value, and it stays null on a fresh instance until LoadData assigns it.
        /// </summary>
        public string t_name
        {
            get;
            set;
        }
        public int t_type
        {
            get { return m_t_type; }
            set { m_t_type = value; }
        }
        public int t_client_script
        {
            get { return m_t_client_script; }
            set { m_t_client_script = value; }
        }
        public int t_script
        {
            get { return m_t_script; }
            set { m_t_script = value; }
        }
        public int t_auto_use
        {
            get { return m_t_auto_use; }
            set { m_t_auto_use = value; }
        }
        public int t_can_use
        {
            get { return m_t_can_use; }
            set { m_t_can_use = value; }
        }
        public int t_use_tips
        {
            get { return m_t_use_tips; }
            set { m_t_use_tips = value; }
        }
        public int t_max
        {
            get { return m_t_max; }
            set { m_t_max = value; }
        }
        public int t_sell
        {
            get { return m_t_sell; }
            set { m_t_sell = value; }
        }
        /// <summary>
        /// Stored as a plain int with no range check, so a zero or negative price from the stream
        /// is kept as is.
        /// </summary>
        public int t_sell_price
        {
            get { return m_t_sell_price; }
            set { m_t_sell_price = value; }
        }
        public int t_sell_confirm
        {
            get { return m_t_sell_confirm; }
            set { m_t_sell_confirm = value; }
        }
        public int t_evolve_level
        {
            get { return m_t_evolve_level; }
            set { m_t_evolve_level = value; }
        }
        public int t_level
        {
            get { return m_t_level; }
            set { m_t_level = value; }
        }
        public int t_notice
        {
            get { return m_t_notice; }
            set { m_t_notice = value; }
        }
        public string t_describe
        {
            get;
            set;
        }
        public int t_use_music
        {
            get { return m_t_use_music; }
            set { m_t_use_music = value; }
        }
        public int t_whethet_batch
        {
            get { return m_t_whethet_batch; }
            set { m_t_whethet_batch = value; }
        }
        /// <summary>
        /// Kept as the raw string from the stream; any structure inside it is left to the code that
        /// reads the property.
        /// </summary>
        public string t_item_limit
        {
            get;
            set;
        }
        public int t_item_give
        {
            get { return m_t_item_give; }
            set { m_t_item_give = value; }
        }
        public string t_item_time
        {
            get;
            set;
        }
        public string t_item_parameter
        {
            get;
            set;
        }
        public int t_item_bound
        {
            get { return m_t_item_bound; }
            set { m_t_item_bound = value; }
        }
        public int t_state_limit
        {
            get { return m_t_state_limit; }
            set { m_t_state_limit = value; }
        }
        public int t_default
        {
            get { return m_t_default; }
            set { m_t_default = value; }
        }
        public string t_itme_icondtj
        {
            get;
            set;
        }
        public string t_item_icond
        {
            get;
            set;
        }
        public int t_append
        {
            get { return m_t_append; }
            set { m_t_append = value; }
        }
        public string t_item_icon
        {
            get;
            set;
        }
        public string t_item_icon_set
        {
            get;
            set;
        }
        public string t_lv_describle
        {
            get;
            set;
        }
        /// <summary>
        /// t_decomposition_item, t_synthesis_item and t_synthesis_order are read back to back as
        /// three strings and stored unparsed.
        /// </summary>
        public string t_decomposition_item
        {
            get;
            set;
        }
        public string t_synthesis_item
        {
            get;
            set;
        }
        public string t_synthesis_order
        {
            get;
            set;
        }
        public int t_can_drop
        {
            get { return m_t_can_drop; }
            set { m_t_can_drop = value; }
        }
        public int t_goodevil
        {
            get { return m_t_goodevil; }
            set { m_t_goodevil = value; }
        }
        /// <summary>
        /// This is text, not an int, although it sits between int columns. LoadData reads it with
        /// ReadUTF, so changing its type would shift every value read after it.
        /// </summary>
        public string t_gold
        {
            get;
            set;
        }
        public int t_cooldown
        {
            get { return m_t_cooldown; }
            set { m_t_cooldown = value; }
        }
        public int t_auction_sell
        {
            get { return m_t_auction_sell; }
            set { m_t_auction_sell = value; }
        }
        public string t_drop_model
        {
            get;
            set;
        }
        public string t_drop_modeltidai
        {
            get;
            set;
        }
        public string t_item_drop_icon
        {
            get;
            set;
        }
        public string t_item_drop_icon_set
        {
            get;
            set;
        }
        public int t_warehouse_integral
        {
            get { return m_t_warehouse_integral; }
            set { m_t_warehouse_integral = value; }
        }
        public string t_item_come
        {
            get;
            set;
        }
        public int t_item_show
        {
            get { return m_t_item_show; }
            set { m_t_item_show = value; }
        }

        /// <summary>
        /// Fills this object from the next record in dis, calling ReadInt for int columns and
        /// ReadUTF for text columns in declaration order. The stream must therefore be positioned
        /// at the start of an item record. When dis is null the method returns without touching
        /// anything, so earlier values remain, or 0 and null on a fresh instance.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // The order of these reads is the record layout. Inserting, removing or reordering
                // a line, or swapping ReadInt for ReadUTF, misaligns every later value. For
                // example, the record starts with an int and a string, then thirteen ints from
                // t_type to t_notice, before the next string, t_describe.
                m_t_id = dis.ReadInt();
                t_name = dis.ReadUTF();
                m_t_type = dis.ReadInt();
                m_t_client_script = dis.ReadInt();
                m_t_script = dis.ReadInt();
                m_t_auto_use = dis.ReadInt();
                m_t_can_use = dis.ReadInt();
                m_t_use_tips = dis.ReadInt();
                m_t_max = dis.ReadInt();
                m_t_sell = dis.ReadInt();
                m_t_sell_price = dis.ReadInt();
                m_t_sell_confirm = dis.ReadInt();
                m_t_evolve_level = dis.ReadInt();
                m_t_level = dis.ReadInt();
                m_t_notice = dis.ReadInt();
                t_describe = dis.ReadUTF();
                m_t_use_music = dis.ReadInt();
                m_t_whethet_batch = dis.ReadInt();
                t_item_limit = dis.ReadUTF();
                m_t_item_give = dis.ReadInt();
                t_item_time = dis.ReadUTF();
                t_item_parameter = dis.ReadUTF();
                m_t_item_bound = dis.ReadInt();
                m_t_state_limit = dis.ReadInt();
                m_t_default = dis.ReadInt();
                t_itme_icondtj = dis.ReadUTF();
                t_item_icond = dis.ReadUTF();
                m_t_append = dis.ReadInt();
                t_item_icon = dis.ReadUTF();
                t_item_icon_set = dis.ReadUTF();
                t_lv_describle = dis.ReadUTF();
                t_decomposition_item = dis.ReadUTF();
                t_synthesis_item = dis.ReadUTF();
                t_synthesis_order = dis.ReadUTF();
                m_t_can_drop = dis.ReadInt();
                m_t_goodevil = dis.ReadInt();
                t_gold = dis.ReadUTF();
                m_t_cooldown = dis.ReadInt();
                m_t_auction_sell = dis.ReadInt();
                t_drop_model = dis.ReadUTF();
                t_drop_modeltidai = dis.ReadUTF();
                t_item_drop_icon = dis.ReadUTF();
                t_item_drop_icon_set = dis.ReadUTF();
                m_t_warehouse_integral = dis.ReadInt();
                t_item_come = dis.ReadUTF();
                // Last value of the record. If any earlier read throws, the values assigned before
                // it keep their new contents and the rest keep their old ones.
                m_t_item_show = dis.ReadInt();
            }
        }
    }
}
