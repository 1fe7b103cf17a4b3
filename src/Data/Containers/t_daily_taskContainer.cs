/*
 * Reads t_daily_taskBean rows from the table's .bytes resource into a list in file order and a
 * dictionary keyed by t_id. Both are cleared at the start of loadDataFromBin, so a reload replaces
 * rather than appends. A missing file or a read error is logged and leaves whatever was read up to
 * that point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_daily_taskBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_daily_taskContainer : BaseContainer
	{
		private List<t_daily_taskBean> list = new List<t_daily_taskBean>();
		private Dictionary<int, t_daily_taskBean> map = new Dictionary<int, t_daily_taskBean>();

		public Type BinType = typeof(t_daily_taskBean);

		public t_daily_taskContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_daily_taskBean).Name + ".bytes", typeof(t_daily_taskBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				// One try surrounds the whole loop, so the first bad row ends the load rather than
				// being skipped.
				try
				{
					while (stream.Available() != 0)
					{
						t_daily_taskBean bean = new t_daily_taskBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A t_id seen twice throws, leaving that row in the list only.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_daily_taskBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_daily_taskBean).Name + ".bytes");
			}

			// The resource is handed back in every case, including when the file was missing.
			ResManager.Singleton.ReturnObj(typeof(t_daily_taskBean).Name + ".bytes");
		}
	}
}
