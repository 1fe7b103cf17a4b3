/*
 * Keeps the client's view of the current map in step with the game server: it loads and clears the
 * map, creates and removes nearby entities, and applies movement, flight, transfer and property
 * changes to them. InitService subscribes each _Res* handler to the global event dispatcher, and
 * UninitService drops them all at once. Handlers read their payload in one of two ways:
 * deserializing a Message type from the CNetworkByte param, or reading fields one by one from
 * BinaryStreamReader.Singleton, in which case the param is ignored and the read order must match
 * the wire layout. Entity creation and removal go through commands queued on CSeparateManager. The
 * Req* methods serialize outgoing requests and send them with NetworkManager.SendToGame.
 */
using System;
using System.Collections.Generic;
using Message;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Lazily created singleton that turns server map messages into entity-manager changes and
    /// activity commands, and builds the outgoing move, stop, fly and gate requests.
    /// </summary>
    public class CMapService
    {
        private static CMapService instance;

        /// <summary>
        /// Building the instance registers one add-entity command per entity kind with
        /// CSeparateManager, so the first GetInstance call also fixes which _Add* callback serves
        /// each CAddSameScreenSeparateCmd type. The first argument is the callback, the second is a
        /// count handed to the command with SetCountAndType, and the third is the type constant.
        /// How the manager uses the count is decided in CSeparateManager.
        /// </summary>
        public CMapService()
        {
            _AddSeparateCmd(_AddPlayer, 1, (int)CAddSameScreenSeparateCmd.T_PLAYER);
            _AddSeparateCmd(_AddMonster, 2, (int)CAddSameScreenSeparateCmd.T_MONSTER);
            _AddSeparateCmd(_AddNpc, 3, (int)CAddSameScreenSeparateCmd.T_NPC);
            _AddSeparateCmd(_AddPet, 2, (int)CAddSameScreenSeparateCmd.T_PET);
            _AddSeparateCmd(_AddGoods, 10, (int)CAddSameScreenSeparateCmd.T_GOODS);
            _AddSeparateCmd(_AddTransferGate, 3, (int)CAddSameScreenSeparateCmd.T_TRANSFER_GATE);
            _AddSeparateCmd(_AddEscort, 5, (int)CAddSameScreenSeparateCmd.T_ESCORT);
            _AddSeparateCmd(_AddCollection, 7, (int)CAddSameScreenSeparateCmd.T_COLLECTION);
            _AddSeparateCmd(_AddStatue, 1, (int)CAddSameScreenSeparateCmd.T_STATUE);
            _AddSeparateCmd(_AddfFlyBoard, 3, (int)CAddSameScreenSeparateCmd.T_FAY_BOARD);
        }

        /// <summary>
        /// Returns the single shared instance and creates it on the first call, which also runs the
        /// constructor's command registration.
        /// </summary>
        public static CMapService GetInstance()
        {
            if (instance == null)
            {
                instance = new CMapService();
            }
            return instance;
        }

        /// <summary>
        /// Removes every listener registered with this object as owner, which undoes all the
        /// AddEventListener calls made in InitService in one call.
        /// </summary>
        public void UninitService()
        {
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
        /// <summary>
        /// Subscribes each server-response event to its handler, passing this as the owner so
        /// UninitService can remove them together.
        /// </summary>
        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.ResPlayerInfo, _ResPlayerInfo, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResPlayerEnterMap, _ResPlayerEnterMap, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResPlayerLeaveMap, _ResPlayerLeaveMap, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddScreEntityList, _ResAddScreEntityList, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResStartMove, _ResStartMove, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResStopMove, _ResStopMove, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResDelScreEntityList, _ResDelScreEntityList, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangePetName, _ResChangePetName, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResTransforResult, _ResTransforResult, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeProperty, _ResChangeProperty, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeSpeed, _ResChangeSpeed, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeGoodEvilState, _ResChangeGoodEvilState, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeGoodEvil, _ResChangeGoodEvil, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResPickupItem, _ResPickupItem, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeAttackPunishment, _ResChangeAttackPunishment, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeBossOwner, _ResChangeBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddBossOwner, _ResAddBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveBossOwner, _ResRemoveBossOwner, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResSetProperty, _ResSetProperty, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangePetEntityId, _ResChangePetEntityId, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResFly, _ResFly, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangecampId, _ResChangeCampId, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddTransfor, _ResAddTransfor, this);
        }

        /// <summary>
        /// Reads an entity id and then an int flag, where 1 means the effect is shown. A
        /// CTransforCmd is queued only when the entity is a CRole; other entity kinds are ignored.
        /// An unknown id only logs a warning.
        /// </summary>
        void _ResAddTransfor(IParam obj)
        {
            UnityEngine.Debug.Log("收到传送消息!!");
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            bool showEffect = BinaryStreamReader.Singleton.ReadInt32() == 1;
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity != null)
            {
                if (entity is CRole)
                {
                    CTransforCmd m_cmd = new CTransforCmd();
                    m_cmd.SetShowEffect(showEffect);
                    entity.GetActivityCmdMgr().Add(m_cmd);
                }
            }
            else
            {
                Debuger.Wrn("在实体管理器里面没有找到实体：" + entityId);
            }
        }

        /// <summary>
        /// Deserializes the new pet entity id and stores it on the role singleton. A null or wrong
        /// param type is skipped silently.
        /// </summary>
        void _ResChangePetEntityId(IParam obj)
        {
            StaticParam.CNetworkByte networkMsg = obj as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                ResChangePetEntityId msg = MessageTools.deserialize<ResChangePetEntityId>(networkMsg.m_content, networkMsg.m_len);
                int petId = msg.petEntityId;

                CRole.GetInstance().SetPetId(petId);
            }
        }

        /// <summary>
        /// Reads one id and, when it resolves to a CPlayer, clears that player's boss flag.
        /// Non-players and unknown ids are ignored.
        /// </summary>
        void _ResRemoveBossOwner(IParam obj)
        {
            int bossId = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(bossId);
            if (entity != null && entity is CPlayer)
            {
                ((CPlayer)entity).SetHasBoss(false);
            }
        }

        /// <summary>
        /// Mirror of _ResRemoveBossOwner: the same single-id read, but the player's boss flag is
        /// set to true.
        /// </summary>
        void _ResAddBossOwner(IParam obj)
        {
            int bossId = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(bossId);
            if (entity != null && entity is CPlayer)
            {
                ((CPlayer)entity).SetHasBoss(true);
            }
        }

        /// <summary>
        /// Reads the boss id, then the owner id, and stores both in the shared static
        /// BossOwnerChangeParam before dispatching on the boss entity's own dispatcher. Since that
        /// param object is reused, listeners should read its fields during the event rather than
        /// keep it.
        /// </summary>
        void _ResChangeBossOwner(IParam obj)
        {
            int bossId = BinaryStreamReader.Singleton.ReadInt32();
            int ownerId = BinaryStreamReader.Singleton.ReadInt32();

            // The static param is filled even when the boss entity is missing; it is dispatched
            // only when the entity exists.
            StaticParam.BossOwnerChangeParam.m_BossId = bossId;
            StaticParam.BossOwnerChangeParam.m_OwnerId = ownerId;
            CEntity entity = CEntityManager.GetInstance().GetEntity(bossId);
            if (entity != null)
            {
                entity.GetEventDispatcher().DispatchEvent(EEventID.BossOwnerChange, StaticParam.BossOwnerChangeParam);
            }
        }

        /// <summary>
        /// Builds a ReqStartMove from the mover's waypoints, sends it, and returns the last point
        /// that was sent, so the caller knows where the reported path ends. The entity must be a
        /// CMover, because the cast result is used directly.
        /// </summary>
        public Vector3 ReqStartMove(ref CEntity entity)
        {
            Message.ReqStartMove request = new Message.ReqStartMove();

            CWayPoints pathPoints = (entity as CMover).GetWayPoints();
            // With no waypoints nothing is sent, and the current position is returned as the end
            // point.
            if (pathPoints.Length() <= 0)
            {
                Debuger.Log("请求移动时，没有路径点!");
                return entity.GetPosition();
            }

            Vector3 lastPoint = pathPoints.Last();
            int sendPointCount = 10;
            if (pathPoints != null)
            {
                int i = 0;
                Message.KVector3 waypoint = new Message.KVector3();
                // When the entity is not standing on the first waypoint, its current position is
                // sent first so the path starts where the entity actually is. Unity's Vector3 !=
                // compares with a small tolerance, so a position within that tolerance counts as
                // equal.
                if (entity.GetPosition() != pathPoints.GetWayPos()[0])
                {
                    waypoint.x = entity.GetPosition().x;
                    waypoint.y = entity.GetPosition().y;
                    waypoint.z = entity.GetPosition().z;
                    request.paths.Add(waypoint);
                }

                // Sends at most sendPointCount + 1 waypoints, indices 0 through 10. Example: a
                // 15-point path sends points 0..10 and returns point 10; a 3-point path sends
                // points 0..2 and returns point 2.
                while (i <= sendPointCount && i < pathPoints.Length())
                {
                    Vector3 point = pathPoints.GetWayPos()[i];
                    // Vector3 is a struct, so Set only updates the local lastPoint and leaves the
                    // stored path untouched; after the loop it holds the last waypoint that was
                    // sent.
                    lastPoint.Set(point.x, point.y, point.z);
                    waypoint = new Message.KVector3();
                    waypoint.x = point.x;
                    waypoint.y = point.y;
                    waypoint.z = point.z;
                    request.paths.Add(waypoint);

                    i++;
                }

                byte[] mem = Message.MessageTools.Serialize(request);
                NetworkManager.GetInstance().SendToGame(101201, mem);
            }
            else
            {
                Debuger.Err("ReqStartMove 中wayPath参数为空");
            }
            return lastPoint;
        }

        /// <summary>
        /// Sends the final position and facing direction, copying each component into new KVector3
        /// objects before serializing.
        /// </summary>
        public void ReqStopMove(Vector3 pos, Vector3 dir)
        {
            Message.ReqStopMove request = new Message.ReqStopMove();
            request.stopPos = new Message.KVector3();
            request.direction = new Message.KVector3();

            request.stopPos.x = pos.x;
            request.stopPos.y = pos.y;
            request.stopPos.z = pos.z;
            request.direction.x = dir.x;
            request.direction.y = dir.y;
            request.direction.z = dir.z;

            byte[] mem = Message.MessageTools.Serialize(request);
            NetworkManager.GetInstance().SendToGame(101202, mem);
        }

        /// <summary>
        /// Sends a flight path for the given entity. Paths that are null or have fewer than two
        /// points are rejected with an error log, and nothing is sent.
        /// </summary>
        public void ReqFly(int entityId, List<Vector3> path)
        {
            if (path == null || path.Count < 2)
            {
                Debuger.Err("ReqFly 路径点不对");
                return;
            }

            Message.ReqFly request = new Message.ReqFly();
            request.entityId = entityId;

            Message.KVector3 waypoint = null;
            // Each point gets its own KVector3, so the request holds independent copies of all
            // path points in order.
            for (int i = 0; i < path.Count; i++)
            {
                waypoint = new Message.KVector3();
                waypoint.x = path[i].x;
                waypoint.y = path[i].y;
                waypoint.z = path[i].z;
                request.roads.Add(waypoint);
            }

            byte[] mem = Message.MessageTools.Serialize(request);
            NetworkManager.GetInstance().SendToGame(1011207, mem);

        }

        /// <summary>
        /// Wire layout: entity id, template id, point count, then x, y, z floats per point. For a
        /// non-role entity, a CFlyCmd with the path, a fly time of 0 and the template id is queued
        /// on its activity queue.
        /// </summary>
        void _ResFly(IParam param)
        {
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            int templeteID = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity != null)
            {
                // 当前主角飞的时候是客户端为了表现效果自己飞的，不是发送协议
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID())
                {
                    Debuger.Err("_ResFly中包含主角:", entityId);
                    return;
                }

                // The point count and coordinates are read only after the entity is found and is
                // not the role; an unknown id or the role returns before this point.
                int pathPointCount = BinaryStreamReader.Singleton.ReadInt32();
                if (pathPointCount > 0)
                {
                    List<Vector3> paths = new List<Vector3>();

                    Vector3 pos = Vector3.zero;
                    // Reusing one Vector3 is fine here because it is a struct: each Add stores a
                    // copy of the current x, y, z. A count of 0 or less queues no command.
                    for (int i = 0; i < pathPointCount; i++)
                    {
                        float x = BinaryStreamReader.Singleton.ReadFloat();
                        float y = BinaryStreamReader.Singleton.ReadFloat();
                        float z = BinaryStreamReader.Singleton.ReadFloat();

                        pos.Set(x, y, z);

                        paths.Add(pos);
                    }
                    CFlyCmd m_cmd = CClassCacheManager.New<CFlyCmd>();
                    m_cmd.SetPath(paths);
                    m_cmd.SetFlyTime(0);
                    m_cmd.SetTempleteID(templeteID);
                    entity.GetActivityCmdMgr().Add(m_cmd);
                }
            }
            else
            {
                Debuger.Err("CMapService:_ResFly 中", entityId, "的实体不存在");
            }
        }


        /// <summary>
        /// Asks the server to use the transfer gate entity with the given id; the answer arrives
        /// through _ResTransforResult.
        /// </summary>
        public void ReqDoorTo(int id)
        {
            Message.ReqUseTransfroGate request = new Message.ReqUseTransfroGate();
            request.gateEntityId = id;

            byte[] mem = Message.MessageTools.Serialize(request);
            NetworkManager.GetInstance().SendToGame(101204, mem);
        }

        /// <summary>
        /// Passes the transfer result to the named entity as a pooled BoolParam, then returns the
        /// param to the class cache right after the dispatch, so listeners must copy the value. A
        /// CTransforResultCmd is queued on the role whether or not the entity was found.
        /// </summary>
        void _ResTransforResult(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            Message.ResTransforResult msg = MessageTools.deserialize<Message.ResTransforResult>(networkMsg.m_content, networkMsg.m_len);
            CEntity entity = CEntityManager.GetInstance().GetEntity(msg.entityId);
            if (entity != null)
            {
                BoolParam m_parm = CClassCacheManager.New<BoolParam>();
                m_parm.value = msg.transforResult;
                entity.GetEventDispatcher().DispatchEvent(EEventID.TransforResult, m_parm);
                CClassCacheManager.Delete(m_parm);
            }

            CTransforResultCmd tranforResultCmd = new CTransforResultCmd();
            CRole.GetInstance().GetActivityCmdMgr().Add(tranforResultCmd);
        }

        /// <summary>
        /// Renames the pet when it is present on screen, then broadcasts PetChangeName globally
        /// with the shared PetEventParam, so listeners hear about the rename even when the pet
        /// entity is not loaded.
        /// </summary>
        void _ResChangePetName(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResBroadcastChangePetName msg = Message.MessageTools.deserialize<Message.ResBroadcastChangePetName>(networkMsg.m_content, networkMsg.m_len);
                // A direct cast, so the id is expected to resolve to a CPet or to nothing.
                CPet pet = (CPet)CEntityManager.GetInstance().GetEntity(msg.entityId);
                if (pet != null)
                {
                    pet.SetName(msg.name);
                }
                StaticParam.PetEventParam.m_entityId = msg.entityId;
                StaticParam.PetEventParam.m_name = msg.name;
                Global.g_eventDispatcher.DispatchEvent(EEventID.PetChangeName, StaticParam.PetEventParam);
            }
            else
            {
                Debuger.Err("参数类型不是OneParam!");
            }
        }

        void _ResPickupItem(IParam obj)
        {
            StaticParam.CNetworkByte networkMsg = obj as StaticParam.CNetworkByte;
            Message.ResPickupItem msg = Message.MessageTools.deserialize<Message.ResPickupItem>(networkMsg.m_content, networkMsg.m_len);
            CEntity entity = CEntityManager.GetInstance().GetEntity(msg.entityId);
        }

        /// <summary>
        /// Wire layout: entity id, point count, then x, y, z floats per point. For entities other
        /// than the role, the points become a pooled CMoveCmd on the entity's activity queue.
        /// </summary>
        void _ResStartMove(IParam param)
        {
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity != null)
            {
                // 当前主角移动的时候是客户端为了操作观感自己动得，不是发送协议
                if (entity.GetEntityID() == CRole.GetInstance().GetEntityID())
                {
                    Debuger.Err("_ResStartMove中包含主角:", entityId);
                    return;
                }

                // The point count is read only after the entity checks pass; a count of 0 or less
                // queues no command.
                int pathPointCount = BinaryStreamReader.Singleton.ReadInt32();
                if (pathPointCount > 0)
                {
                    List<Vector3> paths = new List<Vector3>();

                    Vector3 pos = Vector3.zero;
                    for (int i = 0; i < pathPointCount; i++)
                    {
                        float x = BinaryStreamReader.Singleton.ReadFloat();
                        float y = BinaryStreamReader.Singleton.ReadFloat();
                        float z = BinaryStreamReader.Singleton.ReadFloat();

                        pos.Set(x, y, z);

                        paths.Add(pos);
                    }

                    CMoveCmd m_cmd = CClassCacheManager.New<CMoveCmd>();
                    m_cmd.SetPath(paths);
                    entity.GetActivityCmdMgr().Add(m_cmd);
                }
            }
            else
            {
                Debuger.Err("CMapService:_ResStartMove 中", entityId, "的实体不存在");
            }
        }

        /// <summary>
        /// Reads the entity id, the stop position and the facing direction (seven values) before
        /// the lookup, so the whole record is consumed even for an unknown id. Unlike start-move,
        /// the role is not skipped: a stop for the role is applied as well and logged with its
        /// position.
        /// </summary>
        public void _ResStopMove(IParam param)
        {
            int entityId = BinaryStreamReader.Singleton.ReadInt32();
            Vector3 pos;
            pos.x = BinaryStreamReader.Singleton.ReadFloat();
            pos.y = BinaryStreamReader.Singleton.ReadFloat();
            pos.z = BinaryStreamReader.Singleton.ReadFloat();
            Vector3 dir;
            dir.x = BinaryStreamReader.Singleton.ReadFloat();
            dir.y = BinaryStreamReader.Singleton.ReadFloat();
            dir.z = BinaryStreamReader.Singleton.ReadFloat();

            CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (entity != null)
            {
                if (CRole.GetInstance() == entity)
                {
                    Debug.Log("猪脚被拉: " + pos);
                }
                // The pooled CStopCmd carries the server's position and direction, and the
                // entity's activity queue handles the actual stop.
                CStopCmd m_cmd = CClassCacheManager.New<CStopCmd>() as CStopCmd;
                m_cmd.SetForward(dir);
                m_cmd.SetStopPos(pos);
                entity.GetActivityCmdMgr().Add(m_cmd);
            }
            else
            {
                Debuger.Err("CMapService:_ResStartMove 中", entityId, "的实体不存在");
            }
        }

        /// <summary>
        /// Add callback for players, run by the separate command registered in the constructor. It
        /// reads a 16-bit char type and then creates the player from the fixed "0+1" template.
        /// Unlike the other add callbacks, it dispatches AddPlayer even when creation fails.
        /// </summary>
        void _AddPlayer()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            CPlayer sprite = CTempletFactory.GetInstance().CreateObject<CPlayer>(CTempletFactory.ETempletType.PLAYER, "0+1");
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("同屏玩家添加失败");
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddPlayer);
        }

        /// <summary>
        /// Add callback for pets: reads the 16-bit char type, then the pet id used as the factory
        /// template id, and registers the created CPet.
        /// </summary>
        void _AddPet()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int petID = BinaryStreamReader.Singleton.ReadInt32();
            CPet sprite = CTempletFactory.GetInstance().CreateObject<CPet>(CTempletFactory.ETempletType.PET, petID);
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("添加同屏宠物失败");
            }
        }

        /// <summary>
        /// Add callback for monsters, with the same read pattern: the 16-bit char type, then the
        /// monster id passed to the factory.
        /// </summary>
        void _AddMonster()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int monsterID = BinaryStreamReader.Singleton.ReadInt32();
            CMonster sprite = CTempletFactory.GetInstance().CreateObject<CMonster>(CTempletFactory.ETempletType.MONSTER, monsterID);
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("添加同屏怪物失败");
            }
        }

        /// <summary>
        /// Add callback for transfer gates: reads the 16-bit char type, then the id given to the
        /// TransforGate factory template.
        /// </summary>
        void _AddTransferGate()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int npcID = BinaryStreamReader.Singleton.ReadInt32();
            CTransforGate sprite = CTempletFactory.GetInstance().CreateObject<CTransforGate>(CTempletFactory.ETempletType.TransforGate, npcID);
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("添加同屏传送点失败");
            }
        }

        /// <summary>
        /// Add callback for NPCs: reads the 16-bit char type, then the NPC id used as the template.
        /// </summary>
        void _AddNpc()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int npcID = BinaryStreamReader.Singleton.ReadInt32();
            CNPC sprite = CTempletFactory.GetInstance().CreateObject<CNPC>(CTempletFactory.ETempletType.NPC, npcID);
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("添加同屏NPC失败");
            }
        }

        /// <summary>
        /// Add callback for escorts: the int read after the char type is an owner id, and it is
        /// passed to the factory as the template key.
        /// </summary>
        void _AddEscort()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int ownerId = BinaryStreamReader.Singleton.ReadInt32();
            CEscort escort = CTempletFactory.GetInstance().CreateObject<CEscort>(CTempletFactory.ETempletType.Escort, ownerId);
            if (escort != null)
            {
                CEntityManager.GetInstance().AddEntity(escort);
            }
            else
            {
                Debuger.Err("添加同屏镖车失败");
            }
        }

        /// <summary>
        /// Add callback for collection objects: reads the 16-bit char type, then the template id
        /// for the Collection factory type.
        /// </summary>
        void _AddCollection()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int templeteId = BinaryStreamReader.Singleton.ReadInt32();
            CCollection collection = CTempletFactory.GetInstance().CreateObject<CCollection>(CTempletFactory.ETempletType.Collection,templeteId);
            if (collection != null)
            {
                CEntityManager.GetInstance().AddEntity(collection);
            }
            else
            {
                Debuger.Err("添加同屏采集物失败");
            }
        }

        /// <summary>
        /// Add callback for statues: only the 16-bit char type is read here, and the factory is
        /// called without a template id.
        /// </summary>
        void _AddStatue()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            CStatue statue = CTempletFactory.GetInstance().CreateObject<CStatue>(CTempletFactory.ETempletType.Statue);
            if (statue != null)
            {
                CEntityManager.GetInstance().AddEntity(statue);
            }
            else
            {
                Debuger.Err("添加同屏雕像失败");
            }
        }

        /// <summary>
        /// Add callback for fly-board points: reads the 16-bit char type, then the template id for
        /// the FlyBoard factory type.
        /// </summary>
        void _AddfFlyBoard()
        {
            int charType = BinaryStreamReader.Singleton.ReadInt16();
            int templeteId = BinaryStreamReader.Singleton.ReadInt32();
            CFlyBoard flyBoard = CTempletFactory.GetInstance().CreateObject<CFlyBoard>(CTempletFactory.ETempletType.FlyBoard, templeteId);
            if (flyBoard != null)
            {
                CEntityManager.GetInstance().AddEntity(flyBoard);
            }
            else
            {
                Debuger.Err("添加同屏起飞点失败");
            }
        }

        /// <summary>
        /// Add callback for dropped goods: reads the 16-bit char type, then the drop item id used
        /// as the Good template id.
        /// </summary>
        void _AddGoods()
        {
            int charType = (int)BinaryStreamReader.Singleton.ReadInt16();
            int dropItemId = BinaryStreamReader.Singleton.ReadInt32();

            CGoods sprite = CTempletFactory.GetInstance().CreateObject<CGoods>(CTempletFactory.ETempletType.Good, dropItemId);
            if (sprite != null)
            {
                CEntityManager.GetInstance().AddEntity(sprite);
            }
            else
            {
                Debuger.Err("添加同屏掉落物失败");
            }
        }

        /// <summary>
        /// Creates no entities by itself: it calls Startup(true) on CSeparateManager, which holds
        /// the add commands queued in the constructor with the _Add* callbacks.
        /// </summary>
        public void _ResAddScreEntityList(IParam param)
        {
            CSeparateManager.GetInstance().Startup(true);
        }

        /// <summary>
        /// Takes a command from the class cache, binds the callback with this service as owner,
        /// sets its count and type, and queues it on CSeparateManager with false as the second
        /// argument.
        /// </summary>
        private void _AddSeparateCmd(Action func, int count, int type)
        {
            CAddSameScreenSeparateCmd cmd = CClassCacheManager.New<CAddSameScreenSeparateCmd>();
            cmd.SetParams(func, this);
            cmd.SetCountAndType(count, type);
            CSeparateManager.GetInstance().AddCommand(cmd, false);
        }
        /// <summary>
        /// Queues a pooled remove command bound to _DelScreEntity, with true as the AddCommand flag
        /// where the add commands use false.
        /// </summary>
        public void _ResDelScreEntityList(IParam param)
        {

            CRemoveSameScreenSeparateCmd cmd = CClassCacheManager.New<CRemoveSameScreenSeparateCmd>();
            cmd.SetParams(_DelScreEntity, this);

            CSeparateManager.GetInstance().AddCommand(cmd, true);

        }

        /// <summary>
        /// Removes one entity per call, reading a single entity id from the shared stream.
        /// RemoveEntity returns the removed object, and a player removal also dispatches
        /// RemovePlayer globally. An unknown id only logs an error.
        /// </summary>
        private void _DelScreEntity()
        {
            int entityId = BinaryStreamReader.Singleton.ReadInt32();

            CEntity entity = CEntityManager.GetInstance().RemoveEntity(entityId);
            if (entity != null)
            {
                if (entity is CPlayer)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.RemovePlayer);
                }
            }
            else
            {
                Debuger.Err("_ResDelScreEntityList回收实体对象为空");
            }
        }

        /// <summary>
        /// Loads the map at the message position, then sets the role's entity id, position,
        /// optional direction and line id. The role is added to the entity manager last, so it
        /// already carries the id from this message when it is added.
        /// </summary>
        public void _ResPlayerEnterMap(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResPlayerEnterMap msg = Message.MessageTools.deserialize<Message.ResPlayerEnterMap>(networkMsg.m_content, networkMsg.m_len);
                Vector3 pos = Vector3.zero;
                pos.Set(msg.position.x, msg.position.y, msg.position.z);

                UnityEngine.Debug.Log("收到消息，进入地图!!");
                CMap.GetInstance().Load(msg.mapId, pos);
                CRole.GetInstance().SetEntityID(msg.entityId);
                CRole.GetInstance().SetPosition(pos);
                UnityEngine.Debug.Log("============>收到进入地图时，当前行为：" + CRole.GetInstance().GetActivityMgr().GetFirstActivity());

                // The direction is optional in the message; when it is missing, the role keeps its
                // current facing.
                if (msg.direction != null)
                {
                    CRole.GetInstance().SetDirection(new Vector3(msg.direction.x, msg.direction.y, msg.direction.z));
                }
                UnityEngine.Debug.Log("消息主角位置：" + pos.ToString());
                CRole.GetInstance().SetLineId(msg.lineId);
                CEntityManager.GetInstance().AddEntity(CRole.GetInstance());
            }
            else
            {
                Debuger.Err("参数类型不是OneParam!");
            }
        }

        /// <summary>
        /// Clears all entities before unloading the map. The param is never read, which is why
        /// _ResPlayerInfo can call this with null.
        /// </summary>
        public void _ResPlayerLeaveMap(IParam param)
        {
            CEntityManager.GetInstance().ClearAllEntity();
            CMap.GetInstance().UnLoad();
        }

        /// <summary>
        /// Rebuilds the role from a full player-info message: it clears the current map, syncs the
        /// time offset from the server time, creates the role through the factory, preloads its
        /// skill effects, and moves to the Play state if the game is not already in one.
        /// </summary>
        public void _ResPlayerInfo(IParam param)
        {
            _ResPlayerLeaveMap(null);
            //先把地图中的东西删掉

            //填装好数据发送就绪事件,里面有角色信息，初始化角色
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResPlayerInfo msg = Message.MessageTools.deserialize<Message.ResPlayerInfo>(networkMsg.m_content, networkMsg.m_len);
                TimeUtils.setDeltaTime(msg.serverTime);
                TimeUtils.setOffsetTime();

                // The role template id is "transferLevel+level"; for example, transferLevel 2 and
                // level 35 give "2+35".
                string templetId = string.Format("{0}+{1}", msg.transferLevel, msg.level);

                CRole role = CTempletFactory.GetInstance().CreateObject<CRole>(CTempletFactory.ETempletType.ROLE, templetId, msg);

                CRole.GetInstance().PreloadSkillEffect();

                // The state switch goes through the shared SwitchStateEventParam and is skipped
                // when a game state is already running, so a repeated player-info message does not
                // restart the Play state.
                if (!Global.g_gameManagerInCS.IsInGameState())
                {
                    StaticParam.SwitchStateEventParam.m_stateId = (int)EStateID.Play;

                    Global.g_eventDispatcher.DispatchEvent(EEventID.SwitchState_Event, StaticParam.SwitchStateEventParam);
                }
            }
            else
            {
                Debuger.Err("参数类型不是OneParam!");
            }

            // Runs after the if/else, so notification setup happens even when the param had the
            // wrong type.
            SDKManager.Singleton.initNotification(false);
        }

        /// <summary>
        /// Stores the new good/evil state on the player and notifies that player's own dispatcher
        /// through the shared static param. Ids that do not resolve to a CPlayer are ignored.
        /// </summary>
        public void _ResChangeGoodEvilState(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResChangeGoodEvilState msg = Message.MessageTools.deserialize<Message.ResChangeGoodEvilState>(networkMsg.m_content, networkMsg.m_len);
                CPlayer player = CEntityManager.GetInstance().GetEntity(msg.entityId) as CPlayer;
                if (player != null)
                {
                    player.SetGoodEvilState(msg.goodEvilState);
                }
                StaticParam._ChangeGoodEvilStateEventParam.m_goodEvilState = msg.goodEvilState;
                if (player != null)
                {
                    player.GetEventDispatcher().DispatchEvent(EEventID.ChangeGoodEvilState_Event, StaticParam._ChangeGoodEvilStateEventParam);
                }
            }
        }

        /// <summary>
        /// The server sends an absolute good/evil value, but the role's property is changed by a
        /// delta on its BASE flag. Example: the server sends 30 and the current value is 10, so
        /// delta is 20 and the base goes up by 20. Only the role is updated; other entities are
        /// ignored.
        /// </summary>
        public void _ResChangeGoodEvil(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResChangeGoodEvil msg = Message.MessageTools.deserialize<Message.ResChangeGoodEvil>(networkMsg.m_content, networkMsg.m_len);
                CEntity entity = CEntityManager.GetInstance().GetEntity(msg.entityId);
                if (entity is CRole)
                {
                    int delta = msg.goodEvil - (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.GOODEVIL);
                    CRole.GetInstance().ChangeProperty(
                        CDefender.EPropertyType.GOODEVIL,
                        CDefender.EPropertyFlag.BASE,
                        delta);
                }
            }
        }

        /// <summary>
        /// Sets the attack sign on the player and dispatches ChangeAttackPunishment_Event on its
        /// dispatcher. The shared static param is filled before the null check, but it is
        /// dispatched only when the player exists.
        /// </summary>
        public void _ResChangeAttackPunishment(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResChangeAttackPunishment msg = Message.MessageTools.deserialize<Message.ResChangeAttackPunishment>(networkMsg.m_content, networkMsg.m_len);
                // A direct cast, so the id is expected to resolve to a CPlayer or to nothing.
                CPlayer player = (CPlayer)CEntityManager.GetInstance().GetEntity(msg.entityId);
                StaticParam.ChangeAttackPunishmentEventParam.m_punishment = msg.Sign;
                if (player != null)
                {
                    player.SetAttackSign(msg.Sign);
                    player.GetEventDispatcher().DispatchEvent(EEventID.ChangeAttackPunishment_Event, StaticParam.ChangeAttackPunishmentEventParam);
                }
            }
        }

        /// <summary>
        /// Applies the new speed to any CMover. When the mover is the role, the speed is also
        /// dispatched as EscortingSpeedChange in a pooled FloatParam, which goes back to the cache
        /// right after the dispatch.
        /// </summary>
        void _ResChangeSpeed(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResChangeSpeed msg = Message.MessageTools.deserialize<Message.ResChangeSpeed>(networkMsg.m_content, networkMsg.m_len);
                CMover entity = CEntityManager.GetInstance().GetEntity(msg.entityId) as CMover;
                if (entity != null)
                {
                    entity.SetSpeed(msg.speed);
                    if (entity is CRole)
                    {
                        FloatParam floatParam = CClassCacheManager.New<FloatParam>();
                        floatParam.value = msg.speed;
                        entity.GetEventDispatcher().DispatchEvent(EEventID.EscortingSpeedChange, floatParam);
                        CClassCacheManager.Delete(floatParam);
                    }
                }
                else
                {
                    Debuger.Err("移动速度变更 _ResChangeSpeed 实体不存在: " + msg.entityId);
                }
            }
        }

        /// <summary>
        /// Wire layout: entity id, target type, a 16-bit record count, then count records of int
        /// type, int flag and float value. Each record is applied as a change through
        /// ChangeProperty; for example, a count of 2 applies two changes in order.
        /// </summary>
        public void _ResChangeProperty(IParam param)
        {
            int entityID = BinaryStreamReader.Singleton.ReadInt32();
            int targetType = BinaryStreamReader.Singleton.ReadInt32();
            Int16 num = BinaryStreamReader.Singleton.ReadInt16();
            // A direct cast, so the id is expected to resolve to a CDefender or to nothing. For an
            // unknown id, the property records are not read.
            CDefender entity = (CDefender)CEntityManager.GetInstance().GetEntity(entityID);
            if (entity != null)
            {
                for (int i = 0; i < num; i++)
                {

                    int type = BinaryStreamReader.Singleton.ReadInt32();
                    int flag = BinaryStreamReader.Singleton.ReadInt32();
                    float value = BinaryStreamReader.Singleton.ReadFloat();
                    entity.ChangeProperty((CDefender.EPropertyType)type, (CDefender.EPropertyFlag)flag, value);

                }
            }
        }

        /// <summary>
        /// Sets each listed property on the role with SetProperty rather than changing it. It then
        /// reads back the current and maximum HP, casts both to int, and fires ChangeHp_Event so HP
        /// displays refresh after the batch.
        /// </summary>
        public void _ResSetProperty(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResSetProperty msg = Message.MessageTools.deserialize<Message.ResSetProperty>(networkMsg.m_content, networkMsg.m_len);
                var list = msg.properties;
                for (int i = 0; i < list.Count; i++)
                {
                    Message.Property property = list[i];
                    CRole.GetInstance().SetProperty((CDefender.EPropertyType)property.type, (CDefender.EPropertyFlag)property.valueType, property.value);
                }
                StaticParam.ChangeHpParam.m_Hp = (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                StaticParam.ChangeHpParam.m_MaxHp = (int)CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.HP);
                CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);
            }
        }

        /// <summary>
        /// Updates the camp id on the entity when it is a CDefender; other ids are ignored without
        /// a log.
        /// </summary>
        private void _ResChangeCampId(IParam param)
        {
            StaticParam.CNetworkByte networkMsg = param as StaticParam.CNetworkByte;
            if (networkMsg != null)
            {
                Message.ResChangeCampId msg = Message.MessageTools.deserialize<Message.ResChangeCampId>(networkMsg.m_content, networkMsg.m_len);
                CDefender entity = CEntityManager.GetInstance().GetEntity(msg.entityId) as CDefender;
                if (entity != null)
                {
                    entity.SetCompId(msg.compId);
                }
            }
        }
    }
}
