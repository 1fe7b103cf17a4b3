/*
 * Reads every t_family_taskBean record from its binary asset into a list, in file order, and a map
 * indexed by t_id. loadDataFromBin must run before the collections hold anything; getList and
 * getMap give out the live collections rather than copies.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_family_taskContainer : BaseContainer{		

		List<t_family_taskBean> list = new List<t_family_taskBean> ();

		Dictionary<int, t_family_taskBean> map = new Dictionary<int, t_family_taskBean>();

		public Type BinType = typeof(t_family_taskBean);	
		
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
            // The asset is named after the bean class plus .bytes; a null or non-TextAsset result
            // leaves dataArray null and goes to the error branch.
            TextAsset bin = ResManager.Singleton.LoadObjSync(typeof(t_family_taskBean).Name + ".bytes", typeof(t_family_taskBean).Name) as TextAsset;
			if (bin != null) {
				dataArray = bin.bytes;
			}

			if (dataArray != null) {
				DataInputStream dataInputStream = new DataInputStream(dataArray);

				try {

					while(dataInputStream.Available() != 0)
					{
						t_family_taskBean dataBean = new t_family_taskBean();
						dataBean.LoadData(dataInputStream);



						list.Add(dataBean);
						// On a duplicate t_id this throws, and the rows read before it stay
						// loaded.
						map.Add(dataBean.t_id, dataBean);

					}						
				} catch (Exception e) {
                    Debuger.Err(new object[] { "import data error: " + e.ToString() ,typeof(t_family_taskBean).Name});
				}

				dataInputStream.Close();
			} else {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_family_taskBean).Name + ".bytes" });
			}
            //不会再用了，因为已经读完了，所以可以释放掉资源。
            //使用引用计数机制， 因为同时加载的资源 可能多个模块都在用，所以要引用计数，
            //当模块被释放时，要调用引用计数-1
            ResManager.Singleton.ReturnObj(typeof(t_family_taskBean).Name + ".bytes");
		}


	}
}
