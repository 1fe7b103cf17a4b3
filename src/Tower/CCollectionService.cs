/// <summary>
/// 功能：采集系统
/// </summary>

using Message;
using static Tower.StaticParam;
using UnityEngine;
namespace Tower
{
    /// <summary>
    /// Singleton that requests gathering on an entity and, on the server's answer, queues a
    /// gathering command on that entity.
    /// </summary>
    public class CCollectionService
    {
        private static CCollectionService instance;
        private CEntity entity;

        public CCollectionService()
        {
        }

        public static CCollectionService GetInstance()
        {
            if (instance == null)
                instance = new CCollectionService();

            return instance;
        }
        //请求采集
        public void ReqStartCollection(int entityId)
        {
            Message.ReqStartCollection msg = new Message.ReqStartCollection();
            msg.entityId = entityId;
            byte[] bytes = Message.MessageTools.Serialize(msg);
            NetworkManager.GetInstance().SendToGame((int)MessageDefine.MSG_REQ_STARTCOLLECTION, bytes);           
        }
        //停止采集
        private void _ResStopCollection(IParam obj)
        {
            var netParam = obj as StaticParam.CNetworkByte;
            Message.ResStopCollection msg = Message.MessageTools.deserialize<Message.ResStopCollection>(netParam.m_content as byte[], netParam.m_len);
        }

        private void _ResCollection(IParam obj)
        {
            // The payload is read from the shared binary reader, not from obj; the read order, an
            // int then a string, must match the server's layout.
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            string angles = BinaryStreamReader.Singleton.ReadString();
            // The string is expected to be "R:P", for example "1.5:3". Without a ':' the astr[1]
            // access throws, and non-numeric parts make float.Parse throw.
            string[] astr = angles.Split(':');
            float finalAngleR = float.Parse(astr[0]);
            float finalAngleP = float.Parse(astr[1]);
            entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity == null)
                return;
            //创建一个采集cmd
            if((entity as CRole)!=null)            
            {
            }
            else 
            {
                CCollectionCmd cmd = CClassCacheManager.New<CCollectionCmd>();
                cmd.SetTime(finalAngleR, finalAngleP);
                entity.GetActivityCmdMgr().Add(cmd, true);
            }
        }

        #region  系统函数
        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener((EEventID)MessageDefine.MSG_RES_STOP_COLLECTION, _ResStopCollection, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MessageDefine.MSG_RES_COLLECTION, _ResCollection, this);
        }

        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
        #endregion
    }
}
