namespace Data.Beans
{
	/// <summary>
	/// @brief 翅膀属性配置表
	/// </summary>
	public class t_wingsBean
	{
		
		/// <summary>
		/// @brief 翅膀ID
		/// </summary>
		public string t_id{ set; get; }
		
		/// <summary>
		/// @brief 等级
		/// </summary>
		public int t_level{ set; get; }
		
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
		/// 数据导入
		/// </summary>
		public void LoadData(DataInputStream ins)
		{
			// Reads one row by reflection; t_id is a string here, so the container keys rows by
			// string, and the file layout must match the property order.
			BinProcesser.ProcessType3(ins, this.GetType());
		}
	}
}
