/*
 * Loads t_guild_skillBean records from a binary asset into a list in file order and a map. Unlike
 * the containers indexed by an integer t_id, this map is keyed by the string t_skill_id.
 * loadDataFromBin clears and refills both; getList and getMap return them as is.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_guild_skillContainer : BaseContainer{		

		List<t_guild_skillBean> list = new List<t_guild_skillBean> ();

		/// <summary>
		/// Keyed by string with the default ordinal comparer, so lookups must match the stored
		/// t_skill_id exactly, including case.
		/// </summary>
		Dictionary<string, t_guild_skillBean> map = new Dictionary<string, t_guild_skillBean>();

		public Type BinType = typeof(t_guild_skillBean);	
		
		public override IList getList(){ 
			return list;
		}

		public override IDictionary getMap(){
			return map;
		}


		public  void loadDataFromBin () {
			list.Clear ();
			map.Clear ();

			byte[] dataArray = null;
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_guild_skillBean).Name + ".bytes", typeof(t_guild_skillBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_guild_skillBean dataBean = new t_guild_skillBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// Two beans with an equal t_skill_id make this throw, ending the load with
						// the second bean in list only.
						map.Add(dataBean.t_skill_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_guild_skillBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_guild_skillBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_guild_skillBean).Name + ".bytes");
		}


	}
}
