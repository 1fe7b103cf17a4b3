/*
 * Loads the month-card rows from the bundled t_month_cardBean.bytes asset into a list and an
 * int-keyed dictionary, reading one bean after another until the stream is used up. Callers must
 * run loadDataFromBin before getList or getMap return anything, and both hand out the live
 * collections.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_month_cardContainer : BaseContainer {
		List<t_month_cardBean> list = new List<t_month_cardBean>();
		Dictionary<int, t_month_cardBean> map = new Dictionary<int, t_month_cardBean>();
		
		public System.Type BinType = typeof(t_month_cardBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_month_cardBean).Name + ".bytes", typeof(t_month_cardBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_month_cardBean vo = new t_month_cardBean();
						vo.LoadData(dis);
						list.Add(vo);
						// Rows are keyed by t_id. A repeated t_id makes Add throw, and the catch
						// logs it; that row stays in list but not in map, and every later row is
						// skipped.
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_month_cardBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_month_cardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_month_cardBean).Name + ".bytes");
		}
	}
}
