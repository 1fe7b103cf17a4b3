/*
 * Loads t_bodyBean records from t_bodyBean.bytes into list and into map keyed by t_id. It uses the
 * ResManager asset loader and each bean's own LoadData to parse the records. getList and getMap
 * return both collections as they are, and both are empty before the first loadDataFromBin call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_bodyContainer
 *@date 2013/12/02 10:26:42
 */
namespace Data.Containers{	
 	public class t_bodyContainer : BaseContainer
	{
		private List<t_bodyBean> list = new List<t_bodyBean>();
        private Dictionary<int, t_bodyBean> map = new Dictionary<int, t_bodyBean>();

        /**bean类型*/
        public Type BinType = typeof(t_bodyBean);

        public t_bodyContainer()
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
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_bodyBean).Name + ".bytes", typeof(t_bodyBean).Name) as TextAsset;
            // The as-cast yields null if the loaded object is not a TextAsset, which then takes
            // the same not-found path as a missing asset.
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
                        t_bodyBean bean = new t_bodyBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Add throws on a duplicate t_id instead of overwriting, so the load ends
                        // at that record.
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_bodyBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_bodyBean).Name + ".bytes" });
            }
             
            // Releases the asset even if nothing was read.
            ResManager.Singleton.ReturnObj(typeof(t_bodyBean).Name + ".bytes");
        }
	}
}
