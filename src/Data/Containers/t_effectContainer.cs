/*
 * Reads the t_effectBean.bytes asset into t_effectBean rows, stored in file order in the list and
 * by t_id in the map, and getList and getMap return them. Each loadDataFromBin call starts by
 * clearing both views, so a reload never mixes old and new rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_effectBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_effectContainer : BaseContainer
	{
		private List<t_effectBean> list = new List<t_effectBean>();
		private Dictionary<int, t_effectBean> map = new Dictionary<int, t_effectBean>();

		public Type BinType = typeof(t_effectBean);

		public t_effectContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_effectBean).Name + ".bytes", typeof(t_effectBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					// A row is created and filled for each record until Available reports zero
					// bytes left. A LoadData failure jumps to the catch, which logs it.
					while (stream.Available() != 0)
					{
						t_effectBean bean = new t_effectBean();
						bean.LoadData(stream);
						list.Add(bean);
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_effectBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_effectBean).Name + ".bytes");
			}

			// Because the catch does not rethrow, this release is reached even after a parse
			// error.
			ResManager.Singleton.ReturnObj(typeof(t_effectBean).Name + ".bytes");
		}
	}
}
