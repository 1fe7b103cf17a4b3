/*
 * Loads t_cdkey_rewardBean records from t_cdkey_rewardBean.bytes into list and into a map with
 * string keys, because this table's t_id is text. The steps are: clear both collections, fetch the
 * asset through ResManager, read records until the stream is exhausted, then return the asset.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_cdkey_rewardContainer
 *@date 2014/03/19 16:46:43
 */
namespace Data.Containers{	
 	public class t_cdkey_rewardContainer : BaseContainer
	{
		private List<t_cdkey_rewardBean> list = new List<t_cdkey_rewardBean>();
        /// <summary>
        /// String keys use the default comparer, which is ordinal and case-sensitive, so ids that
        /// differ only in case are distinct entries.
        /// </summary>
        private Dictionary<string, t_cdkey_rewardBean> map = new Dictionary<string, t_cdkey_rewardBean>();

        /**bean类型*/
        public Type BinType = typeof(t_cdkey_rewardBean);

        public t_cdkey_rewardContainer()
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
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_cdkey_rewardBean).Name + ".bytes", typeof(t_cdkey_rewardBean).Name) as TextAsset;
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
                        t_cdkey_rewardBean bean = new t_cdkey_rewardBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A duplicate string id throws from Add after the bean is already in list.
                        // The catch logs it, and the remaining records stay unread.
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_cdkey_rewardBean).Name });
                }
                dis.Close();
            }
            else
            {
                // For a missing or non-TextAsset resource, only this error is logged, and both
                // collections are left empty.
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_cdkey_rewardBean).Name + ".bytes" });
            }
             
            ResManager.Singleton.ReturnObj(typeof(t_cdkey_rewardBean).Name + ".bytes");
        }
	}
}
