/*
 * Builds the t_dynamic_awardBean table from the t_dynamic_awardBean.bytes asset. Rows are kept in
 * file order in the list and keyed by t_dynamic in the map, not by a t_id field. loadDataFromBin
 * clears both and refills them, and getList and getMap return them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_dynamic_awardBean table as a list in file order and as a map keyed by t_dynamic.
	/// </summary>
	public class t_dynamic_awardContainer : BaseContainer
	{
		private List<t_dynamic_awardBean> list = new List<t_dynamic_awardBean>();
		private Dictionary<int, t_dynamic_awardBean> map = new Dictionary<int, t_dynamic_awardBean>();

		public Type BinType = typeof(t_dynamic_awardBean);

		public t_dynamic_awardContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_dynamic_awardBean).Name + ".bytes", typeof(t_dynamic_awardBean).Name, null) as TextAsset;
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
						t_dynamic_awardBean bean = new t_dynamic_awardBean();
						bean.LoadData(stream);
						list.Add(bean);
						// The key is t_dynamic, so two rows with the same t_dynamic make Add
						// throw. The catch then logs the error and ends the load with the rows
						// read so far.
						map.Add(bean.t_dynamic, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_dynamic_awardBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_dynamic_awardBean).Name + ".bytes");
			}

			// This runs after both branches, so every LoadObjSync call here is paired with a
			// ReturnObj call.
			ResManager.Singleton.ReturnObj(typeof(t_dynamic_awardBean).Name + ".bytes");
		}
	}
}
