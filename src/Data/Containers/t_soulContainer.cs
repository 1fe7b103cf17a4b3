/*
 * Loads t_soulBean rows from a .bytes TextAsset obtained through ResManager, keeping them in file
 * order in a list and by the string t_soul_level in a map; getList and getMap return the live
 * collections that loadDataFromBin fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_soulContainer : BaseContainer
	{
		private List<t_soulBean> list = new List<t_soulBean>();
		private Dictionary<string, t_soulBean> map = new Dictionary<string, t_soulBean>();

		public Type BinType = typeof(t_soulBean);

		public t_soulContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_soulBean).Name + ".bytes", typeof(t_soulBean).Name, null) as TextAsset;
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
						t_soulBean bean = new t_soulBean();
						bean.LoadData(stream);
						list.Add(bean);
						// The key is a string here, so a null t_soul_level throws
						// ArgumentNullException and a duplicate throws ArgumentException; either
						// is caught below and stops reading, with earlier rows kept.
						map.Add(bean.t_soul_level, bean);
					}
				}
				catch(Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_soulBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_soulBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_soulBean).Name + ".bytes");
		}
	}
	
}
