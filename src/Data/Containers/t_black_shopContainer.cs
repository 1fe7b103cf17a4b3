/*
 * Fills list and an int-keyed dictionary with t_black_shopBean records read from
 * t_black_shopBean.bytes through ResManager. list keeps file order, and map maps t_id to the same
 * bean objects, so a bean fetched either way is one instance. Callers must run loadDataFromBin
 * before reading getList or getMap.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_black_shopContainer
 *@date 2014/04/16 19:34:28
 */
namespace Data.Containers{	
 	public class t_black_shopContainer : BaseContainer
	{
		private List<t_black_shopBean> list = new List<t_black_shopBean>();
        private Dictionary<int, t_black_shopBean> map = new Dictionary<int, t_black_shopBean>();

        /**bean类型*/
        public Type BinType = typeof(t_black_shopBean);

        public t_black_shopContainer()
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
            // The map is cleared together with the list so that ids from an earlier load do not
            // collide with this one.
            map.Clear();

			//读取Bin中的Bean信息
			byte[] buff = null;
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_black_shopBean).Name + ".bytes", typeof(t_black_shopBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    // There is no record count. The loop stops only when Available reports zero or
                    // a read throws.
                    while (dis.Available() != 0)
                    {
                        t_black_shopBean bean = new t_black_shopBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_black_shopBean).Name });
                }
                // This line is also reached after the catch, so the stream is closed on the error
                // path too.
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_black_shopBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_black_shopBean).Name + ".bytes");
        }
	}
}
