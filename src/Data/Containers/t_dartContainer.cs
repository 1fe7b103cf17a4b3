/*
 * Turns the t_dartBean .bytes resource into a list in file order and a map from t_id to row.
 * loadDataFromBin clears the old data, reads rows until the stream is empty, closes the stream,
 * and returns the resource. Missing files and failed reads are only logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_dartBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_dartContainer : BaseContainer
	{
		private List<t_dartBean> list = new List<t_dartBean>();
		private Dictionary<int, t_dartBean> map = new Dictionary<int, t_dartBean>();

		public Type BinType = typeof(t_dartBean);

		public t_dartContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_dartBean).Name + ".bytes", typeof(t_dartBean).Name, null) as TextAsset;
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
						t_dartBean bean = new t_dartBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A duplicate t_id throws into the catch, which logs it and ends the read;
						// the list then holds that extra row.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_dartBean).Name);
				}

				// Reached after both a complete read and a caught error.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_dartBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_dartBean).Name + ".bytes");
		}
	}
}
