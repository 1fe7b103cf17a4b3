/*
 * Loads every t_buffBean from t_buffBean.bytes into list, in file order, and into map keyed by
 * t_buff_id. The two getters return the live collections. These are empty until loadDataFromBin
 * runs and are refilled in place by each later call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_buffContainer
 *@date 2013/08/11 19:49:13
 */
namespace Data.Containers{	
 	public class t_buffContainer : BaseContainer
	{
		private List<t_buffBean> list = new List<t_buffBean>();
        private Dictionary<int, t_buffBean> map = new Dictionary<int, t_buffBean>();

        /**bean类型*/
        public Type BinType = typeof(t_buffBean);

        public t_buffContainer()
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
            map.Clear();

			//读取Bin中的Bean信息
			byte[] buff = null;
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_buffBean).Name + ".bytes", typeof(t_buffBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            if (buff != null) {
                // One stream is shared by all records, so each LoadData call must consume exactly
                // one record for the next to start in the right place.
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_buffBean bean = new t_buffBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A second record with the same t_buff_id makes Add throw. The catch logs
                        // it and loading stops there, leaving that record in list only.
                        map.Add(bean.t_buff_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_buffBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_buffBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_buffBean).Name + ".bytes");
        }
	}
}
