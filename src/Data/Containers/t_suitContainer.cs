/*
 * Reads t_suitBean records sequentially from a .bytes TextAsset loaded through ResManager, storing
 * them in a file-ordered list and a map keyed by t_suit_id; getList and getMap return these
 * collections directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_suitContainer : BaseContainer
	{
		private List<t_suitBean> list = new List<t_suitBean>();
		private Dictionary<int, t_suitBean> map = new Dictionary<int, t_suitBean>();

		public Type BinType = typeof(t_suitBean);

		public t_suitContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_suitBean).Name + ".bytes", typeof(t_suitBean).Name, null) as TextAsset;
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
						t_suitBean bean = new t_suitBean();
						bean.LoadData(stream);
						list.Add(bean);
						// Keyed by t_suit_id rather than t_id, so getMap lookups must use that
						// field; a duplicate value throws and stops the load with the list one
						// entry ahead of the map.
						map.Add(bean.t_suit_id, bean);
					}
				}
				catch(Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_suitBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_suitBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_suitBean).Name + ".bytes");
		}
	}
	
}
