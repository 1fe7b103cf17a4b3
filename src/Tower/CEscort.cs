/*
 * A movable escort cart whose model may carry a second "mount" object, with the visible body
 * parented onto it at a configured hang point. InitInstance reads the name and owner id from the
 * shared binary stream. InitTemplate takes the model, fallback model and base HP from the
 * t_dartBean. SetShowMode loads either the full model plus mount or only the fallback model, and
 * while m_hasMount is true, position, direction, transparency, effects and animations go to the
 * mount. EnterMap and LeaveMap pair up listeners and the name hang point, and for the local owner
 * trigger FollowEscort and store the last position.
 */
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class CEscort : CMover
    {
        // Property && Constructor
        private int m_escortId;
        private int m_ownerId;
        /// <summary>
        /// Set by InitTemplate; SetShowMode reads its t_mount_girl and t_mount_girlgd, so
        /// InitTemplate must have run before show mode changes.
        /// </summary>
        private t_dartBean dataParam;

        private CEntityGo m_mount;
        /// <summary>
        /// Reused hang-point parameter, filled on each EnterMap; taken from the class cache in
        /// FakeCtr and given back in FakeDtr.
        /// </summary>
        private CNPCHangPointParam p;
        /// <summary>
        /// True only after a show-mode load whose template names a mount model; decides whether the
        /// mount or the body receives transforms and effects.
        /// </summary>
        private bool m_hasMount;

        public CEscort()
        {
        }
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Zero means not yet known, so GetEscortId reads it lazily from the template id.
            m_escortId = 0;
            m_mount = CClassCacheManager.New<CEntityGo>();
            p = CClassCacheManager.New<CNPCHangPointParam>();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            CClassCacheManager.Delete(p);
        }

        #region -- Init --

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            // 名字
            m_name = BinaryStreamReader.Singleton.ReadString();
            string escortName = ConfigBean.getBean<t_dartBean, int>(GetEscortId()).t_dart_name;
            string template = ConfigBean.getBean<t_languageBean, int>(115012).t_content;
            // The language template is formatted with the streamed name as {0} and the escort's
            // configured name as {1}.
            m_name = string.Format(template, m_name, escortName);

            // 所属角色Id
            m_ownerId = BinaryStreamReader.Singleton.ReadInt32();

            return true;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
            if (data != null)
            {
                dataParam = (t_dartBean)data;
                SetResName(dataParam.t_model);
                SetTempResName(dataParam.t_model_temp);
                SetProperty(CDefender.EPropertyType.HP, CDefender.EPropertyFlag.BASE, dataParam.t_model_hp);
            }
            else
            {
                Debuger.Err("没有找到该镖车", m_escortId);
            }
        }

        public override CEntityGo GetEffectObj(int eType)
        {
            // While mounted, effects attach to the mount whatever eType asks for.
            if (m_hasMount)
                return m_mount;
            return m_showObject;
        }

        #endregion


        public override void SetPosition(Vector3 pos)
        {
            m_pos.Set(pos.x, pos.y, pos.z);
            // Tile coordinates are floor(x / tile width) and floor(z / tile height); with 2 by 2
            // tiles, position (5.3, 0, -0.5) lands on tile (2, -1).
            m_tilePos.Set((float)System.Math.Floor(m_pos.x / CMapSetting.MapTileSize.x), (float)System.Math.Floor(m_pos.z / CMapSetting.MapTileSize.y));
            SetTransparent(CMap.GetInstance().IsTileAlpha(CMapSetting.FixWorldPos(m_pos)));
            // When mounted, the body is a child of the mount with zero local offset, so moving the
            // mount carries it along.
            if (m_hasMount)
                m_mount.SetPosition(pos);
            else
                m_showObject.SetPosition(pos);
            // The shared static event parameter is overwritten on every call, so listeners must
            // copy the position rather than keep the object.
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }

        public override void SetTransparent(bool value)
        {
            base.SetTransparent(value);
            if (m_hasMount)
            {
                // Mount alpha is 0.5 on a transparent tile and fully opaque otherwise; the body is
                // handled by the base call.
                if (value)
                    m_mount.SetTransparent(0.5f);
                else
                    m_mount.SetTransparent(1f);
            }
        }

        public override void SetDirection(Vector3 direction, bool tween = true)
        {
            m_direction.Set(direction.x, direction.y, direction.z);
            if (m_hasMount)
                m_mount.SetDirection(direction, tween);
            else
                m_showObject.SetDirection(direction, tween);
        }

        public override void SetShowMode(bool value)
        {
            // Sent before the registration check, so listeners hear about the change even when
            // nothing gets loaded.
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);

            // An entity not in CEntityManager loads nothing; AddEntity registers before EnterMap,
            // so loads started from there pass this check.
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }

            IsShowMode = value;

            // HasEntityChecker deletes the IntParam it is given, so each Load needs its own
            // parameter, which is why the mount load allocates p2 instead of sharing this one.
            IntParam p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;

            if (IsShowMode)
            {
                m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
                m_hasMount = !string.IsNullOrEmpty(dataParam.t_mount_girl);
                if (m_hasMount)
                {
                    IntParam p2 = CClassCacheManager.New<IntParam>();
                    p2.value = m_entityID;
                    m_mount.Load(dataParam.t_mount_girl, null, CEntityManager.GetInstance().HasEntityChecker, p2);
                    GetEffectMgr().Refresh();
                    // The body becomes a child of the mount at the t_mount_girlgd hang point, with
                    // zero local position and rotation so it sits exactly on that point.
                    GetShowObj().SetParent(m_mount, dataParam.t_mount_girlgd);
                    GetShowObj().SetPosition(Vector3.zero, true);
                    GetShowObj().SetRotation(Vector3.zero, true);
                }
            }
            else if (!string.IsNullOrEmpty(m_tempRes))
            {
                m_hasMount = false;
                m_showObject.Load(m_tempRes, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
                m_showObject.SetParent(null);
                GetEffectMgr().Refresh();
                m_mount.Unload(true);
            }

            // Reapplies direction, position and state so the newly loaded or reparented objects
            // match the entity; SetPosition picks mount or body from the just-updated m_hasMount.
            SetDirection(GetDirection(), false);
            SetPosition(GetPosition());
            SetState(GetState(), TranslateAction(m_actionId), false);
        }

        /// <summary>
        /// Idle and run actions are swapped for their riding variants; for example "PaoBu1" becomes
        /// "QiChengRun", while any other action passes through unchanged.
        /// </summary>
        public override string TranslateAction(string action)
        {
            if (action == "DaiJi1")
                return "QiChengDaiJi";
            if (action == "PaoBu1")
                return "QiChengRun";
            return action;
        }

        private void _OnActionChange(IParam param)
        {
            var evtParam = param as StaticParam.ChangeAction_EventParam;
            string actionId = TranslateAction(evtParam.actionId);
            // Keeps the mount's animation in step with each action change of the body, using the
            // same translation to riding actions.
            m_mount.PlayAnimation(actionId, 0.0f, 0.15f);
        }


        public int GetOwnerId()
        {
            return m_ownerId;
        }

        public void SetOwnerId(int id)
        {
            m_ownerId = id;
        }
        
        public int GetEscortId()
        {
            // Cached on first use; with template id 3 the first call stores 3 and later calls
            // return it directly.
            if (m_escortId == 0)
                m_escortId = (int)GetTemplateID();
            return m_escortId;
        }

        public bool GetAttackSign()
        {
            return false;
        }

        #region -- Callback --

        // 进入地图
        public override void EnterMap()
        {
            base.EnterMap();

            _CreateHangPointWnd();
            // Listeners added here are removed in LeaveMap with the same handler and owner, so the
            // two calls must stay paired.
            m_mount.AddLoadedCallBack(_OnModelLoaded);
            Global.g_eventDispatcher.AddEventListener(EEventID.EntitySelect_Event, _SelectEscort, this);
            GetEventDispatcher().AddEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            CEscortService service = CEscortService.GetInstance();
            // Auto-follow starts only when the escort service flag is set and the local role owns
            // this escort; the AI parameter goes back to the cache right after dispatch, so
            // listeners must not keep it.
            if (service.GetFlag() && CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
                param.evtId = EEventID.FollowEscort;
                // The lookup returns this same escort because AddEntity registered it before
                // calling EnterMap.
                param.objValue = CEntityManager.GetInstance().GetEntity(m_entityID);
                Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
                CClassCacheManager.Delete(param);
            }
        }

        // 离开地图
        public override void LeaveMap()
        {
            if (CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                // For the owner, the escort's last position is stored with the escort service
                // before teardown.
                CEscortService.GetInstance().SetPos(GetPosition());
            }

            _RemoveHangPointWnd();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.EntitySelect_Event, _SelectEscort, this);
            GetEventDispatcher().RemoveEventListener(EEventID.ChangeAction_Event, _OnActionChange, this);
            // The body is detached from the mount before the base teardown and before the mount is
            // unloaded.
            GetShowObj().SetParent(null, null);
            base.LeaveMap();
            m_mount.Unload(true);
        }

        private void _SelectEscort(IParam obj)
        {
            StaticParam.CEntitySelectParam evtParam = (StaticParam.CEntitySelectParam)obj;
            int id = evtParam.m_targetId;
            // Reacts only when the selected target is this escort and the local role is its owner.
            if (id == GetEntityID() && CRole.GetInstance().GetEntityID() == m_ownerId)
            {
                CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
                param.evtId = EEventID.FollowEscort;
                param.objValue = this;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FollowEscort, param);
                CClassCacheManager.Delete(param);
            }
        }

        private void _CreateHangPointWnd()
        {
            p.obj = this;
            p.npcName = m_name;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Escort, p);
        }

        private void _RemoveHangPointWnd()
        {
            // Removal of the name display is signalled through the entity's own event dispatcher
            // rather than through HangPointManager.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }
        #endregion
    }
}
