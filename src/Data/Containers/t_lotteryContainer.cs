/*
 * Fills a file-ordered list and a t_id map with t_lotteryBean rows read from the
 * t_lotteryBean.bytes asset, and getList and getMap return them. loadDataFromBin clears and
 * rebuilds both views, so it must run before lookups and can be rerun to reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_lotteryBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_lotteryContainer : BaseContainer
	{
		private List<t_lotteryBean> list = new List<t_lotteryBean>();
		private Dictionary<int, t_lotteryBean> map = new Dictionary<int, t_lotteryBean>();

		public Type BinType = typeof(t_lotteryBean);

		public t_lotteryContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_lotteryBean).Name + ".bytes", typeof(t_lotteryBean).Name, null) as TextAsset;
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
						t_lotteryBean bean = new t_lotteryBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A repeated t_id makes Add throw after the list has taken the row. The
						// catch logs it and the remaining bytes are left unread.
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_lotteryBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_lotteryBean).Name + ".bytes");
			}

			// Placed after both branches, so the asset is released even when it was missing or
			// failed to parse.
			ResManager.Singleton.ReturnObj(typeof(t_lotteryBean).Name + ".bytes");
		}
	}
}
