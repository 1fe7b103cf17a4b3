/*
 * Reads the t_dressBean table from its .bytes resource into a file-ordered list and a map, but
 * this map is keyed by t_dress_id. loadDataFromBin clears both, reads beans until the stream is
 * empty, and returns the resource afterwards. Missing data and read errors are logged and leave
 * the collections empty or partial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_dressBean table as a list in file order and as a map keyed by t_dress_id.
	/// </summary>
	public class t_dressContainer : BaseContainer
	{
		private List<t_dressBean> list = new List<t_dressBean>();
		private Dictionary<int, t_dressBean> map = new Dictionary<int, t_dressBean>();

		public Type BinType = typeof(t_dressBean);

		public t_dressContainer()
		{
		}

		public override IList getList()
		{
			return list;
		}

		public override IDictionary getMap()
		{
			// Lookups in this map take a t_dress_id.
			return map;
		}

		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_dressBean).Name + ".bytes", typeof(t_dressBean).Name, null) as TextAsset;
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
						t_dressBean bean = new t_dressBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A repeated t_dress_id throws into the catch, so the rows after it are
						// not loaded and the list holds one row more than the map.
						map.Add(bean.t_dress_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_dressBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_dressBean).Name + ".bytes");
			}

			// The resource is returned even when loading failed.
			ResManager.Singleton.ReturnObj(typeof(t_dressBean).Name + ".bytes");
		}
	}
}
