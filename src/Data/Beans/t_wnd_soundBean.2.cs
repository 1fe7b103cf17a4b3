namespace Data.Beans
{
	/// <summary>
	/// @brief 窗口与音效管理
	/// </summary>
	public class t_wnd_soundBean
	{
		
		/// <summary>
		/// @brief 窗口名称
		/// </summary>
		public string t_wnd{ set; get; }
		
		/// <summary>
		/// @brief 动画效果
		/// </summary>
		public string t_effect{ set; get; }
		
		/// <summary>
		/// @brief 打开音效
		/// </summary>
		public string t_sound_open{ set; get; }
		
		/// <summary>
		/// @brief 关闭音效
		/// </summary>
		public string t_sound_close{ set; get; }
		
		/// <summary>
		/// @brief 按钮音效
		/// </summary>
		public string t_sound_btn{ set; get; }

		/// <summary>
		/// 数据导入
		/// </summary>
		public void LoadData(DataInputStream ins)
		{
			// Reads one row by reflection; all five columns are strings, so the file must follow
			// this property order.
			BinProcesser.ProcessType3(ins, this.GetType());
		}
	}
}
