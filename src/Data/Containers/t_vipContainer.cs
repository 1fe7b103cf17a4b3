/*
 * Holds the t_vipBean rows from the t_vipBean.bytes asset, in file order in list and keyed by
 * t_vip_id in map. Nothing is loaded until loadDataFromBin is called. getList and getMap expose
 * the live collections, so callers see every reload, including the empty state after a failed one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers
{
	/// <summary>
	/// t_vip数据接口容器
	/// </summary>
	public class t_vipContainer : BaseContainer
	{
		/// <summary>
		/// 数据列表
		/// </summary>
		private List<t_vipBean> list = new List<t_vipBean>();
		
		/// <summary>
		/// 数据词典，主键为t_vip_id
		/// </summary>
		private Dictionary<int, t_vipBean> map = new Dictionary<int, t_vipBean>();

		/// <summary>
		/// 二进制类
		/// </summary>
		public Type BinType = typeof(t_vipBean);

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
			TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(t_vipBean).Name + ".bytes",typeof(t_vipBean).Name,null) as TextAsset;
			if(obj != null)
			{
				rawbytes = obj.bytes;
			}

			if (rawbytes != null)
			{
				DataInputStream binOs = new DataInputStream(rawbytes);
				try
				{
					// Reading stops only when no bytes remain, so the file is a plain run of rows
					// with no count header.
					while (binOs.Available() != 0)
					{
						t_vipBean bean = new t_vipBean();
						bean.LoadData(binOs);

						list.Add(bean);
						// A duplicate t_vip_id makes map.Add throw after the bean is already in
						// list, and the catch stops the load at that row.
						map.Add(bean.t_vip_id, bean);
					}
				}
				catch (Exception ex)
				{
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_vipBean).Name);
				}
				binOs.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_vipBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_vipBean).Name + ".bytes");
		}
	}
}
