/*
 * Holds the t_wnd_soundBean rows from the t_wnd_soundBean.bytes asset, in file order in list and
 * keyed by the string t_wnd in map. loadDataFromBin clears and refills both. getList and getMap
 * hand out those same collections, so each reload changes what earlier callers hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers
{
	/// <summary>
	/// t_wnd_sound数据接口容器
	/// </summary>
	public class t_wnd_soundContainer : BaseContainer
	{
		/// <summary>
		/// 数据列表
		/// </summary>
		private List<t_wnd_soundBean> list = new List<t_wnd_soundBean>();
		
		/// <summary>
		/// 数据词典，主键为t_wnd
		/// </summary>
		private Dictionary<string, t_wnd_soundBean> map = new Dictionary<string, t_wnd_soundBean>();

		/// <summary>
		/// 二进制类
		/// </summary>
		public Type BinType = typeof(t_wnd_soundBean);

		/// <summary>
		/// 数据顺序列表
		/// </summary>
		public override IList getList()
		{
			return list;
		}

		/// <summary>
		/// 数据词典
		/// </summary>
		public override IDictionary getMap()
		{
			return map;
		}

		/// <summary>
		/// 从二进制文件导入数据
		/// </summary>
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] rawbytes = null;
			TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(t_wnd_soundBean).Name + ".bytes",typeof(t_wnd_soundBean).Name,null) as TextAsset;
			if(obj != null)
			{
				rawbytes = obj.bytes;
			}

			if (rawbytes != null)
			{
				DataInputStream binOs = new DataInputStream(rawbytes);
				try
				{
					while (binOs.Available() != 0)
					{
						t_wnd_soundBean bean = new t_wnd_soundBean();
						bean.LoadData(binOs);

						list.Add(bean);
						// Each t_wnd must be unique and non-null. Otherwise map.Add throws after
						// list.Add, and loading stops at that row with the bean in list only.
						map.Add(bean.t_wnd, bean);
					}
				}
				catch (Exception ex)
				{
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_wnd_soundBean).Name);
				}
				// Close also runs after a failed read, because the catch swallows the exception.
				binOs.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_wnd_soundBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_wnd_soundBean).Name + ".bytes");
		}
	}
}
