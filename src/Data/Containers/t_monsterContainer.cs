/*
 * Loads every t_monsterBean record from a binary asset into a list kept in file order and a map
 * keyed by t_id, and hands both collections out through the BaseContainer getters. loadDataFromBin
 * must run before either collection holds any data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_monsterBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_monsterContainer : BaseContainer
	{
		private List<t_monsterBean> list = new List<t_monsterBean>();
		private Dictionary<int, t_monsterBean> map = new Dictionary<int, t_monsterBean>();

		public Type BinType = typeof(t_monsterBean);

		public t_monsterContainer()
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
			// Both collections are emptied first, so a reload replaces the earlier data rather
			// than appending to it.
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_monsterBean).Name + ".bytes", typeof(t_monsterBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					// Reading stops when the stream has no bytes left. A record cut short makes
					// LoadData throw, which ends the loop and keeps the beans read so far.
					while (stream.Available() != 0)
					{
						t_monsterBean bean = new t_monsterBean();
						bean.LoadData(stream);
						list.Add(bean);
						// map.Add throws on a repeated t_id, and the catch then ends reading. That
						// bean is already in list but never reaches map, so the two can differ by
						// one entry.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_monsterBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_monsterBean).Name + ".bytes");
			}

			// The asset is returned on every path, including when it could not be loaded.
			ResManager.Singleton.ReturnObj(typeof(t_monsterBean).Name + ".bytes");
		}
	}
}
