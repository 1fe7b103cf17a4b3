namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_npcContainer : BaseContainer {
		List<t_npcBean> list = new List<t_npcBean>();
		Dictionary<int, t_npcBean> map = new Dictionary<int, t_npcBean>();
		
		public System.Type BinType = typeof(t_npcBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_npcBean).Name + ".bytes", typeof(t_npcBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_npcBean vo = new t_npcBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					// Errors are only logged, so callers get whatever rows were decoded before the
					// failure and cannot tell from the collections that the load was partial.
					Debuger.Err("import data error: " + e.ToString(), typeof(t_npcBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_npcBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_npcBean).Name + ".bytes");
		}
	}
}
