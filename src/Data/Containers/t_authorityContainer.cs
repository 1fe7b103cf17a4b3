/*
 * Loads t_authorityBean records from t_authorityBean.bytes, obtained through ResManager, into list
 * in file order and into map keyed by t_id. It exposes both through the getList and getMap
 * overrides. Nothing is loaded until loadDataFromBin is called, and each call empties and refills
 * the same two collections.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_authorityContainer
 *@date 2013/08/10 20:38:11
 */
namespace Data.Containers{	
 	public class t_authorityContainer : BaseContainer
	{
		private List<t_authorityBean> list = new List<t_authorityBean>();
        private Dictionary<int, t_authorityBean> map = new Dictionary<int, t_authorityBean>();

        /**bean类型*/
        public Type BinType = typeof(t_authorityBean);

        public t_authorityContainer()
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
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_authorityBean).Name + ".bytes", typeof(t_authorityBean).Name) as TextAsset;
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
                        t_authorityBean bean = new t_authorityBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A repeated t_id makes Add throw after the bean is already in list. List
                        // and map then differ by one, and the remaining records are skipped.
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    // Any exception, whether from a read or from Add, is logged with the bean type
                    // name and swallowed. Callers get the partly loaded collections.
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_authorityBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_authorityBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_authorityBean).Name + ".bytes");
        }
	}
}
