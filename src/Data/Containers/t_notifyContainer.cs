namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_notifyContainer : BaseContainer {
		List<t_notifyBean> list = new List<t_notifyBean>();
		Dictionary<int, t_notifyBean> map = new Dictionary<int, t_notifyBean>();
		
		public System.Type BinType = typeof(t_notifyBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_notifyBean).Name + ".bytes", typeof(t_notifyBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_notifyBean vo = new t_notifyBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_notifyBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_notifyBean).Name + ".bytes");
			}
			// This runs after both branches, so the load is handed back even when LoadObjSync gave
			// no TextAsset or decoding stopped on an error.
			ResManager.Singleton.ReturnObj(typeof(t_notifyBean).Name + ".bytes");
		}
	}
}
