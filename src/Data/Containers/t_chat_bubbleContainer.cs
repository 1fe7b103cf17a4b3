/*
 * Loads the t_chat_bubbleBean configuration table from its .bytes resource into a list in file
 * order and a map keyed by t_id. loadDataFromBin clears both collections first, reads beans until
 * the stream is exhausted, and then returns the resource. A missing file leaves both collections
 * empty; a read error keeps the rows read before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_chat_bubbleBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_chat_bubbleContainer : BaseContainer
	{
		private List<t_chat_bubbleBean> list = new List<t_chat_bubbleBean>();
		private Dictionary<int, t_chat_bubbleBean> map = new Dictionary<int, t_chat_bubbleBean>();

		public Type BinType = typeof(t_chat_bubbleBean);

		public t_chat_bubbleContainer()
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

		/// <summary>
		/// Calling this again reloads from scratch, and getList and getMap keep returning the same
		/// two collection objects.
		/// </summary>
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_chat_bubbleBean).Name + ".bytes", typeof(t_chat_bubbleBean).Name, null) as TextAsset;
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
						t_chat_bubbleBean bean = new t_chat_bubbleBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A repeated t_id makes Add throw, and the catch then ends the load; that
						// row is already in the list but not in the map.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_chat_bubbleBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_chat_bubbleBean).Name + ".bytes");
			}

			// Runs whether or not the file was found, so the load and the return always pair up.
			ResManager.Singleton.ReturnObj(typeof(t_chat_bubbleBean).Name + ".bytes");
		}
	}
}
