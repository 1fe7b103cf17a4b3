namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_prayContainer : BaseContainer {
		List<t_prayBean> list = new List<t_prayBean>();
		Dictionary<int, t_prayBean> map = new Dictionary<int, t_prayBean>();
		
		public System.Type BinType = typeof(t_prayBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		/// <summary>
		/// Reads records until the stream reports nothing left. getList and getMap show the result
		/// at once because they return these same collections.
		/// </summary>
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_prayBean).Name + ".bytes", typeof(t_prayBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_prayBean vo = new t_prayBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_prayBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_prayBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_prayBean).Name + ".bytes");
		}
	}
}
