/*
 * Holds the t_foreshowBean table read from a binary asset, once as a list in file order and once
 * as a map by t_id. loadDataFromBin does the whole read and must come before lookups; getList and
 * getMap expose the underlying collections directly.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_foreshowContainer : BaseContainer{		

		List<t_foreshowBean> list = new List<t_foreshowBean> ();

		Dictionary<int, t_foreshowBean> map = new Dictionary<int, t_foreshowBean>();

		public Type BinType = typeof(t_foreshowBean);	
		
		public override IList getList(){ 
			return list;
		}

		public override IDictionary getMap(){
			return map;
		}


		public  void loadDataFromBin () {
			list.Clear ();
			// Cleared up front so that reloading never mixes old and new rows.
			map.Clear ();

			byte[] dataArray = null;
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_foreshowBean).Name + ".bytes", typeof(t_foreshowBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_foreshowBean dataBean = new t_foreshowBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// Keys must be unique: a second bean with the same t_id throws, ending the
						// read with that bean present in list alone.
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_foreshowBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_foreshowBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_foreshowBean).Name + ".bytes");
		}


	}
}
