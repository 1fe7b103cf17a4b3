namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_onlinerewardContainer : BaseContainer {
		List<t_onlinerewardBean> list = new List<t_onlinerewardBean>();
		Dictionary<int, t_onlinerewardBean> map = new Dictionary<int, t_onlinerewardBean>();
		
		public System.Type BinType = typeof(t_onlinerewardBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			// The as-cast yields null when nothing is loaded or the object is not a TextAsset.
			// Either case takes the else branch below and logs the not-found error.
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_onlinerewardBean).Name + ".bytes", typeof(t_onlinerewardBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_onlinerewardBean vo = new t_onlinerewardBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_onlinerewardBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_onlinerewardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_onlinerewardBean).Name + ".bytes");
		}
	}
}
