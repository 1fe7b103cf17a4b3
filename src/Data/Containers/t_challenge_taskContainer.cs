/*
 * Reads t_challenge_taskBean records from t_challenge_taskBean.bytes into list in file order and
 * into map keyed by t_id. loadDataFromBin must run before getList or getMap return data. Each call
 * resets and rebuilds the same collection instances, which the getters hand out directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Data.Beans;
using UnityEngine;

/**
 * t_challenge_taskContainer
 *@date 2014/03/13 11:28:30
 */
namespace Data.Containers{	
 	public class t_challenge_taskContainer : BaseContainer
	{
		private List<t_challenge_taskBean> list = new List<t_challenge_taskBean>();
        private Dictionary<int, t_challenge_taskBean> map = new Dictionary<int, t_challenge_taskBean>();

        /**bean类型*/
        public Type BinType = typeof(t_challenge_taskBean);

        public t_challenge_taskContainer()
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
            TextAsset t = ResManager.Singleton.LoadObjSync(typeof(t_challenge_taskBean).Name + ".bytes", typeof(t_challenge_taskBean).Name) as TextAsset;
            if (t != null)
            {
                buff = t.bytes;
            }

            if (buff != null) {
                DataInputStream dis = new DataInputStream(buff);
                try
                {
                    // Records carry no count or separators, so the loop ends only when Available
                    // reports zero or a read throws. A bean whose LoadData throws never reaches
                    // list or map.
                    while (dis.Available() != 0)
                    {
                        t_challenge_taskBean bean = new t_challenge_taskBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_id, bean);
                    }
                }
                catch (Exception e)
                {
                    // Because the exception is swallowed here, a corrupt file yields a partly
                    // filled table. For example, if records one to four are good and record five
                    // fails, callers see four beans.
                    Debuger.Err(new object[] { "import data error: " + e.ToString(), typeof(t_challenge_taskBean).Name });
                }
                dis.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_challenge_taskBean).Name + ".bytes" });
            }
             
            // The asset is returned on every path.
            ResManager.Singleton.ReturnObj(typeof(t_challenge_taskBean).Name + ".bytes");
        }
	}
}
