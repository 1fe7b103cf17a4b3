/*
 * Fills two views of the t_dropBean rows read from the t_dropBean.bytes asset: a list in file
 * order and a map keyed by t_id, which getList and getMap return. Both stay empty until
 * loadDataFromBin runs, and each run clears and rebuilds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_dropBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_dropContainer : BaseContainer
	{
		private List<t_dropBean> list = new List<t_dropBean>();
		private Dictionary<int, t_dropBean> map = new Dictionary<int, t_dropBean>();

		public Type BinType = typeof(t_dropBean);

		public t_dropContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_dropBean).Name + ".bytes", typeof(t_dropBean).Name, null) as TextAsset;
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
						t_dropBean bean = new t_dropBean();
						bean.LoadData(stream);
						list.Add(bean);
						// If a t_id repeats, Dictionary.Add throws after the list has already
						// taken that row. The catch logs the error and the rest of the bytes are
						// skipped.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_dropBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_dropBean).Name + ".bytes");
			}

			// This runs on every path, including a missing asset or a parse error, so the asset
			// loaded by LoadObjSync is always passed to ReturnObj.
			ResManager.Singleton.ReturnObj(typeof(t_dropBean).Name + ".bytes");
		}
	}
}
