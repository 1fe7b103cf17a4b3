/*
 * Reads every t_benedictionBean record from t_benedictionBean.bytes into list, in file order, and
 * into map keyed by t_dangqianzhi rather than t_id. The load runs in loadDataFromBin. getList and
 * getMap return the live collections, which are emptied at the start of each load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_benedictionContainer
 *@date 2013/10/28 19:37:11
 */
namespace Data.Containers{	
 	public class t_benedictionContainer : BaseContainer
	{
		private List<t_benedictionBean> list = new List<t_benedictionBean>();
        private Dictionary<int, t_benedictionBean> map = new Dictionary<int, t_benedictionBean>();

        /**bean类型*/
        public Type BinType = typeof(t_benedictionBean);

        public t_benedictionContainer()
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
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_benedictionBean).Name + ".bytes", typeof(t_benedictionBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            // A null buffer covers both a missing asset and a non-TextAsset result. In either case
            // only the error below is logged.
            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_benedictionBean bean = new t_benedictionBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Because the key is t_dangqianzhi, two records with the same value there
                        // trip Dictionary.Add. For example, a repeat at the third of eight records
                        // leaves three beans in list, two in map, and the last five unread.
                        map.Add(bean.t_dangqianzhi, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_benedictionBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_benedictionBean).Name + ".bytes" });
            }
             
            // The asset is returned even when it was not found.
            ResManager.Singleton.ReturnObj(typeof(t_benedictionBean).Name + ".bytes");
        }
	}
}
