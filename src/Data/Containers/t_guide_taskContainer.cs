/*
 * Reads the t_guide_taskBean table out of a binary asset and keeps it as a list in file order and
 * a map from t_id to record. getList and getMap return the stored collections, which
 * loadDataFromBin empties and rebuilds each time it is called.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_guide_taskContainer : BaseContainer{		

		List<t_guide_taskBean> list = new List<t_guide_taskBean> ();

		Dictionary<int, t_guide_taskBean> map = new Dictionary<int, t_guide_taskBean>();

		public Type BinType = typeof(t_guide_taskBean);	
		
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
            // A missing asset, or one of another type, gives null here and skips the read.
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_guide_taskBean).Name + ".bytes", typeof(t_guide_taskBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_guide_taskBean dataBean = new t_guide_taskBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// Keys must be unique; on a repeat this throws and the catch ends the
						// read, leaving list one longer than map.
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_guide_taskBean).Name});
				}

				// Runs on both the success path and the caught-error path.
				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_guide_taskBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_guide_taskBean).Name + ".bytes");
		}


	}
}
