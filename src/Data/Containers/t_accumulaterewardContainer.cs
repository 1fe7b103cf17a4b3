/*
 * Loads every t_accumulaterewardBean record from the t_accumulaterewardBean.bytes asset through
 * ResManager and keeps each one twice: in list in file order, and in map under its t_id.
 * loadDataFromBin must run before getList or getMap return anything. Both getters return the
 * container's own collections, so a later reload clears and refills what earlier callers hold.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_accumulaterewardContainer
 *@date 2013/08/05 16:31:34
 */
namespace Data.Containers{	
 	public class t_accumulaterewardContainer : BaseContainer
	{
		private List<t_accumulaterewardBean> list = new List<t_accumulaterewardBean>();
        private Dictionary<int, t_accumulaterewardBean> map = new Dictionary<int, t_accumulaterewardBean>();

        /**bean类型*/
        public Type BinType = typeof(t_accumulaterewardBean);

        public t_accumulaterewardContainer()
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
            // Clearing both first turns a second call into a reload instead of an append that
            // would hit duplicate keys from the first load.
            map.Clear();

			//读取Bin中的Bean信息
			byte[] buff = null;
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_accumulaterewardBean).Name + ".bytes", typeof(t_accumulaterewardBean).Name) as TextAsset;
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
                        t_accumulaterewardBean bean = new t_accumulaterewardBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Dictionary.Add throws on a repeated t_id. With ten records and a repeat
                        // at the fifth, list ends with five beans, map with four, and records six
                        // to ten are never read.
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_accumulaterewardBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_accumulaterewardBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_accumulaterewardBean).Name + ".bytes");
        }
	}
}
