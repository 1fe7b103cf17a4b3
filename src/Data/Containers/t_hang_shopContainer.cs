/*
 * Reads t_hang_shopBean rows from the t_hang_shopBean.bytes asset into a list that keeps file
 * order and a map keyed by t_id, and getList and getMap return both. Neither holds rows until
 * loadDataFromBin runs, and each run starts from empty collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_hang_shopBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_hang_shopContainer : BaseContainer
	{
		private List<t_hang_shopBean> list = new List<t_hang_shopBean>();
		private Dictionary<int, t_hang_shopBean> map = new Dictionary<int, t_hang_shopBean>();

		public Type BinType = typeof(t_hang_shopBean);

		public t_hang_shopContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_hang_shopBean).Name + ".bytes", typeof(t_hang_shopBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					// The loop reads one record per pass until the stream reports no bytes left.
					// An empty asset therefore gives empty collections with no error logged.
					while (stream.Available() != 0)
					{
						t_hang_shopBean bean = new t_hang_shopBean();
						bean.LoadData(stream);
						list.Add(bean);
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_hang_shopBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_hang_shopBean).Name + ".bytes");
			}

			// This is reached after success, a parse error or a missing asset alike, so ReturnObj
			// always follows LoadObjSync.
			ResManager.Singleton.ReturnObj(typeof(t_hang_shopBean).Name + ".bytes");
		}
	}
}
