namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_petContainer : BaseContainer {
		List<t_petBean> list = new List<t_petBean>();
		Dictionary<int, t_petBean> map = new Dictionary<int, t_petBean>();
		
		public System.Type BinType = typeof(t_petBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_petBean).Name + ".bytes", typeof(t_petBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_petBean vo = new t_petBean();
						vo.LoadData(dis);
						// The row goes into list before map.Add. A row with a repeated t_pet_id is
						// therefore kept in the list, so after a failed load the list can hold one
						// entry more than the map.
						list.Add(vo);
						map.Add(vo.t_pet_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_petBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_petBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_petBean).Name + ".bytes");
		}
	}
}
