/*
 * Loads the t_familyBean table from a binary asset and keeps it two ways: a list in file order and
 * a map keyed by t_id. loadDataFromBin fills both; getList and getMap return those same instances,
 * so a later reload changes what earlier callers hold.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_familyContainer : BaseContainer{		

		List<t_familyBean> list = new List<t_familyBean> ();

		Dictionary<int, t_familyBean> map = new Dictionary<int, t_familyBean>();

		public Type BinType = typeof(t_familyBean);	
		
		public override IList getList(){ 
			return list;
		}

		public override IDictionary getMap(){
			return map;
		}


		public  void loadDataFromBin () {
			// Emptying both first makes a repeat call replace the rows instead of appending them.
			list.Clear ();
			map.Clear ();

			byte[] dataArray = null;
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_familyBean).Name + ".bytes", typeof(t_familyBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_familyBean dataBean = new t_familyBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// A repeated t_id makes Add throw; the catch then ends loading, leaving
						// that row in list but not in map.
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_familyBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_familyBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_familyBean).Name + ".bytes");
		}


	}
}
