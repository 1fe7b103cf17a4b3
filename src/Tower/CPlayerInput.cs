/*
 * Turns axis, mouse and touch input into movement, target selection and attack requests for the
 * main role, and builds the role's walking path. Initialize loads the click arrow effects and
 * registers three event listeners, and Uninitialize removes them again. Update runs each frame.
 * Axis input sends move and direction events. A mouse release raycasts from the press position:
 * hitting ground sends a click move, and hitting an entity finds the matching entity through
 * _GetTarget and passes it to SetTarget. SetTarget refreshes the selection effect, colliders, the
 * monster window and the top-head window, and broadcasts the selection. Several shared StaticParam
 * and LuaParam objects are filled in place before each dispatch.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Data.Beans;
using System.Collections.Generic;

namespace Tower
{
    public class CPlayerInput
    {
        //主角移动坐标
        private Vector3 m_tmpMoveDirection = Vector3.zero;
        /// <summary>
        /// Last direction sent with InputMove_Event. Each new axis reading in m_tmpMoveDirection is
        /// compared with it, so small turns do not send another event.
        /// </summary>
        private Vector3 m_moveDirection = Vector3.zero;
        //是否输入虚拟摇杆输入
        private bool m_inputAxisFlag;

        /// <summary>
        /// GameObject hit by the entity raycast. _GetTarget reads it during VisitEntity, and it is
        /// cleared once a match is selected.
        /// </summary>
        private GameObject m_targetTmpObj;

        /// <summary>
        /// Screen position where the button went down. The raycast uses it rather than the release
        /// position, and it is compared with the release position to tell a tap from a drag.
        /// </summary>
        private Vector3 m_mousePos = Vector3.zero;
        private Vector3 m_npcPos = Vector3.zero;
        private Vector3 m_excursion = Vector3.zero;
        /// <summary>
        /// Set to -1 on every raycast hit, before a collection target is compared against it in
        /// _GetTarget.
        /// </summary>
        private int m_collectId = -1;
        private ulong m_selectEftId;

        //特效相关
        private CGo m_clickEffect;

        /// <summary>
        /// Arrow effect shown in place of m_clickEffect when the clicked tile is not walkable.
        /// </summary>
        private CGo m_clickEffectRed;
        //玩家锁定的目标
        private int m_targetDefenderId = -1;
        /// <summary>
        /// Id matched during one VisitEntity pass. It is -1 while nothing has matched and is reset
        /// to -1 after the match is handled.
        /// </summary>
        private int m_targetTmpId = -1;
        /// <summary>
        /// Only updated when an entity is chosen by clicking, not when SetTarget is called from the
        /// Lua event.
        /// </summary>
        private int m_lastTargetId = -1;
        /// <summary>
        /// Set by a delayed timer started on button down. When it is true on release, entity
        /// selection is skipped.
        /// </summary>
        private bool m_mouseLongPress;
        /// <summary>
        /// Timer handle for the long-press delay. It is removed before each new delay so only one
        /// press is timed at a time.
        /// </summary>
        private ulong m_timerID;
        /// <summary>
        /// Timer that hides the click arrows. It is zeroed when it fires.
        /// </summary>
        private ulong m_effectTimer;
        /// <summary>
        /// Waypoints built by CalculatePath. It can be replaced outright by the list returned from
        /// CMap.SeekPath.
        /// </summary>
        public List<Vector3> m_List = new List<Vector3>();//路径点的List集合
        //用于标记有效行为控制
        private int m_enabledMark;

        /// <summary>
        /// Single shared instance, created lazily by GetInstance.
        /// </summary>
        private static CPlayerInput m_instance;

        private CSelectEffectMgr m_selectEffectMgr;
        /// <summary>
        /// Last entity passed to _SelectEntity, or null once a null target was selected.
        /// </summary>
        private CEntity m_lastSelectEnt;
        /// <summary>
        /// False until the first monster selection opens the monster window. Later selections only
        /// send MonsterSelect. Clear sets it back to false.
        /// </summary>
        private bool m_bMonsterBloodCreated;
        /// <summary>
        /// Same open-once flag for the entity top-head window.
        /// </summary>
        private bool m_HeadEverShow;

        //为特效播放准备
        private Vector3 m_effectPos = Vector3.zero;

        /// <summary>
        /// Counting switch rather than a plain flag. The mark starts at 0, so input is enabled.
        /// Each false decrements the mark and each true increments it, and input stays disabled
        /// until the mark is back at 0 or above. For example, two false sets followed by one true
        /// set leave the mark at -1, still disabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_enabledMark >= 0;
            }
            set
            {
                if (value)
                {
                    m_enabledMark++;
                }
                else
                {
                    m_enabledMark--;
                }
                // The joystick is shown or hidden from the value just set, not from the resulting
                // count.
                CJoystick.GetInstance().ShowJoystick(value);
            }
        }

        /// <summary>
        /// When false, _SwitchEntityTopHead does nothing, so the top-head window is neither opened
        /// nor updated.
        /// </summary>
        public bool m_ShowTopHead = true;

        /// <summary>
        /// Only allocates the effect wrappers from the class cache. The effects are loaded later,
        /// in Initialize.
        /// </summary>
        public CPlayerInput()
        {
            m_clickEffect = CClassCacheManager.New<CGo>();
            m_clickEffectRed = CClassCacheManager.New<CGo>();
            m_selectEffectMgr = CSelectEffectMgr.GetInstance();
        }

        //===================
        public static CPlayerInput GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new CPlayerInput();
            }
            return m_instance;
        }

        /// <summary>
        /// Must run before Update, because the click effects are loaded here and the path and
        /// selection listeners are attached here. Both arrows start hidden.
        /// </summary>
        public void Initialize()
        {
            m_clickEffect.Load("eff_Sence_Jiantou");
            m_clickEffectRed.Load("eff_Sence_JinZhiJiantou");
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);

            m_inputAxisFlag = false;
            m_targetDefenderId = -1;
            Global.g_eventDispatcher.AddEventListener(EEventID.PlayerInputSelect, LuaSetTarget, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ASYNC_ASTAR_RESULT, _AsyncAstarResult, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ASYNC_CHANGE_OBSTRACLE, _ChangeObstracle, this);
        }

        private void _ChangeObstracle(IParam obj)
        {
        }
        /// <summary>
        /// Receives an asynchronous A* result as a list of tile coordinates and turns it into world
        /// positions for AStarResult listeners.
        /// </summary>
        private void _AsyncAstarResult(IParam obj)
        {
            StaticParam.CNetworkByte sParam = obj as StaticParam.CNetworkByte;
            List<Vec2> listPath = sParam.m_content as List<Vec2>;
            if (listPath != null)
            {
                List<Vector3> path = new List<Vector3>();
                // Walks the tile list from its last entry to its first, so the world path comes
                // out in the reverse order of the received list.
                for (int i = listPath.Count - 1; i >= 0; i--)
                {
                    // Places each point at the centre of its tile. For example, tile x = 3 with a
                    // tile width of 2 gives (3 + 0.5) * 2 = 7.
                    Vector3 mapPos = new Vector3((float)((listPath[i].x + 0.5) * CMapSetting.MapTileSize.x), 0, (float)((listPath[i].y + 0.5) * CMapSetting.MapTileSize.y));
                    CMapSetting.FixMapPos(ref mapPos);
                    path.Add(mapPos);
                }
                // The path is written into the shared sAStarParam before dispatch. When the list
                // is null, nothing is dispatched and SeekPathFinish is not called.
                StaticParam.sAStarParam.m_path = path;
                Global.g_eventDispatcher.DispatchEvent(EEventID.AStarResult, StaticParam.sAStarParam);
                CMap.GetInstance().SeekPathFinish();
            }
        }

        //=============
        public void Update()
        {
            // Returning here also skips the target validity check at the end of Update.
            if (!Enabled)
            {
                return;
            }

            // Axis values lie in -1..1. Anything within ±0.01 on both axes counts as no axis
            // input.
            float v = Input.GetAxis("Vertical");
            float h = Input.GetAxis("Horizontal");

            //根据输入轴，角色移动
            if (v > 0.01f || v < -0.01f || h > 0.01f || h < -0.01f)
            {
                //触发输入控制Activity, 并投递事件
                m_inputAxisFlag = true;
                //检查第一个Activity是，是输入Activity,否则添加
                CActivity firstActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                // A move event is sent only when the role's first activity is not already an input
                // move, so holding the stick does not queue repeated moves.
                bool createNewMoveEvent = (firstActivity == null || !(firstActivity is CInputMoveActivity));
                if (createNewMoveEvent)
                {
                    createNewMoveEvent = true;
                    // RoleMoveParam is a shared object that is overwritten here and then
                    // dispatched, so listeners must read it during the dispatch.
                    CAIMoveParam aiParam = LuaParam.RoleMoveParam;
                    aiParam.evtId = EEventID.InputMoveEvent;
                    aiParam.stopMoveWhenEnd = false;
                    aiParam.moveType = (int)CAIMoveParam.EMoveType.Input;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, aiParam);
                }
                m_tmpMoveDirection.Set(h, 0, v);
                // After a fresh move event the direction is always sent. Otherwise it is sent only
                // on a turn of 10 degrees or more. For example, going from (1,0,0) to (1,0,0.1) is
                // about 5.7 degrees and is skipped, while (1,0,0.2) is about 11.3 degrees and is
                // sent.
                if (!createNewMoveEvent && Vector3.Angle(m_tmpMoveDirection, m_moveDirection) < 10.0f)
                {
                    return;
                }

                //投递方向改变消息
                m_moveDirection.Set(h, 0, v);
                StaticParam.DirectionChangeParam.m_direction = m_moveDirection;
                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMove_Event, StaticParam.DirectionChangeParam);
            }
            else if (m_inputAxisFlag)
            {
                CActivity firstActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                if (firstActivity != null && firstActivity is CInputMoveActivity)
                {
                    firstActivity.LeaveActivity();
                }
                m_inputAxisFlag = false;
                m_moveDirection.Set(0, 0, 0);
            }
            else
            {
                //处理点击事件
                if (Input.GetMouseButtonDown(0))
                {
                    m_mousePos = Input.mousePosition;
                    m_mouseLongPress = false;
                    // Restarts the long-press delay of 3 for every new press, cancelling any
                    // earlier one.
                    CTimerManager.GetInstance().RemoveId(m_timerID);
                    m_timerID = CTimerManager.GetInstance().AddDelay(3, this, _OnLongPress);
                }

                if (Input.GetMouseButtonUp(0))
                {
                    //检查UI对象
                    GameObject obj = EventSystem.current.currentSelectedGameObject;
                    if (obj == null)
                    {
                        OneParam node = CClassCacheManager.New<OneParam>();
                        node.value = 0;
                        Global.g_eventDispatcher.DispatchEvent(EEventID.InputUp, node);
                        CClassCacheManager.Delete(node);
                    }
                    else
                    {
                        OneParam node = CClassCacheManager.New<OneParam>();
                        node.value = obj;
                        Global.g_eventDispatcher.DispatchEvent(EEventID.InputUp, node);
                        CClassCacheManager.Delete(node);
                    }
                    // Runs after InputUp so that the world click is handled after UI listeners
                    // have seen the release.
                    _CheckObjects();
                }
            }

            //2013 10 判断当前选择对象的有效性
            if (m_targetDefenderId != -1)
            {
                if (CEntityManager.GetInstance().GetEntity(m_targetDefenderId) == null)
                {
                    m_targetDefenderId = -1;
                }
            }
        }

        /// <summary>
        /// Shows the green arrow on walkable ground or the red arrow otherwise, and hides both 1.1
        /// after the latest click.
        /// </summary>
        private void _ShowEffect(Vector3 pos)
        {
            CTimerManager.GetInstance().RemoveId(m_effectTimer);
            m_effectTimer = CTimerManager.GetInstance().AddDelay(1.1f, this, _OnEffectTimer);

            m_effectPos.Set(pos.x, pos.y, pos.z);
            // Both arrows are hidden first, so a new click never leaves the other colour visible.
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);

            // Walkability is tested on the snapped position, while the arrow is drawn at the raw
            // hit point.
            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(pos)))
            {
                m_clickEffect.SetPosition(m_effectPos);
                m_clickEffect.SetActive(true);
            }
            else
            {
                m_clickEffectRed.SetPosition(m_effectPos);
                m_clickEffectRed.SetActive(true);
            }
        }

        private void _OnEffectTimer(IParam param)
        {
            m_effectTimer = 0;
            m_clickEffect.SetActive(false);
            m_clickEffectRed.SetActive(false);
        }


        private void _OnLongPress(IParam param)
        {
            m_mouseLongPress = true;
        }

        /// <summary>
        /// Resolves a completed click into either a ground move or an entity selection, using the
        /// first collider within 1000 units of the ray.
        /// </summary>
        private void _CheckObjects()
        {
            if (EventSystem.current == null)
            {
                return;
            }
            // The ray is cast from the press position stored in m_mousePos, not from the release
            // position.
            Ray ray = Camera.main.ScreenPointToRay(m_mousePos);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 1000))
            {
                int layer = hitInfo.collider.gameObject.layer;
                m_collectId = -1;
                if (layer == LayerMask.NameToLayer("Ground"))
                {
                    // A click over UI or during a joystick touch returns here, so ClickMove_Event
                    // is not sent either.
                    if (UGUIExtend.IsPointerOverUIObject()) return;
                    if (CJoystick.GetInstance().GetIsTouch()) return;

                    CAIMoveParam aiParam = LuaParam.RoleMoveParam;
                    aiParam.evtId = EEventID.InputMoveEvent;
                    aiParam.moveType = (int)CAIMoveParam.EMoveType.Click;
                    aiParam.stopMoveWhenEnd = false;
                    aiParam.targetPos = hitInfo.point;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, aiParam);
                    _ShowEffect(hitInfo.point);
                }
                else if (layer == LayerMask.NameToLayer("Entity"))
                {
                    if (UGUIExtend.IsPointerOverUIRocker()) return;

                    //排除摇杆触发
                    if (Vector3.Distance(m_mousePos, Input.mousePosition) > 20 || m_mouseLongPress) return;
                    m_targetTmpId = -1;
                    m_targetTmpObj = hitInfo.collider.gameObject;
                    // _GetTarget compares each entity against m_targetTmpObj and selects the one
                    // that owns the hit object.
                    CEntityManager.GetInstance().VisitEntity(_GetTarget);

                    IntParam nParam = CClassCacheManager.New<IntParam>();
                    // Sends the current target id. If no entity matched, this is the previous
                    // target.
                    nParam.value = m_targetDefenderId;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.PlayerInputSelectEntity, nParam);
                    CClassCacheManager.Delete(nParam);
                }
            }

            // Sent after any raycast, whether it hit or missed, but not after the early returns
            // above.
            Global.g_eventDispatcher.DispatchEvent(EEventID.ClickMove_Event);
        }

        /// <summary>
        /// VisitEntity callback. It returns true when the hit object belongs to this entity, either
        /// after selecting it or, for a dead defender, without selecting it. It returns false for
        /// the role and for other entity kinds.
        /// </summary>
        private bool _GetTarget(CEntity entity, IParam param)
        {
            if (entity is CRole)
            {
                return false;
            }
            // Matches the hit object against the entity's shown model or its body effect object.
            if (entity.GetShowObj().IsGameObject(m_targetTmpObj) || entity.GetEffectObj(CEntity.EEffect.Body).IsGameObject(m_targetTmpObj))
            {
                CDefender temp = entity as CDefender;
                if (temp != null && temp.IsDead()) return true;//如果已死亡即取消选择
                if (entity is CDefender || entity is CNPC || entity is CCollection)
                {
                    CActivity firstActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                    // Turns the role to face the clicked entity, but only when the role has no
                    // activity or is idle, so an ongoing move or attack is not disturbed.
                    if (firstActivity == null || firstActivity is CIdleActivity)
                    {
                        Vector3 direction = entity.GetPosition() - CRole.GetInstance().GetPosition();
                        CRole.GetInstance().SetDirection(direction, true);
                    }

                    m_targetTmpId = entity.GetEntityID();

                    if (entity is CCollection)
                    {
                        CAIMoveParam move = CClassCacheManager.New<CAIMoveParam>();
                        move.evtId = EEventID.InputMoveEvent;
                        move.moveType = (int)CAIMoveParam.EMoveType.Click;
                        m_npcPos = entity.GetPosition();
                        //计算距离
                        Vector3 npcPos = entity.GetPosition();
                        Vector3 rolePos = CRole.GetInstance().GetPosition();
                        float dis = Vector3.Distance(npcPos, rolePos);
                        t_globalBean cmGlob = ConfigBean.getBean<t_globalBean, int>(10197);
                        // The approach radius comes from global config 10197, with the integer
                        // stored in hundredths. For example, 300 gives a radius of 3.0, so a role
                        // 5 units away is sent walking to the collection.
                        float radius = cmGlob.t_int_param / 100f;

                        if (m_collectId != m_targetTmpId && dis >= radius)
                        {
                            move.targetPos = m_npcPos;
                            Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, move);
                        }

                        // The move param is returned to the cache whether or not it was
                        // dispatched.
                        CClassCacheManager.Delete(move);
                    }

                    SetTarget(m_targetTmpId);

                    // Clicking the entity whose id matches the escort service's entity id only
                    // selects it: no move or attack follows.
                    if (!(entity is CEscort && (m_targetTmpId == CEscortService.GetInstance().GetEntityID())))
                    {
                        if (entity is CNPC)
                        {
                            CAIMoveParam move = CClassCacheManager.New<CAIMoveParam>();
                            move.evtId = EEventID.InputMoveEvent;
                            move.moveType = (int)CAIMoveParam.EMoveType.Click;
                            // The offset points from the NPC to the role. The comparison is true
                            // when it is longer than 1, since the normalized length is 1. The role
                            // then walks to one unit from the NPC on its own side. For example,
                            // with the role at (5,0,0) and the NPC at the origin, the target is
                            // (1,0,0). Within one unit, no move is sent.
                            m_excursion = CRole.GetInstance().GetPosition() - entity.GetPosition();
                            if (m_excursion.magnitude > m_excursion.normalized.magnitude)
                            {
                                m_excursion.Normalize();
                                m_npcPos = entity.GetPosition() + m_excursion;

                                move.targetPos = m_npcPos;
                                Global.g_eventDispatcher.DispatchEvent(EEventID.InputMoveEvent, move);
                            }
                            CClassCacheManager.Delete(move);
                        }
                        else if (CRole.GetInstance().DebuffAble(entity))
                        {
                            // Attacks with the first normal skill in the list. When the list is
                            // empty, selecting a hostile entity sends no attack.
                            List<string> normalSkillList = CRole.GetInstance().GetNormalSkillList();
                            if (normalSkillList.Count > 0)
                            {
                                CAIAttackMoveParam skillParam = LuaParam.RoleUseSkillParam;
                                skillParam.evtId = EEventID.InputAttackEvent;
                                skillParam.skillId = normalSkillList[0];
                                Global.g_eventDispatcher.DispatchEvent(EEventID.InputAttackEvent, skillParam);
                            }
                        }
                    }

                    // Temporaries are reset so the next VisitEntity pass starts clean.
                    m_lastTargetId = m_targetTmpId;
                    m_targetTmpId = -1;
                    m_targetTmpObj = null;
                    return true;
                }
            }
            return false;
        }

        public int GetLastTargetId()
        {
            return m_lastTargetId;
        }

        private void LuaSetTarget(IParam obj)
        {
            // Id sent through the PlayerInputSelect event.
            int value = ((IntParam)obj).value;
            SetTarget(value);
        }
        //设置主角锁定的对象
        public void SetTarget(int id)
        {
            // Selecting a dead entity is ignored and the current target is kept. An id with no
            // entity, such as -1, still goes through and clears the target.
            CEntity entity = CEntityManager.GetInstance().GetEntity(id);
            if (entity != null)
            {
                if (entity.GetState() == CEntity.EEntityState.Dead)
                {
                    return;
                }
            }

            CEntity preTarget = CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
            if (preTarget != null)
            {
                // The previous target's collider is switched back on before the target changes.
                preTarget.ToggleCollider(true);
            }
            int preTargetId = m_targetDefenderId;

            m_targetDefenderId = id;
            // The selection effect changes only when the id changes. It is removed from the old
            // target if one was shown, then shown on the new entity, which may be null.
            if (preTargetId != id)
            {
                if (preTarget != null)
                {
                    if (m_selectEffectMgr.IsSelectTarget())
                    {
                        m_selectEffectMgr.RemoveEffect();
                    }
                }
                preTarget = CEntityManager.GetInstance().GetEntity(id);
                m_selectEffectMgr.ShowEffect(preTarget);
            }

            preTarget = CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
            if (preTarget != null && preTarget is CNPC)
            {
                preTarget.ToggleCollider(true);
            }

            // An id of 0 skips the monster, top-head and selection updates. Any other id, -1
            // included, runs them. A null entity then sends target id 0 through EntitySelect_Event
            // and Int32.MinValue to the top-head window.
            if (id != 0)
            {
                if (preTarget is CMonster)
                {
                    _SwitchMonster(preTarget as CMonster);
                }

                _SwitchEntityTopHead(preTarget);
                _SelectEntity(preTarget);
            }
        }

        /// <summary>
        /// Broadcasts the new selection through EntitySelect_Event. A null target broadcasts id 0
        /// and type 0.
        /// </summary>
        private void _SelectEntity(CEntity target)
        {
            if (target == null)
            {
                m_lastSelectEnt = null;
                StaticParam.EntitySelectParam.m_targetId = 0;
                StaticParam.EntitySelectParam.entType = 0;
                Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
                return;
            }
            if (target is CDefender || target is CNPC || target is CCollection)
            {
                m_lastSelectEnt = target;
                int EntityType = (int)target.GetEntityType();
                //要求boss不用选中显示
                if (EntityType == 6 && ((CMonster)m_lastSelectEnt).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                {
                    EntityType = -1;
                }
                // These kinds also notify the entity's own dispatcher before the global one, and
                // no further dispatch follows.
                if (target is CNPC || target is CCollection || target is CEscort)
                {
                    StaticParam.EntitySelectParam.m_targetId = m_targetDefenderId;
                    StaticParam.EntitySelectParam.entType = EntityType;

                    target.GetEventDispatcher().DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
                    Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
                    return;
                }

                // Other defenders are announced only on the global dispatcher.
                CDefender defender = (CDefender)m_lastSelectEnt;
                if (defender != null)
                {
                    StaticParam.EntitySelectParam.m_targetId = m_targetDefenderId;
                    StaticParam.EntitySelectParam.entType = EntityType;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.EntitySelect_Event, StaticParam.EntitySelectParam);
                }
            }
        }


        /// <summary>
        /// Sends the monster id to the monster window, or Int32.MinValue for a boss or null. The
        /// window is opened on the first call and updated through MonsterSelect afterwards.
        /// </summary>
        private void _SwitchMonster(CMonster monster)
        {
            if (monster != null)
            {
                if (monster.GetMonsterType() != CMonster.EMonsterType.bossMonster)
                {
                    StaticParam.sMonsterSelectParam.m_MonsterEntId = monster.GetEntityID();
                }
                else
                {
                    StaticParam.sMonsterSelectParam.m_MonsterEntId = Int32.MinValue;
                }
            }
            else
            {
                StaticParam.sMonsterSelectParam.m_MonsterEntId = Int32.MinValue;
            }

            if (!m_bMonsterBloodCreated)
            {
                m_bMonsterBloodCreated = true;
                LuaBrigde.GetInstance().OpenWindow("InGame/MonsterHangPointWnd", "Wnd_hangPoint_monster", StaticParam.sMonsterSelectParam);
            }
            else
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.MonsterSelect, StaticParam.sMonsterSelectParam);
            }
        }

        /// <summary>
        /// Fills the shared top-head param and opens the top-head window once, then updates it
        /// through events.
        /// </summary>
        private void _SwitchEntityTopHead(CEntity ent)
        {
            if (!m_ShowTopHead)
            {
                return;
            }

            // Only players and boss monsters get their real id here. Every other entity keeps
            // Int32.MinValue, even though its other fields are still filled in.
            int id = Int32.MinValue;
            if (ent != null)
            {
                int EntityType = (int)ent.GetEntityType();
                if (ent is CPlayer)
                {
                    id = ent.GetEntityID();
                }

                if ((ent is CMonster) && (ent as CMonster).GetMonsterType() == CMonster.EMonsterType.bossMonster)
                {
                    id = ent.GetEntityID();
                    //boss不选中
                    EntityType = -1;
                }

                // Defaults used when the entity is not a defender, player or monster, for example
                // hp and max hp of 1 and level 1.
                float hp = 1.0f, cur_hp = 1.0f;
                int profession = 0;
                string atlas = String.Empty;
                string image = string.Empty;
                int bloodnum = 1;
                int level = 1;
                string nickname = string.Empty;

                if (ent != null && ent is CDefender)
                {
                    hp = (ent as CDefender).GetPropertyWithType(CDefender.EPropertyType.HP);
                    cur_hp = (ent as CDefender).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                    level = (ent as CDefender).GetLevel();
                }

                if (ent is CPlayer)
                {
                    profession = (ent as CPlayer).GetProfession();
                    nickname = (ent as CPlayer).GetNickname();
                }

                if (ent is CMonster)
                {
                    (ent as CMonster).GetHead(out atlas, out image);
                    bloodnum = (ent as CMonster).GetBloodNum();
                }


                StaticParam.EntitySelectParam_EntityTopHead.m_targetId = id;
                StaticParam.EntitySelectParam_EntityTopHead.entType = EntityType;

                // HP values are truncated from float to int.
                StaticParam.EntitySelectParam_EntityTopHead.hp = (int)cur_hp;
                StaticParam.EntitySelectParam_EntityTopHead.maxhp = (int)hp;
                // A non-empty player nickname is preferred over the entity's own name.
                StaticParam.EntitySelectParam_EntityTopHead.name = !string.IsNullOrEmpty(nickname) ? nickname : ent.GetName();
                StaticParam.EntitySelectParam_EntityTopHead.job = profession;
                StaticParam.EntitySelectParam_EntityTopHead.head_atlas = atlas;
                StaticParam.EntitySelectParam_EntityTopHead.head = image;
                StaticParam.EntitySelectParam_EntityTopHead.bloodnum = bloodnum;
                StaticParam.EntitySelectParam_EntityTopHead.level = level;

                if (m_HeadEverShow)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.EntityTopHead_Event, StaticParam.EntitySelectParam_EntityTopHead);
                }
                else
                {
                    m_HeadEverShow = true;
                    LuaBrigde.GetInstance().OpenWindow("InGame/EntityTopHeadWnd", "wnd_EntityHead", StaticParam.EntitySelectParam_EntityTopHead);
                }
            }
            else
            {
                // With no entity, only the target id is written. The other fields keep whatever
                // the previous selection left in the shared param.
                StaticParam.EntitySelectParam_EntityTopHead.m_targetId = id;

                if (m_HeadEverShow)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.EntityTopHead_Event, StaticParam.EntitySelectParam_EntityTopHead);
                }
                else
                {
                    m_HeadEverShow = true;
                    LuaBrigde.GetInstance().OpenWindow("InGame/EntityTopHeadWnd", "wnd_EntityHead", StaticParam.EntitySelectParam_EntityTopHead);
                }
            }
        }

        private void ToLuaEntityDead_Event(IParam data)
        {
            // Reports the last selected entity's id through EntityDead_Event.
            StaticParam.DeadEventParam.m_entityId = m_lastSelectEnt.GetEntityID();
            Global.g_eventDispatcher.DispatchEvent(EEventID.EntityDead_Event, StaticParam.DeadEventParam);
        }

        private void ToLuaAddBuff_Event(IParam data)
        {
        }

        private void ToLuaRemoveBuff_Event(IParam data)
        {
        }
        //计算点击目标位置的路径,nSeek表示是否寻路
        public void CalculatePath(Vector3 position, int nSeek = 5000)
        {
            m_List.Clear();
            Vector3 mPosition = CRole.GetInstance().GetPosition();
            // Both ends are snapped first, so the tile indices and line checks below use snapped
            // coordinates.
            mPosition = CMapSetting.FixWorldPos(mPosition);
            position = CMapSetting.FixWorldPos(position);

            // Tile column and row indices come from the x and z coordinates divided by the tile
            // width and depth.
            int srcColumn = (int)Mathf.Floor(mPosition.x / CMapSetting.MapTileSize.x);
            int srcRow = (int)Mathf.Floor(mPosition.z / CMapSetting.MapTileSize.y);
            int dstColumn = (int)Mathf.Floor(position.x / CMapSetting.MapTileSize.x);
            int dstRow = (int)Mathf.Floor(position.z / CMapSetting.MapTileSize.y);

            bool bDstPositionNotWalkAble = !CMap.GetInstance().IsTileWalkAble(position);
            bool bFindWalkAblePos = false;
            if (bDstPositionNotWalkAble)
            {
                // A blocked destination is pulled back toward the role one tile length at a time.
                // For example, with a distance of 10 and a tile size of 1, the step is 0.1 and the
                // points at fractions 0.9, 0.8 and so on are tried until one is walkable.
                float fStep = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / Vector3.Distance(mPosition, position);
                float fVar = 1;
                Vector3 nextPosition = position;
                while (fVar > 0.0f)
                {
                    fVar -= fStep;
                    nextPosition = Vector3.Lerp(mPosition, position, fVar);
                    if (CMap.GetInstance().IsTileWalkAble(nextPosition))
                    {
                        bFindWalkAblePos = true;
                        break;
                    }
                }

                if (bFindWalkAblePos)
                {
                    position = nextPosition;
                }
                else
                {
                    return;
                }
            }

            //先判断点击路线是否通畅
            bool bDirectWalkAble = true;
            // Checks the straight line at one-tile intervals, excluding both ends. For example, a
            // distance of 4.5 with a tile size of 1 samples fractions of about 0.22, 0.44, 0.67
            // and 0.89. A single blocked sample sends the path to A*.
            float fStep2 = Mathf.Min(CMapSetting.MapTileSize.x, CMapSetting.MapTileSize.y) / Vector3.Distance(mPosition, position);
            float fBarstep = fStep2;
            Vector3 nonExistPoint = mPosition;
            while (fBarstep < 1.0f)
            {
                nonExistPoint = Vector3.Lerp(mPosition, position, fBarstep);
                if (!CMap.GetInstance().IsTileWalkAble(nonExistPoint))
                {
                    bDirectWalkAble = false;
                    break;
                }
                fBarstep += fStep2;
            }

            List<Vector3> listForStart;
            if (bDirectWalkAble)
            {
                // A clear line gives a two-point path: the role's unsnapped position, then the
                // destination.
                m_List.Add(CRole.GetInstance().GetPosition());
                CMapSetting.FixMapPos(ref position);
                m_List.Add(position);
            }
            else
            {
                if (bFindWalkAblePos)
                {
                    if (bDstPositionNotWalkAble)
                    {
                        // The tile indices are recomputed for the pulled-back destination. If it
                        // landed in the role's own tile, there is nothing to walk.
                        dstColumn = (int)Mathf.Floor(position.x / CMapSetting.MapTileSize.x);
                        dstRow = (int)Mathf.Floor(position.z / CMapSetting.MapTileSize.y);

                        if (srcColumn == dstColumn && srcRow == dstRow) return;
                    }
                }


                listForStart = CMap.GetInstance().SeekPath(
                    (int)Mathf.Floor(mPosition.x / CMapSetting.MapTileSize.x),
                    (int)Mathf.Floor(mPosition.z / CMapSetting.MapTileSize.y),
                    (int)Mathf.Floor(position.x / CMapSetting.MapTileSize.x),
                    (int)Mathf.Floor(position.z / CMapSetting.MapTileSize.y));

                // A null result from SeekPath means no route, and m_List stays empty.
                if (listForStart == null) return;

                // m_List now refers to the list returned by SeekPath itself, and the destination
                // is appended to it.
                m_List = listForStart;
                CMapSetting.FixMapPos(ref position);
                m_List.Add(position);
            }

            bool stopPath = false;
            CActivity firstActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            // A move activity already in progress is popped and reused, then continued below.
            // Otherwise a new move activity is taken from the cache with the role as its entity.
            if (firstActivity != null && firstActivity is CRoleMoveActivity && firstActivity.GetActivityStatus() == CActivity.EActivityStatus.Doing)
            {
                firstActivity = CRole.GetInstance().GetActivityMgr().PopActivity();
            }
            else
            {
                stopPath = true;
                StaticParam.CActivityParam param = StaticParam.Activity;
                param.entity = CRole.GetInstance();
                firstActivity = CClassCacheManager.New<CRoleMoveActivity>(StaticParam.Activity);
            }

            // StartMove is only called with at least a start point and an end point.
            if (m_List.Count >= 2)
            {
                StaticParam.CActivityParam param = StaticParam.Activity;
                param.entity = CRole.GetInstance();
                CRole.GetInstance().StartMove(m_List, new CActivity[] { firstActivity });

                if (!stopPath)
                {
                    firstActivity.ContinueActivity();
                }
            }
            else
            {
                Debuger.Log("=====>>>主角路径点为空..");
            }
        }

        /// <summary>
        /// Returns null when there is no target or its entity no longer exists.
        /// </summary>
        public CEntity GetCurrentTarget()
        {
            return CEntityManager.GetInstance().GetEntity(m_targetDefenderId);
        }

        /// <summary>
        /// Makes the next monster or top-head selection open its window again instead of only
        /// sending an update event.
        /// </summary>
        public void Clear()
        {
            m_bMonsterBloodCreated = false;
            m_HeadEverShow = false;
        }

        /// <summary>
        /// Reverses Initialize: unloads both arrows, clears the target id and removes the same
        /// three listeners with the same owner.
        /// </summary>
        public void Uninitialize()
        {
            m_clickEffect.Unload();
            m_clickEffectRed.Unload();
            m_targetDefenderId = -1;
            Global.g_eventDispatcher.RemoveEventListener(EEventID.ASYNC_ASTAR_RESULT, _AsyncAstarResult, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.ASYNC_CHANGE_OBSTRACLE, _ChangeObstracle, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.PlayerInputSelect, LuaSetTarget, this);
        }
    }

    /// <summary>
    /// Parameter object that carries a single CGo.
    /// </summary>
    public class InitParam : IParam
    {
        public CGo go;
    }
}
