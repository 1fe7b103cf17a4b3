namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_randomnpcContainer : BaseContainer {
		List<t_randomnpcBean> list = new List<t_randomnpcBean>();
		Dictionary<int, t_randomnpcBean> map = new Dictionary<int, t_randomnpcBean>();
		
		public System.Type BinType = typeof(t_randomnpcBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		/// <summary>
		/// Returns the live dictionary as a non-generic IDictionary. A lookup needs an int key and
		/// a cast of the result to t_randomnpcBean, and a key of another type finds nothing.
		/// </summary>
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_randomnpcBean).Name + ".bytes", typeof(t_randomnpcBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_randomnpcBean vo = new t_randomnpcBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_randomnpcBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_randomnpcBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_randomnpcBean).Name + ".bytes");
		}
	}
}
