/*
 * Loads t_display_settingBean rows from the table's .bytes resource, keeping them as a list in
 * file order and as a map from t_id. loadDataFromBin resets both, parses beans one after another
 * until the stream has nothing left, and returns the resource. A missing file logs an error and
 * leaves the table empty; a parse error keeps the rows read before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_display_settingBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_display_settingContainer : BaseContainer
	{
		private List<t_display_settingBean> list = new List<t_display_settingBean>();
		private Dictionary<int, t_display_settingBean> map = new Dictionary<int, t_display_settingBean>();

		public Type BinType = typeof(t_display_settingBean);

		public t_display_settingContainer()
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
			// The result is null when the resource is missing or is not a TextAsset, and both
			// cases are logged as not found.
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_display_settingBean).Name + ".bytes", typeof(t_display_settingBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					// An empty file ends the loop at once, with no rows and no error.
					while (stream.Available() != 0)
					{
						t_display_settingBean bean = new t_display_settingBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A duplicate t_id throws and ends the load with that row in the list
						// only.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_display_settingBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_display_settingBean).Name + ".bytes");
			}

			// The resource is returned on every path.
			ResManager.Singleton.ReturnObj(typeof(t_display_settingBean).Name + ".bytes");
		}
	}
}
