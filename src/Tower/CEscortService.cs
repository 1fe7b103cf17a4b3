/*
 * Tracks the local player's escort task from server messages and republishes it as client events.
 * InitService registers the four response handlers and the ContinueEscort event on
 * Global.g_eventDispatcher. UninitService removes every listener owned by this object. The start,
 * stop, position and owner-change handlers fill the shared fields: entity, line and map ids, last
 * position, a one-shot flag and the escort state. SetEscortState broadcasts each state change.
 * _ContinueEscort reads those fields to send a FollowEscort event toward either the escort entity
 * or its last known position.
 */
using UnityEngine;
using Message;
using System;

namespace Tower
{
    public class CEscortService
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every caller after that.
        /// </summary>
        static CEscortService                       instance = null;

        /// <summary>
        /// Server message ids. InitService casts them to EEventID, so network responses arrive
        /// through the same dispatcher as client events.
        /// </summary>
        private const Int32                         MSG_RES_START_ESCORT            = 1151102;
        private const Int32                         MSG_RES_STOP_ESCORT             = 1151103;
        private const Int32                         MSG_RES_CHANGE_ROLE_ENTITY_ID   = 1151105;
        private const Int32                         MSG_RES_ESCORT_POSITION         = 1151106;

        private Int32                               m_entityId;
        private Int32                               m_lineId;
        private Int32                               m_mapId;
        /// <summary>
        /// One-shot marker. _ResStartEscort raises it and GetFlag consumes it.
        /// </summary>
        private Boolean                             m_flag;
        private Boolean                             m_escorting;    // 护送状态
        /// <summary>
        /// Last escort position reported by the server, with y forced to 0. A stop message leaves
        /// it untouched, so _ContinueEscort can still fall back to it.
        /// </summary>
        private Vector3                             m_pos           = Vector3.zero;

        public CEscortService()
        {
        }

        public static CEscortService GetInstance()
        {
            if (instance == null)
            {
                instance = new CEscortService();
            }

            return instance;
        }

        void _ResStartEscort(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResStartEscort msg = MessageTools.deserialize<ResStartEscort>(cc.m_content, cc.m_len);
            m_entityId = msg.entityId;
            m_lineId = msg.lineId;
            m_mapId = msg.mapId;
            // Raised so that the next GetFlag call reports this start exactly once.
            m_flag = true;
            SetEscortState(true);

            // FollowEscort is dispatched here only if the escort entity already exists on the
            // client. Otherwise only the ids are stored, and nothing follows until a later
            // ContinueEscort event.
            if (CEntityManager.GetInstance().GetEntity(m_entityId) != null)
            {
                CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
                param.evtId = EEventID.FollowEscort;
                param.objValue = CEntityManager.GetInstance().GetEntity(m_entityId);
                Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
                // The pooled param goes back to CClassCacheManager right after DispatchEvent
                // returns, so handlers should not keep a reference to it.
                CClassCacheManager.Delete(param);
            }
        }

        /// <summary>
        /// Read-and-clear. After a start message the first GetFlag() returns true, and a second
        /// call returns false until the next start.
        /// </summary>
        public Boolean GetFlag()
        {
            if (m_flag)
            {
                m_flag = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears m_flag without reading it, which discards a pending start marker.
        /// </summary>
        public void SetFlag()
        {
            m_flag = false;
        }

        public Boolean GetEscortState()
        {
            return m_escorting;
        }

        /// <summary>
        /// Every call broadcasts EscortStateChange with a pooled BoolParam, even when the value is
        /// unchanged.
        /// </summary>
        public void SetEscortState(Boolean flag)
        {
            m_escorting = flag;
            BoolParam param = CClassCacheManager.New<BoolParam>();
            param.value = flag;
            Global.g_eventDispatcher.DispatchEvent(EEventID.EscortStateChange, param);
            CClassCacheManager.Delete(param);
        }

        void _ResStopEscort(IParam obj)
        {
            // The ids are zeroed and the stopped state is broadcast before the message is even
            // deserialized. m_pos and m_flag keep their values.
            m_entityId = 0;
            m_lineId = 0;
            m_mapId = 0;
            SetEscortState(false);

            Global.g_eventDispatcher.DispatchEvent(EEventID.EscortStop, null);

            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResStopEscort msg = MessageTools.deserialize<ResStopEscort>(cc.m_content, cc.m_len);
            // Only stop type 1 notifies the Lua side through OnEscorting. Other stop types end
            // silently after EscortStop.
            if (msg.stopType == 1)
            {
                LuaBrigde.GetInstance().CallLua("OnEscorting");
            }
        }

        public void SetPos(Vector3 pos)
        {
            m_pos = pos;
        }

        public Vector3 GetPos()
        {
            return m_pos;
        }

        void _ResEscortPosition(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResEscortPosition msg = MessageTools.deserialize<ResEscortPosition>(cc.m_content, cc.m_len);
            // Height is dropped because only x and z are taken from the message. Each position
            // update also re-asserts the escorting state, which rebroadcasts EscortStateChange.
            m_pos.Set(msg.x, 0, msg.z);
            SetEscortState(true);
        }

        void _ResChangeRoleEntityId(IParam obj)
        {
            StaticParam.CNetworkByte cc = obj as StaticParam.CNetworkByte;
            ResChangeRoleEntityId msg = MessageTools.deserialize<ResChangeRoleEntityId>(cc.m_content, cc.m_len);
            m_entityId = msg.entityId;
            // The cast yields null when the entity is missing or is not a CEscort. The owner is
            // updated only on a real CEscort, but m_entityId changes either way.
            CEscort entity = CEntityManager.GetInstance().GetEntity(msg.entityId) as CEscort;
            if (entity != null)
            {
                entity.SetOwnerId(msg.roleEntityId);
            }
        }

        public int GetEntityID()
        {
            return m_entityId;
        }

        public int GetLineID()
        {
            return m_lineId;
        }

        public int GetMapID()
        {
            return m_mapId;
        }

        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_START_ESCORT, _ResStartEscort, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_STOP_ESCORT, _ResStopEscort, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_CHANGE_ROLE_ENTITY_ID, _ResChangeRoleEntityId, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)MSG_RES_ESCORT_POSITION, _ResEscortPosition, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ContinueEscort, _ContinueEscort, this);
        }

        void _ContinueEscort(IParam obj)
        {
            CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
            param.evtId = EEventID.FollowEscort;
            CEscort escort = CEntityManager.GetInstance().GetEntity(GetEntityID()) as CEscort;
            // The live entity is followed only when it exists and belongs to the local role.
            // Otherwise the stored position is followed. For example, an escort not loaded on the
            // client makes followers head for m_pos.
            if (escort != null && escort.GetOwnerId() == CRole.GetInstance().GetEntityID())
            {
                param.objValue = escort;
            }
            else
            {
                param.objValue = m_pos;
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
            CClassCacheManager.Delete(param);
        }

        public void UninitService()
        {
            // Removes every listener registered with this object as owner, including the
            // ContinueEscort listener.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
