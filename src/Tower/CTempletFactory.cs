/*
 * Builds entities from configuration as a lazily created singleton. Its constructor maps most
 * ETempletType values to the map of a GameDataManager table. CreateObject looks up the template
 * row, takes a concrete entity from the class cache, sets the id, feeds the row to InitTemplate
 * and the instance data to InitInstance, and returns the entity. It deletes the entity back to the
 * cache on any failure. Statue is the one type allowed to have no template row.
 */
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using Data.Containers;
using UnityEngine;

/*******创建表现实体工厂类***********************/
namespace Tower
{
    public class CTempletFactory : IClassCache
    {
        /// <summary>
        /// Range checks depend on this numbering: only values from PLAYER up to, but not including,
        /// MAXNUM are accepted.
        /// </summary>
        public enum ETempletType
        {
            PLAYER = 1,        //1玩家（其他玩家）
            ROLE,              //2自己（主角，不是模板）
            ITEM,              //3物品（暂分离活动产出物，不是模板）
            MONSTER,           //4怪物
            EQUIP,             //5装备（未完成）
            TransforGate,      //6传送门
            PET,               //7宠物
            NPC,               //8NPC
            Escort,            //9保镖
            Collection,        //10采集物
            Good,              //11物品  
            Statue,            //12雕像
            FlyBoard,          //13飞板
            MAXNUM,            //14上限
        };

        public CTempletFactory()
        {
            // The comparer hashes each key straight to its int value.
            m_tempData = new Dictionary<ETempletType, IDictionary>(new ETempletTypeCompare());
            // ROLE and Statue get no entry: GetTemplateObj reads ROLE from the PLAYER table and
            // returns null for Statue before any lookup.
            m_tempData.Add(ETempletType.PLAYER, GameDataManager.Instance.t_playerContainer.getMap());
            // ITEM and EQUIP have tables, but _NewTempEntity returns null for both, so
            // CreateObject fails for them.
            m_tempData.Add(ETempletType.ITEM, GameDataManager.Instance.t_itemContainer.getMap());
            m_tempData.Add(ETempletType.MONSTER, GameDataManager.Instance.t_monsterContainer.getMap());
            m_tempData.Add(ETempletType.EQUIP, GameDataManager.Instance.t_equipContainer.getMap());
            m_tempData.Add(ETempletType.TransforGate, GameDataManager.Instance.t_transfor_gateContainer.getMap());
            m_tempData.Add(ETempletType.PET, GameDataManager.Instance.t_petContainer.getMap());
            m_tempData.Add(ETempletType.NPC, GameDataManager.Instance.t_npcContainer.getMap());
            m_tempData.Add(ETempletType.Escort, GameDataManager.Instance.t_dartContainer.getMap());
            m_tempData.Add(ETempletType.Collection, GameDataManager.Instance.t_collectionContainer.getMap());
            // Good shares the item table with ITEM.
            m_tempData.Add(ETempletType.Good, GameDataManager.Instance.t_itemContainer.getMap());
            m_tempData.Add(ETempletType.FlyBoard, GameDataManager.Instance.t_flyContainer.getMap());
        }

        public static CTempletFactory GetInstance()
        {
            // The first call builds the instance and captures the container maps at that moment.
            if (m_instace == null)
			{
				m_instace = new CTempletFactory();
			}
            return m_instace;
        }

        public T CreateObject<T>(ETempletType eType, object nTemplateID = null, object pInst = null) where T : CEntity
        {
            // The template is looked up before the entity is allocated, so a key missing from the
            // table only surfaces at the null check below.
            object pTempArg = GetTemplateObj(eType, nTemplateID);
            CEntity pEntity = _NewTempEntity(eType);

            if (pEntity == null)
            {
                Debuger.Err("create templet object failed~~~ eType = " + eType);
                CClassCacheManager.Delete(pEntity);
                return null;
            }

            // The id is set before InitTemplate so that template setup can already read
            // GetTemplateID.
            pEntity.SetTemplateID(nTemplateID);
            if (pTempArg != null)
            {
                pEntity.InitTemplate(pTempArg);
            }

            // InitInstance runs even when no template was found; the missing template is only
            // rejected afterwards.
            if (!pEntity.InitInstance(pInst))
            {
                Debuger.Err("init instance data failed~~~");
                CClassCacheManager.Delete(pEntity);
                return null;
            }

            // For example, a Statue created with a null id gets no template row, skips
            // InitTemplate, reads its JSON in InitInstance and passes here thanks to the
            // exemption.
            if (pTempArg == null &&eType!=ETempletType.Statue)
            {
                Debuger.Err("获取模板数据错误", eType, nTemplateID);
                CClassCacheManager.Delete(pEntity);
                return null;
            }

            // The cast throws if T does not match the class built for eType, for example
            // CreateObject<CNPC>(ETempletType.MONSTER).
            return (T)pEntity;
        }

        private readonly Dictionary<ETempletType, IDictionary> m_tempData;
        private static CTempletFactory m_instace;

        private object GetTemplateObj(ETempletType eType, object nTemplateID)
        {
            // Types outside the valid range are logged and give null.
            if (eType >= ETempletType.PLAYER && eType < ETempletType.MAXNUM)
            {
                if (ETempletType.ROLE == eType) eType = ETempletType.PLAYER;
                if (ETempletType.Statue == eType) return null;
                // Uses the non-generic IDictionary indexer, keyed by the boxed template id.
                return m_tempData[eType][nTemplateID];
            }

            Debuger.Err("the etype is out of range eType = ", eType, nTemplateID);
            return null;
        }

        public class ETempletTypeCompare : IEqualityComparer<ETempletType>
        {
            public bool Equals(ETempletType x, ETempletType y)
            {
                return x == y;
            }

            public int GetHashCode(ETempletType obj)
            {
                return (int)obj;
            }
        }

        /// <summary>
        /// Returns a fresh pooled instance for most types. ROLE returns the shared CRole singleton,
        /// while ITEM, EQUIP and out-of-range values return null.
        /// </summary>
        private CEntity _NewTempEntity(ETempletType eType)
        {
            CEntity newTempEntity = null;
            if (eType < ETempletType.PLAYER || eType >= ETempletType.MAXNUM)
            {
                Debuger.Err("NewTempEntity eType is error eType =" + eType);
                return null;
            }

            switch (eType)
            {
                case ETempletType.PLAYER:
                    newTempEntity = CClassCacheManager.New<CPlayer>();
                    break;
                case ETempletType.ROLE:
                    newTempEntity = CRole.GetInstance();
                    break;
                case ETempletType.ITEM:
                    break;
                case ETempletType.EQUIP:
                    break;
                case ETempletType.MONSTER:
                    newTempEntity = CClassCacheManager.New<CMonster>();
                    break;
                case ETempletType.TransforGate:
                    newTempEntity = CClassCacheManager.New<CTransforGate>();
                    break;
                case ETempletType.PET:
                    newTempEntity = CClassCacheManager.New<CPet>();
                    break;
                case ETempletType.NPC:
                    newTempEntity = CClassCacheManager.New<CNPC>();
                    break;
                case ETempletType.Escort:
                    newTempEntity = CClassCacheManager.New<CEscort>();
                    break;
                case ETempletType.Collection:
                    newTempEntity = CClassCacheManager.New<CCollection>();
                    break;
                case ETempletType.Good:
                    newTempEntity = CClassCacheManager.New<CGoods>();
                    break;
                case ETempletType.Statue:
                    newTempEntity = CClassCacheManager.New<CStatue>();
                    break;
				case ETempletType.FlyBoard:
                    newTempEntity = CClassCacheManager.New<CFlyBoard>();
                    break;
            }
            return newTempEntity;
        }
    }
}
