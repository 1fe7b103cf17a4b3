/*
 * Reads the t_branch_taskBean table from t_branch_taskBean.bytes and keeps each record in list, in
 * stored order, and in map under its t_id. loadDataFromBin does the whole load. getList and getMap
 * return the container's own collections, so callers see reloads without fetching them again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_branch_taskContainer
 *@date 2014/03/14 17:25:00
 */
namespace Data.Containers{	
 	public class t_branch_taskContainer : BaseContainer
	{
		private List<t_branch_taskBean> list = new List<t_branch_taskBean>();
        private Dictionary<int, t_branch_taskBean> map = new Dictionary<int, t_branch_taskBean>();

        /**bean类型*/
        public Type BinType = typeof(t_branch_taskBean);

        public t_branch_taskContainer()
		{
		}

        public override IList getList()
        {
            return list;
        }
        public override IDictionary getMap()
        {
            return map;
        }

        /**
        * 加载数据文件
        */
        public void loadDataFromBin()
        {
			//缓存Bean
            list.Clear();
            // Emptying first means a failure partway through still leaves only this load's
            // records, never a mix with an earlier load.
            map.Clear();

			//读取Bin中的Bean信息
			byte[] buff = null;
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_branch_taskBean).Name + ".bytes", typeof(t_branch_taskBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_branch_taskBean bean = new t_branch_taskBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // With a repeated t_id, the bean is already in list when Add throws.
                        // list.Count then exceeds map.Count by one, and later records are not
                        // loaded.
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_branch_taskBean).Name });
                }
                dis.Close();
            }
            else
            {
                // This is only logged. The method returns normally with empty collections.
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_branch_taskBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_branch_taskBean).Name + ".bytes");
        }
	}
}
