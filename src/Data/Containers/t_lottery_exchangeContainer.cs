/*
 * Loads t_lottery_exchangeBean rows from the t_lottery_exchangeBean.bytes asset into a list kept
 * in file order and a map keyed by t_id, which getList and getMap return. loadDataFromBin clears
 * both at the start, so each call fully replaces the table, and until it runs both views are
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds the t_lottery_exchangeBean table as a list in file order and as a map keyed by t_id.
	/// </summary>
	public class t_lottery_exchangeContainer : BaseContainer
	{
		private List<t_lottery_exchangeBean> list = new List<t_lottery_exchangeBean>();
		private Dictionary<int, t_lottery_exchangeBean> map = new Dictionary<int, t_lottery_exchangeBean>();

		public Type BinType = typeof(t_lottery_exchangeBean);

		public t_lottery_exchangeContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_lottery_exchangeBean).Name + ".bytes", typeof(t_lottery_exchangeBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}

			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					// Records are read one per pass until Available reports nothing left, so an
					// empty asset gives empty collections. Any LoadData exception ends the loop
					// through the catch, which logs it.
					while (stream.Available() != 0)
					{
						t_lottery_exchangeBean bean = new t_lottery_exchangeBean();
						bean.LoadData(stream);
						list.Add(bean);
						map.Add(bean.t_id, bean);
					}
				}
				catch (Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_lottery_exchangeBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_lottery_exchangeBean).Name + ".bytes");
			}

			// This runs on every path, so the resource loaded above is always handed back.
			ResManager.Singleton.ReturnObj(typeof(t_lottery_exchangeBean).Name + ".bytes");
		}
	}
}
