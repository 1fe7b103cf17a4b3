/*
 * Keeps t_guide_stepBean records read from a binary asset, as a list in file order and as a map
 * indexed by t_id. Loading happens only in loadDataFromBin, which replaces earlier contents;
 * getList and getMap expose the same collection objects to callers.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_guide_stepContainer : BaseContainer{		

		List<t_guide_stepBean> list = new List<t_guide_stepBean> ();

		Dictionary<int, t_guide_stepBean> map = new Dictionary<int, t_guide_stepBean>();

		public Type BinType = typeof(t_guide_stepBean);	
		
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
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_guide_stepBean).Name + ".bytes", typeof(t_guide_stepBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_guide_stepBean dataBean = new t_guide_stepBean();
						// Each new bean fills itself from the stream's current position, so beans
						// come out in file order.
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    // Only logs; rows loaded before the failure remain usable.
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_guide_stepBean).Name});
				}

				dataInputStream.Close();
			} else {
                // Logged when the asset is missing; ReturnObj below still runs.
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_guide_stepBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_guide_stepBean).Name + ".bytes");
		}


	}
}
