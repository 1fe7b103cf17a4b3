/*
 * Loads t_functionBean rows from a binary asset into a list, in the order they appear, and a
 * t_id-keyed map for lookup. Callers read both through getList and getMap, which return the live
 * collections that loadDataFromBin clears and refills.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_functionContainer : BaseContainer{		

		List<t_functionBean> list = new List<t_functionBean> ();

		Dictionary<int, t_functionBean> map = new Dictionary<int, t_functionBean>();

		public Type BinType = typeof(t_functionBean);	
		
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
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_functionBean).Name + ".bytes", typeof(t_functionBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					// The loop keeps decoding beans while Available() is nonzero.
					while(dataInputStream.Available() != 0)
					{
						t_functionBean dataBean = new t_functionBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_functionBean).Name});
				}

				// Runs after a caught read error as well, because the catch only logs.
				dataInputStream.Close();
			} else {
                // With no asset the collections stay empty after the clear above.
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_functionBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_functionBean).Name + ".bytes");
		}


	}
}
