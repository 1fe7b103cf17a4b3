/*
 * Loads the t_equipBean table from t_equipBean.bytes into a file-ordered list and a map keyed by
 * t_equip_id, and getList and getMap return these. loadDataFromBin must be called first, and it
 * empties both views before reading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_equipBean table as a list in file order and as a map keyed by t_equip_id.
	/// </summary>
	public class t_equipContainer : BaseContainer
	{
		private List<t_equipBean> list = new List<t_equipBean>();
		private Dictionary<int, t_equipBean> map = new Dictionary<int, t_equipBean>();

		public Type BinType = typeof(t_equipBean);

		public t_equipContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_equipBean).Name + ".bytes", typeof(t_equipBean).Name, null) as TextAsset;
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
						t_equipBean bean = new t_equipBean();
						bean.LoadData(stream);
						list.Add(bean);
						// The map is keyed by t_equip_id. A duplicate value makes Add throw, the
						// catch logs it, and loading stops with earlier rows kept.
						map.Add(bean.t_equip_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_equipBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_equipBean).Name + ".bytes");
			}

			// This is called on every path, including when LoadObjSync returned nothing, so the
			// resource is always released.
			ResManager.Singleton.ReturnObj(typeof(t_equipBean).Name + ".bytes");
		}
	}
}
