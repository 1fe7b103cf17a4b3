/*
 * Loads the t_guideBean table from binary data into an in-memory list, in file order, and a map
 * from t_id to bean. loadDataFromBin clears and refills both in one call; getList and getMap
 * simply return them.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_guideContainer : BaseContainer{		

		List<t_guideBean> list = new List<t_guideBean> ();

		Dictionary<int, t_guideBean> map = new Dictionary<int, t_guideBean>();

		public Type BinType = typeof(t_guideBean);	
		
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
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_guideBean).Name + ".bytes", typeof(t_guideBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					// If Available() is zero from the start, both collections stay empty and no
					// error is logged.
					while(dataInputStream.Available() != 0)
					{
						t_guideBean dataBean = new t_guideBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// A duplicate t_id throws, stopping the load with that row in list only.
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_guideBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_guideBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_guideBean).Name + ".bytes");
		}


	}
}
