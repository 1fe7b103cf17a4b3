/*
 * Reads t_grooveBean data from a binary asset into a list kept in file order and a map for lookup
 * by t_id. getList and getMap return these collections themselves, so callers see whatever
 * loadDataFromBin last loaded.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_grooveContainer : BaseContainer{		

		List<t_grooveBean> list = new List<t_grooveBean> ();

		Dictionary<int, t_grooveBean> map = new Dictionary<int, t_grooveBean>();

		public Type BinType = typeof(t_grooveBean);	
		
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
            // Both arguments are built from the bean type's name, and the same name plus .bytes is
            // passed to ReturnObj below.
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_grooveBean).Name + ".bytes", typeof(t_grooveBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_grooveBean dataBean = new t_grooveBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    // Catching here ends the loop at the first failing record but keeps the
                    // earlier ones.
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_grooveBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_grooveBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_grooveBean).Name + ".bytes");
		}


	}
}
