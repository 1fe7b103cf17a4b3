namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_player_filterContainer : BaseContainer {
		List<t_player_filterBean> list = new List<t_player_filterBean>();
		Dictionary<int, t_player_filterBean> map = new Dictionary<int, t_player_filterBean>();
		
		public System.Type BinType = typeof(t_player_filterBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_player_filterBean).Name + ".bytes", typeof(t_player_filterBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						// A fresh bean is created for each record because list and map keep
						// references to it; reusing one object would leave every entry pointing at
						// the last row read.
						t_player_filterBean vo = new t_player_filterBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_player_filterBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_player_filterBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_player_filterBean).Name + ".bytes");
		}
	}
}
