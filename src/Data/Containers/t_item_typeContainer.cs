/*
 * Reads t_item_typeBean rows from t_item_typeBean.bytes into a file-ordered list and a map keyed
 * by t_id, and getList and getMap return both. Each loadDataFromBin call clears the two views
 * before refilling them, and they stay empty if the asset is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_item_typeBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_item_typeContainer : BaseContainer
	{
		private List<t_item_typeBean> list = new List<t_item_typeBean>();
		private Dictionary<int, t_item_typeBean> map = new Dictionary<int, t_item_typeBean>();

		public Type BinType = typeof(t_item_typeBean);

		public t_item_typeContainer()
		{
		}

		public override IList getList()
		{
			return list;
		}

		public override IDictionary getMap()
		{
			return map;
		}

		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_item_typeBean).Name + ".bytes", typeof(t_item_typeBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					while (stream.Available() != 0)
					{
						t_item_typeBean bean = new t_item_typeBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A duplicate t_id throws from Add, and the catch logs it. The rows read
						// before that point stay loaded and the rest are skipped.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_item_typeBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_item_typeBean).Name + ".bytes");
			}

			// Placed after both branches, so the asset taken by LoadObjSync is released whether or
			// not it was found or parsed.
			ResManager.Singleton.ReturnObj(typeof(t_item_typeBean).Name + ".bytes");
		}
	}
}
