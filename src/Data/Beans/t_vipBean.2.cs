namespace Data.Beans
{
	/// <summary>
	/// @brief VIP配置表
	/// </summary>
	public class t_vipBean
	{
		
		/// <summary>
		/// @brief VIP等级
		/// </summary>
		public int t_vip_id{ set; get; }
		
		/// <summary>
		/// @brief 升级需花费(RMB)
		/// </summary>
		public int t_charge{ set; get; }
		
		/// <summary>
		/// @brief 每点比率(游戏币)
		/// </summary>
		public int t_rate{ set; get; }
		
		/// <summary>
		/// @brief 气血瓶自动使用
		/// </summary>
		public int t_drug_auto{ set; get; }
		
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
		/// 数据导入
		/// </summary>
		public void LoadData(DataInputStream ins)
		{
			// Reads one row by reflection on this type; the bytes must follow the property order,
			// and t_title is the only string column here.
			BinProcesser.ProcessType3(ins, this.GetType());
		}
	}
}
