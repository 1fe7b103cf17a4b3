namespace Data.Beans
{
	/// <summary>
	/// @brief 活动副本配置表
	/// </summary>
	public class t_trialBean
	{
		
		/// <summary>
		/// @brief 副本ID
		/// </summary>
		public int t_id{ set; get; }
		
		/// <summary>
		/// @brief 副本名称
		/// </summary>
		public int t_name{ set; get; }
		
		/// <summary>
		/// @brief 副本描述
		/// </summary>
		public int t_desc{ set; get; }
		
		/// <summary>
		/// @brief 自由进入/次数/周期
		/// </summary>
		public int t_limit_number{ set; get; }

		/// <summary>
		/// 数据导入
		/// </summary>
		public void LoadData(DataInputStream ins)
		{
			// Fields are filled by reflection over this type, so the byte layout must match these
			// properties; reordering or retyping a property shifts every later value.
			BinProcesser.ProcessType3(ins, this.GetType());
		}
	}
}
