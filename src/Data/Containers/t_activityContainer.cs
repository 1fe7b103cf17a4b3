/*
 * Reads all t_activityBean records from the t_activityBean.bytes asset, fetched through
 * ResManager.LoadObjSync. It stores them in list in file order and in a dictionary keyed by t_id.
 * getList and getMap expose those same collections, which are empty until loadDataFromBin runs and
 * are refilled in place on each later call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_activityContainer
 *@date 2013/06/26 15:25:07
 */
namespace Data.Containers{	
 	public class t_activityContainer : BaseContainer
	{
		private List<t_activityBean> list = new List<t_activityBean>();
        private Dictionary<int, t_activityBean> map = new Dictionary<int, t_activityBean>();

        /**bean类型*/
        public Type BinType = typeof(t_activityBean);

        public t_activityContainer()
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
            // Both the asset name and the second argument come from the bean's type name, so
            // renaming the bean class changes which file is looked up.
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_activityBean).Name + ".bytes", typeof(t_activityBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    // Records sit back to back with no count, so reading continues until the
                    // stream reports nothing left. A bean whose LoadData throws is added to
                    // neither collection.
                    while (dis.Available() != 0)
                    {
                        t_activityBean bean = new t_activityBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_activityBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_activityBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_activityBean).Name + ".bytes");
        }
	}
}
