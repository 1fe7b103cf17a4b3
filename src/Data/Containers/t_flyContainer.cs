/*
 * Turns the t_flyBean binary asset into records held in a list, preserving file order, and in a
 * map from t_id to record. Calling loadDataFromBin again clears and refills the same two
 * collections that getList and getMap return.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_flyContainer : BaseContainer{		

		List<t_flyBean> list = new List<t_flyBean> ();

		Dictionary<int, t_flyBean> map = new Dictionary<int, t_flyBean>();

		public Type BinType = typeof(t_flyBean);	
		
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
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_flyBean).Name + ".bytes", typeof(t_flyBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					// Records are read back to back with no count up front; each pass builds one
					// bean from the stream's current position.
					while(dataInputStream.Available() != 0)
					{
						t_flyBean dataBean = new t_flyBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    // Any exception from reading or adding stops the loop here; beans already
                    // added stay in place.
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_flyBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_flyBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_flyBean).Name + ".bytes");
		}


	}
}
