/*
 * Builds an in-memory table of t_arenaBean records from t_arenaBean.bytes. Each record read from
 * the stream is appended to list and registered in map under its t_id. After loadDataFromBin,
 * getList gives the records in file order and getMap gives lookup by id, both as the container's
 * live collections.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_arenaContainer
 *@date 2014/03/20 16:50:32
 */
namespace Data.Containers{	
 	public class t_arenaContainer : BaseContainer
	{
		private List<t_arenaBean> list = new List<t_arenaBean>();
        private Dictionary<int, t_arenaBean> map = new Dictionary<int, t_arenaBean>();

        /**bean类型*/
        public Type BinType = typeof(t_arenaBean);

        public t_arenaContainer()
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

            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_arenaBean).Name + ".bytes", typeof(t_arenaBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            // When the asset is missing, t is null and nothing is read. Only an error naming the
            // expected file is logged, and the collections stay empty from the clear above.
            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_arenaBean bean = new t_arenaBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_arenaBean).Name });
                }
                // Close comes after the catch, so the stream is closed whether the loop ended
                // normally or on an exception.
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_arenaBean).Name + ".bytes" });
            }
             
            // The resource is handed back on both paths, including when the asset was missing.
            ResManager.Singleton.ReturnObj(typeof(t_arenaBean).Name + ".bytes");
        }
	}
}
