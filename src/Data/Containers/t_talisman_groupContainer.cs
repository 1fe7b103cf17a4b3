/*
 * Loads t_talisman_groupBean rows from a .bytes asset via ResManager into a list in file order and
 * a map keyed by the string t_id, with getList and getMap returning those same collections once
 * loadDataFromBin has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_talisman_groupContainer : BaseContainer
	{
		private List<t_talisman_groupBean> list = new List<t_talisman_groupBean>();
		/// <summary>
		/// Keys are strings here, so lookups through getMap must pass t_id as a string.
		/// </summary>
		private Dictionary<string, t_talisman_groupBean> map = new Dictionary<string, t_talisman_groupBean>();

		public Type BinType = typeof(t_talisman_groupBean);

		public t_talisman_groupContainer()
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
			TextAsset binFile = ResManager.Singleton.LoadObjSync(typeof(t_talisman_groupBean).Name + ".bytes", typeof(t_talisman_groupBean).Name, null) as TextAsset;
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
						t_talisman_groupBean bean = new t_talisman_groupBean();
						bean.LoadData(stream);
						list.Add(bean);
						// A null t_id throws ArgumentNullException and a repeated one throws
						// ArgumentException; the catch below logs it and keeps the rows already
						// read.
						map.Add(bean.t_id, bean);
					}
				}
				catch(Exception e)
				{
					Debuger.Err("import data error: " + e.ToString(), typeof(t_talisman_groupBean).Name);
				}

				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(t_talisman_groupBean).Name + ".bytes");
			}

			ResManager.Singleton.ReturnObj(typeof(t_talisman_groupBean).Name + ".bytes");
		}
	}
	
}
