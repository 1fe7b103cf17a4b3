/*
 * Runs a transfer gate that asks the server to move the role once it stands close enough.
 * InitTemplate sets the model and reads the trigger radius from config. EnterMap places the gate,
 * checks the role's distance straight away, opens the destination label and subscribes to role
 * map-entry and position events. Those events arm a one-shot flag on entering the radius; Update
 * sends ReqDoorTo once the role is Idle. LeaveMap unsubscribes the same handlers before tearing
 * down.
 */
using Data.Beans;
using Data.Containers;
using UnityEngine;

namespace Tower 
{
    public class CTransforGate : CEntity
    {
        /// <summary>
        /// One-shot request flag: it is cleared after sending or when the role leaves range, so
        /// staying inside never sends twice and the role must step out and back in.
        /// </summary>
        private bool m_canSendMsg;
        /// <summary>
        /// Detects the moment of entry, so the flag is armed only on the move from outside to
        /// inside.
        /// </summary>
        private bool m_InRange;
        /// <summary>
        /// Replaced by the config value in InitTemplate.
        /// </summary>
        private float m_checkRange = 2f;

        public CTransforGate() { }
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Reset because instances are reused from the class cache and may carry state from an
            // earlier gate.
            m_checkRange = 2f;
            m_canSendMsg = false; m_InRange = false; 
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            t_transfor_gateBean pTempData = (t_transfor_gateBean)data;

            // An empty model name is only logged; loading still proceeds with it.
            if (string.IsNullOrEmpty(pTempData.t_model))
            {
                Debuger.Err("请策划检测传送门t_model字段是否填写正确,id:" + pTempData.t_id);
            }
            SetResName(pTempData.t_model);
            SetTempResName(null);


            // The config value is in hundredths, for example 250 gives a radius of 2.5.
            m_checkRange = ConfigBean.getBean<t_globalBean, int>(10035).t_int_param / 100f;
        }

        public override void EnterMap()
        {
            SetShowMode(IsShowMode);

            m_showObject.SetDirection(m_direction, false);
            SetPosition(GetPosition());
            // The first check arms a role that is already standing inside the radius when the gate
            // appears, without waiting for a move.
            _RolePosUpdate(null);

            _CreateHangPointWnd();

            // Each listener is registered with this gate as owner, and LeaveMap removes it with
            // the same event, handler and owner.
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, OnRoleEnterMap,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RolePosUpdate,this);
        }

        private void OnRoleEnterMap(IParam obj)
        {
            _RolePosUpdate(null);
        }

        private void _RolePosUpdate(IParam datas)
        {
            Vector3 gatePos = GetPosition();
            Vector3 rolePos = CRole.GetInstance().GetPosition();

            float distance = Vector3.Distance(gatePos, rolePos);

            // The bound is inclusive. With a radius of 2, a distance of 1.5 arms the flag once,
            // and later updates inside change nothing because m_InRange is already true.
            if (distance <= m_checkRange)
            {
                if (!m_InRange)
                {
                    m_InRange = true;
                    if (!m_canSendMsg)
                    {
                        m_canSendMsg = true;                        
                    }
                }
            }
            else
            {
                m_InRange = false;
                m_canSendMsg = false;
            }
        }


        public override void Update(float dt)
        {
            base.Update(dt);

            // While the role is not Idle the flag stays armed, so the request goes out as soon as
            // the role becomes Idle inside the radius.
            if (m_canSendMsg && CRole.GetInstance().GetState() != EEntityState.Transfor && CRole.GetInstance().GetState() == EEntityState.Idle)
            {
                // The flag is cleared before the request so later frames cannot send it again.
                m_canSendMsg = false;
                CMapService mapServer = CMapService.GetInstance();
                mapServer.ReqDoorTo(GetEntityID());
            }
        }

        public override EEntityType GetEntityType()
        {
            return EEntityType.TransforGate;
        }

        public override void LeaveMap()
        {
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RolePosUpdate,this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, OnRoleEnterMap,this);
            _RemoveHangPointWnd();
            base.LeaveMap();
        }

        /// <summary>
        /// Left empty so the gate ignores every state change request.
        /// </summary>
        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }

        #region 名字和血条

        public virtual void _CreateHangPointWnd()
        {
            StaticParam.CTransforEventParam param = new StaticParam.CTransforEventParam();         
            t_transfor_gateBean gate = ConfigBean.getBean<t_transfor_gateBean, int>(GetTemplateID<int>());
            if (gate != null)
            {
                int nextMapId = gate.t_next;
                t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(nextMapId);                              
                if (mapBean!=null)
                {
                    // If the destination's required level is above the role's, the label becomes a
                    // coloured two-line text with the map name and level text; otherwise it shows
                    // only the map name. For example, map level 40 against role level 35 gives the
                    // coloured form.
                    param.m_Goto = mapBean.t_map_level > CRole.GetInstance().GetLevel() ? string.Format("<color=#{0}>{1}\n{2}</color>", ConfigBean.getBean<t_globalBean, int>(10066).t_string_param, mapBean.t_mapName, mapBean.t_maplv_show) : mapBean.t_mapName;
                    param.m_entityId = GetEntityID();
                    HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Transfor, param);
                }
                else
                {
                    Debuger.Err("没有找到下一个传送地图,当前传送点是:" + GetTemplateID<int>());
                }
            }
            else
            {
                Debuger.Err("没有地图信息,当前传送点是:" + GetTemplateID<int>());
            }           
        }

        public void _RemoveHangPointWnd()
        {
            // Signals RemoveEntity on this entity's own dispatcher; LeaveMap calls this before
            // base.LeaveMap.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
        }
        #endregion
    }
}
