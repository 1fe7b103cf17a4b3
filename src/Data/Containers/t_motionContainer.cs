namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;
	using UnityEngine;

	public class t_motionContainer : BaseContainer {
		List<t_motionBean> list = new List<t_motionBean>();
		Dictionary<int, t_motionBean> map = new Dictionary<int, t_motionBean>();
		
		public System.Type BinType = typeof(t_motionBean);

		// 从bin文件中读取的时候
		public override System.Collections.IList getList() { return list; }
		public override System.Collections.IDictionary getMap() { return map; }
		public void loadDataFromBin()
		{
			// Clearing first makes a reload replace the earlier rows rather than re-add keys that
			// would throw. If the reload then fails, the old rows are already gone.
			list.Clear();
			map.Clear();

			byte[] buff = null;
			TextAsset text = ResManager.Singleton.LoadObjSync(typeof(t_motionBean).Name + ".bytes", typeof(t_motionBean).Name, null) as TextAsset;
			if (text != null)
			{
				buff = text.bytes;
			}
			if (buff != null) {
				DataInputStream dis = new DataInputStream(buff);
				try {
					while (dis.Available() != 0) {
						t_motionBean vo = new t_motionBean();
						vo.LoadData(dis);
						list.Add(vo);
						map.Add(vo.t_id, vo);
					}
				} catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_motionBean).Name);
				}
				dis.Close();
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_motionBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_motionBean).Name + ".bytes");
		}
	}
}
