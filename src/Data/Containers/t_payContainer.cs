namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_payContainer : BaseContainer {
		List<t_payBean> list = new List<t_payBean>();
		Dictionary<int, t_payBean> map = new Dictionary<int, t_payBean>();
		
		public System.Type BinType = typeof(t_payBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_payBean).Name + ".bytes", typeof(t_payBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			// A null buffer means LoadObjSync gave nothing usable. The collections then stay empty
			// after the clear above, and only a not-found message is logged.
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_payBean vo = new t_payBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_payBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_payBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_payBean).Name + ".bytes");
		}
	}
}
