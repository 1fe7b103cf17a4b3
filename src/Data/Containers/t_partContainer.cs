namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_partContainer : BaseContainer {
		List<t_partBean> list = new List<t_partBean>();
		Dictionary<string, t_partBean> map = new Dictionary<string, t_partBean>();
		
		public System.Type BinType = typeof(t_partBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_partBean).Name + ".bytes", typeof(t_partBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_partBean vo = new t_partBean();
						vo.LoadData(dis);
						list.Add(vo);
						// Dictionary.Add rejects a null key as well as a repeated one. A row with
						// either a null or a duplicate t_part_level ends loading through the
						// catch.
						map.Add(vo.t_part_level, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_partBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_partBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_partBean).Name + ".bytes");
		}
	}
}
