/*
 * Turns the t_facadeBean.bytes asset into t_facadeBean rows, held in file order in the list and by
 * t_facade_id in the map, and getList and getMap return these. loadDataFromBin clears and rebuilds
 * both views, so it can be called again to reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_facadeBean table as a list in file order and as a map keyed by t_facade_id.
	/// </summary>
	public class t_facadeContainer : BaseContainer
	{
		private List<t_facadeBean> list = new List<t_facadeBean>();
		private Dictionary<int, t_facadeBean> map = new Dictionary<int, t_facadeBean>();

		public Type BinType = typeof(t_facadeBean);

		public t_facadeContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_facadeBean).Name + ".bytes", typeof(t_facadeBean).Name, null) as TextAsset;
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
						t_facadeBean bean = new t_facadeBean();
						bean.LoadData(stream);
						list.Add(bean);
						// Rows are keyed by t_facade_id. A repeated id throws from Add, and the
						// catch logs it and ends the read early.
						map.Add(bean.t_facade_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_facadeBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_facadeBean).Name + ".bytes");
			}

			// This runs whether or not reading succeeded, so the asset from LoadObjSync is handed
			// back each time.
			ResManager.Singleton.ReturnObj(typeof(t_facadeBean).Name + ".bytes");
		}
	}
}
