namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_playerContainer : BaseContainer {
		List<t_playerBean> list = new List<t_playerBean>();
		Dictionary<string, t_playerBean> map = new Dictionary<string, t_playerBean>();
		
		public System.Type BinType = typeof(t_playerBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_playerBean).Name + ".bytes", typeof(t_playerBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_playerBean vo = new t_playerBean();
						vo.LoadData(dis);
						list.Add(vo);
						// Each t_level must be unique and non-null. Otherwise Add throws, the
						// catch logs it, and the remaining rows are never read, though the
						// offending row is already in list.
						map.Add(vo.t_level, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_playerBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_playerBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_playerBean).Name + ".bytes");
		}
	}
}
