/*
 * Holds the t_wingsBean rows from the t_wingsBean.bytes asset, in file order in list and keyed by
 * the string t_id in map. loadDataFromBin fills both from scratch. getList and getMap return the
 * live collections, which stay empty until that load has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers
{
	/// <summary>
	/// t_wings数据接口容器
	/// </summary>
	public class t_wingsContainer : BaseContainer
	{
		/// <summary>
		/// 数据列表
		/// </summary>
		private List<t_wingsBean> list = new List<t_wingsBean>();
		
		/// <summary>
		/// 数据词典，主键为t_id
		/// </summary>
		private Dictionary<string, t_wingsBean> map = new Dictionary<string, t_wingsBean>();

		/// <summary>
		/// 二进制类
		/// </summary>
		public Type BinType = typeof(t_wingsBean);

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
			TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(t_wingsBean).Name + ".bytes",typeof(t_wingsBean).Name,null) as TextAsset;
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
						t_wingsBean bean = new t_wingsBean();
						bean.LoadData(binOs);

						list.Add(bean);
						// Keys are strings here, so a duplicate or null t_id makes map.Add throw
						// after the bean has joined list. The catch then ends the load at that
						// row.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception ex)
				{
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_wingsBean).Name);
				}
				binOs.Close();
			}
			else
			{
				// A missing asset only logs, and the collections were already cleared, so both
				// stay empty.
				Debuger.Err("找不到配置数据：" + typeof(t_wingsBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_wingsBean).Name + ".bytes");
		}
	}
}
