namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_propertyContainer : BaseContainer {
		List<t_propertyBean> list = new List<t_propertyBean>();
		Dictionary<int, t_propertyBean> map = new Dictionary<int, t_propertyBean>();
		
		public System.Type BinType = typeof(t_propertyBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_propertyBean).Name + ".bytes", typeof(t_propertyBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					// The catch wraps the whole loop, so the first bad record stops the read; rows
					// after it are not attempted, while earlier rows stay loaded.
					while (dis.Available() != 0) {
						t_propertyBean vo = new t_propertyBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_propertyBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_propertyBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_propertyBean).Name + ".bytes");
		}
	}
}
