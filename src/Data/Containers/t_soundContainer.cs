/*
 * Decodes the t_soundBean table from a .bytes asset fetched through ResManager into a list and a
 * t_id-keyed map, both returned as they are by getList and getMap once loadDataFromBin has filled
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_soundContainer : BaseContainer
	{
		private List<t_soundBean> list = new List<t_soundBean>();
		private Dictionary<int, t_soundBean> map = new Dictionary<int, t_soundBean>();

		public Type BinType = typeof(t_soundBean);

		public t_soundContainer()
		{
		}

		public override IList getList()
		{
			return list;
		}

		public override IDictionary getMap()
		{
			return map;
		}

		public void loadDataFromBin()
		{
			list.Clear();
			map.Clear();

			byte[] bytes = null;
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_soundBean).Name + ".bytes", typeof(t_soundBean).Name, null) as TextAsset;
			if (binFile != null)
			{
				bytes = binFile.bytes;
			}
			
			if(bytes != null)
			{
				DataInputStream stream = new DataInputStream(bytes);

				try
				{
					while(stream.Available() != 0)
					{
						t_soundBean bean = new t_soundBean();
						bean.LoadData(stream);
						list.Add(bean);
						map.Add(bean.t_id, bean);
					}
				}
				catch(Exception e)
				{
					// Any exception from LoadData or map.Add lands here: the error is only logged,
					// reading stops, and rows decoded before the failure stay in both collections.
					Debuger.Err("import data error: " + e.ToString(), typeof(t_soundBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_soundBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_soundBean).Name + ".bytes");
		}
	}
	
}
