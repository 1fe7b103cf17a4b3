/*
 * Reads the t_diamond_setBean table from its .bytes resource into a list that keeps file order and
 * a map by t_id. loadDataFromBin starts by clearing both, then reads rows until the stream is
 * exhausted, and finally returns the resource. Errors are logged and leave partial or empty
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_diamond_setBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_diamond_setContainer : BaseContainer
	{
		private List<t_diamond_setBean> list = new List<t_diamond_setBean>();
		private Dictionary<int, t_diamond_setBean> map = new Dictionary<int, t_diamond_setBean>();

		public Type BinType = typeof(t_diamond_setBean);

		public t_diamond_setContainer()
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
			// Clearing first makes a repeated load replace the previous rows rather than add to
			// them.
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_diamond_setBean).Name + ".bytes", typeof(t_diamond_setBean).Name, null) as TextAsset;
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
						t_diamond_setBean bean = new t_diamond_setBean();
						bean.LoadData(stream);
						list.Add(bean);
						// When a t_id repeats, Add throws, the catch logs it, and reading stops
						// with the list one row ahead of the map.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_diamond_setBean).Name);
				}

				// Closed after a complete read and after a caught error alike.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_diamond_setBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_diamond_setBean).Name + ".bytes");
		}
	}
}
