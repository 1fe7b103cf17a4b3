/*
 * Holds the t_trialBean rows read from the t_trialBean.bytes asset, in file order in list and
 * keyed by t_id in map. Both stay empty until loadDataFromBin runs. getList and getMap return
 * these same collections, not copies, and each later load clears them in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers
{
	/// <summary>
	/// t_trial数据接口容器
	/// </summary>
	public class t_trialContainer : BaseContainer
	{
		/// <summary>
		/// 数据列表
		/// </summary>
		private List<t_trialBean> list = new List<t_trialBean>();
		
		/// <summary>
		/// 数据词典，主键为t_id
		/// </summary>
		private Dictionary<int, t_trialBean> map = new Dictionary<int, t_trialBean>();

		/// <summary>
		/// 二进制类
		/// </summary>
		public Type BinType = typeof(t_trialBean);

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
			TextAsset obj = ResManager.Singleton.LoadObjSync(typeof(t_trialBean).Name + ".bytes",typeof(t_trialBean).Name,null) as TextAsset;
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
						t_trialBean bean = new t_trialBean();
						bean.LoadData(binOs);

						list.Add(bean);
						// A repeated t_id throws here after list.Add has run, so that bean stays
						// in list only, and the catch below ends loading with the rows read so
						// far.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception ex)
				{
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_trialBean).Name);
				}
				binOs.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_trialBean).Name + ".bytes");
			}
			// The asset is released even when reading failed or the asset was missing.
			ResManager.Singleton.ReturnObj(typeof(t_trialBean).Name + ".bytes");
		}
	}
}
