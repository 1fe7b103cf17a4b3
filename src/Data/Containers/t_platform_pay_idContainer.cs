namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_platform_pay_idContainer : BaseContainer {
		List<t_platform_pay_idBean> list = new List<t_platform_pay_idBean>();
		Dictionary<int, t_platform_pay_idBean> map = new Dictionary<int, t_platform_pay_idBean>();
		
		public System.Type BinType = typeof(t_platform_pay_idBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_platform_pay_idBean).Name + ".bytes", typeof(t_platform_pay_idBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_platform_pay_idBean vo = new t_platform_pay_idBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_platform_pay_idBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_platform_pay_idBean).Name + ".bytes");
			}
			// This passes back the same name string that was used to load the asset, so the two
			// must stay in step if the asset name changes.
			ResManager.Singleton.ReturnObj(typeof(t_platform_pay_idBean).Name + ".bytes");
		}
	}
}
