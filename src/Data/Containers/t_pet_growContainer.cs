namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_pet_growContainer : BaseContainer {
		List<t_pet_growBean> list = new List<t_pet_growBean>();
		Dictionary<int, t_pet_growBean> map = new Dictionary<int, t_pet_growBean>();
		
		public System.Type BinType = typeof(t_pet_growBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_pet_growBean).Name + ".bytes", typeof(t_pet_growBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_pet_growBean vo = new t_pet_growBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_pet_level, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_pet_growBean).Name);
				}
				// Close sits outside the try, so the stream is closed after a decode error as well
				// as after a full read.
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_pet_growBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_pet_growBean).Name + ".bytes");
		}
	}
}
