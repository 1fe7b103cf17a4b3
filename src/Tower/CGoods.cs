/*
 * A dropped item on the map, drawn through a 2D grid object, which the local role picks up by
 * walking close to it. FakeCtr reads the pickup distance, pickup delay and drop-animation settings
 * from config. InitInstance reads the dropper, the animation flag and owner ids from the shared
 * binary stream and starts listening for role moves. EnterMap shows the item and either places it
 * or slides it from above the dropper to its own spot. Each role move drives a pickup state held
 * in m_sendMsg and two timer ids, which waits while the bag is full; LeaveMap undoes what
 * InitInstance and EnterMap set up.
 */
using Data.Beans;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CGoods : CEntity
    {
        #region --Property--

        private int m_Color;                   // 物品的颜色
        /// <summary>
        /// True while a pickup attempt is pending for the current stay in range; cleared when the
        /// role leaves range or is not idle when the delay fires, so the next position update
        /// schedules again.
        /// </summary>
        private bool m_sendMsg;
        /// <summary>
        /// Id of the delayed pickup timer, 0 when none; m_bagTimeId below follows the same rule for
        /// the bag-full retry timer.
        /// </summary>
        private UInt64 m_CountTimeId;
        private UInt64 m_bagTimeId;

        /// <summary>
        /// Pickup radius in world units, overwritten in FakeCtr.
        /// </summary>
        private float m_DisPick = 2f;
        /// <summary>
        /// Multiplied by 0.001 when scheduled, so it is read as milliseconds: the default of 2
        /// means a delay of 0.002 s if the config entry is missing.
        /// </summary>
        private float m_PickCD = 2f;
        private bool m_bIsMoney;
        private string m_itemIcon = string.Empty;
        private string m_itemSet = string.Empty;
        /// <summary>
        /// Role ids allowed to pick this drop up; an empty list means anyone (see IsBelongTo).
        /// </summary>
        private List<string> m_owners = new List<string>();
        private int m_Dropper;// 掉落物来源id
        /// <summary>
        /// All display of the goods goes through this grid object; SetPosition, SetShowMode and
        /// LeaveMap use it instead of the base show object.
        /// </summary>
        protected CMap2DGridGo m_showObject_ = CClassCacheManager.New<CMap2DGridGo>();

        private bool m_bPlayAnimation;//是否播放掉落动画
        private float m_moveSpeed = 0.5f;//移动速度
        private Vector3 m_bossDeathPos = Vector3.zero;//怪物死亡点
        private Vector3 m_startPos = Vector3.up * 10f;//掉落点相对于怪物死亡点的偏移量
        private Vector3 m_fixedPos = Vector3.zero;//固定掉落点

        private CEntityGo callbackTest = new CEntityGo();
        #endregion

        public CGoods()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // For example a config value of 250 gives a pickup radius of 2.5 units.
            m_DisPick = ConfigBean.getBean<t_globalBean, int>(10028).t_int_param / 100f;

            var bean = ConfigBean.getBean<t_globalBean, int>(10132);
            if (bean != null)
            {
                m_PickCD = bean.t_int_param;
            }

            m_sendMsg = false;
            // Instances are pooled, so owners from an earlier use are cleared here before
            // InitInstance adds the new ones.
            m_owners.Clear();

            var bean2 = ConfigBean.getBean<t_globalBean, int>(10301);
            if (bean2 != null)
            {
                string tstr = bean2.t_string_param;
                string[] temp = tstr.Split('+');
                // The setting is "height+speed", for example "8+1" starts the drop 8 units above
                // the dropper and moves it at speed 1; at least two '+' parts are expected.
                m_startPos = Vector3.up * (float)Convert.ToDouble(temp[0]);
                m_moveSpeed = (float)Convert.ToDouble(temp[1]);
            }
        }

        public bool IsBelongTo(string roleId)
        {
            if (m_owners.Count == 0)
                return true;
            return m_owners.Contains(roleId);
        }

        #region -- Init--

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            m_Dropper = BinaryStreamReader.Singleton.ReadInt32();
            // Stream layout: dropper id as Int32, animation flag as Int32 (only 1 means play),
            // owner count as Int16, then that many owner id strings.
            m_bPlayAnimation = BinaryStreamReader.Singleton.ReadInt32() == 1;
            int len = BinaryStreamReader.Singleton.ReadInt16();
            for (int i = 0; i < len; i++)
            {
                string role_id = BinaryStreamReader.Singleton.ReadString();
                m_owners.Add(role_id);
            }

            // Subscribed here rather than in EnterMap; LeaveMap removes the same handler.
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);
            return true;
        }

        public int GetColor()
        {
            return m_Color;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);
            t_itemBean goodsData = (t_itemBean)data;
            SetResName(goodsData.t_drop_model);
            SetTempResName(null);// 没有默认的模型

            SetName(goodsData.t_name);
            m_itemIcon = goodsData.t_item_drop_icon;
            m_itemSet = goodsData.t_item_drop_icon_set;
            m_Color = goodsData.t_default;
            //钱币的ID为-1，-2，-4
            m_bIsMoney = goodsData.t_id == -1 || goodsData.t_id == -2 || goodsData.t_id == -4;
        }

        public virtual void _CreateHangPointWnd()
        {
            StaticParam.CGoodEventParam p = new StaticParam.CGoodEventParam();
            p.m_name = GetName();
            p.m_entity = this;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Good, p);
        }

        public void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }

        #endregion

        #region Callback

        // 进入地图
        public override void EnterMap()
        {
            SetShowMode(IsShowMode);
            m_showObject_.SetDirection(m_direction, false);
            // If the dropper is no longer registered, m_bossDeathPos keeps whatever value it
            // already held.
            CEntity FromEntity = CEntityManager.GetInstance().GetEntity(m_Dropper);
            // The position already set on the entity is kept as the final landing spot.
            m_fixedPos = GetPosition();
            if (FromEntity != null)
                m_bossDeathPos = FromEntity.GetPosition();
            
            if (m_bPlayAnimation)
                CoroutineManager.Singleton.StartCoroutine(UpdatePos());
            else
                SetPosition(m_fixedPos);

            // Checks the pickup range once right away, so an item landing next to the role can be
            // picked up without the role moving.
            _RolePosUpdate(null);
        }

        IEnumerator UpdatePos()
        {
            // The slide starts at the dropper's position plus the configured offset.
            Vector3 startPos = m_bossDeathPos + m_startPos;
            SetPosition(startPos);
            float timer = 0;
            float distance = Vector3.Distance(startPos, m_fixedPos);
            while (distance > 0.01f)
            {
                // Lerp clamps its factor to 1, so the loop ends once timer reaches 1: with
                // m_moveSpeed 0.5 the timer grows by 0.25 per second and the slide takes about 4
                // s, with speed 1 about 2 s.
                timer += Time.deltaTime * m_moveSpeed * 0.5f;
                Vector3 newPos = Vector3.Lerp(startPos, m_fixedPos, timer);
                SetPosition(newPos);
                distance = Vector3.Distance(newPos, m_fixedPos);
                yield return null;
            }
        }


        /// <summary>
        /// Goods keep a fixed facing, so direction changes are ignored.
        /// </summary>
        public override void SetDirection(Vector3 pos, bool tween = true)
        {
        }

        /// <summary>
        /// Empty, so the transparent-tile check in SetPosition has no visible effect on goods.
        /// </summary>
        public override void SetTransparent(bool value)
        {
        }


        public CMap2DGridGo GetShowObj_()
        {
            return m_showObject_;
        }


        // 设置实体的显示模式
        public override void SetShowMode(bool value)
        {
            // Stored before the registration check, so the flag is kept even when nothing is
            // loaded.
            IsShowMode = value;
            // 实体类型事件抛出
            GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);

            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }

            IsShowMode = value;

            // Both calls reach the empty overrides in this class, so they change nothing that is
            // shown.
            SetDirection(GetDirection(), false);
            SetState(GetState(), TranslateAction(m_actionId), false);
            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
            {
                return;
            }
            // HasEntityChecker takes ownership of this parameter and returns it to the cache.
            IntParam p = CClassCacheManager.New<IntParam>();
            p.value = m_entityID;
            m_showObject_.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
            // The sprite is replaced only when both the icon set and icon name from the template
            // are non-empty.
            if (m_itemSet != string.Empty && m_itemIcon != string.Empty)
                m_showObject_.SetSpriteRendererSprite(m_itemSet, m_itemIcon);

            // Colour 4 and above adds effect 20053 + (colour - 4): colour 4 gives 20053, colour 6
            // gives 20055.
            if (m_Color >= 4)
            {
                // The shared static parameter has every field set before AddEffect reads it.
                StaticParam.AddEffectParam.type = EViewEffectEType.Normal;
                StaticParam.AddEffectParam.effectId = 20053 + (m_Color - 4);
                StaticParam.AddEffectParam.forward = GetDirection();
                StaticParam.AddEffectParam.hasPos = true;
                StaticParam.AddEffectParam.pos = GetPosition();
                GetEffectMgr().AddEffect(StaticParam.AddEffectParam);
            }

            // Rerunning SetShowMode after the display setting changes shows or removes the name
            // accordingly.
            if (CEntityDisplaySetting.GetInstance().ShowGoodsName())
            {
                _CreateHangPointWnd();
            }
            else
            {
                _RemoveHangPointWnd();
            }
        }

        public override void SetPosition(Vector3 pos)
        {
            m_pos = pos;
            m_showObject_.SetPosition(pos);
            // Tile coordinates are floor(x / tile width) and floor(z / tile height), the same rule
            // the other movable entities use.
            m_tilePos.Set((float)Math.Floor(m_pos.x / CMapSetting.MapTileSize.x), (float)Math.Floor(m_pos.z / CMapSetting.MapTileSize.y));
            SetTransparent(CMap.GetInstance().IsTileAlpha(CMapSetting.FixWorldPos(m_pos)));

            // The shared static event parameter is overwritten on every call, so listeners must
            // copy the position.
            StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
            m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
        }


        // 物品刷新的时候的回调
        private void _RolePosUpdate(IParam param)
        {
            Vector3 goodsPos = GetPosition();
            Vector3 rolePos = CRole.GetInstance().GetPosition();
            float dis = Vector3.Distance(goodsPos, rolePos);
            // Entering the radius schedules one delayed attempt; staying inside does nothing more
            // until m_sendMsg is cleared.
            if (dis < m_DisPick)
            {
                if (!m_sendMsg)
                {
                    m_sendMsg = true;
                    // Any earlier delay is cancelled so only one pickup delay is pending at a
                    // time.
                    if (m_CountTimeId != 0)
                    {
						CTimerManager.GetInstance().RemoveId(m_CountTimeId);
                        m_CountTimeId = 0;
                    }

                    // For example a config value of 500 gives a delay of 0.5 s before the pickup
                    // is tried.
                    m_CountTimeId = CTimerManager.GetInstance().AddDelay(m_PickCD * 0.001f, this, _param =>
                        {
                            if (CRole.GetInstance().GetState() == CEntity.EEntityState.Idle)
                            {
                                // Money skips the bag-full check and is requested at once.
                                if (!m_bIsMoney &&
                                    LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull"))
                                {
                                    LuaBrigde.GetInstance().ShowTip(1, "背包已满，请清理");
                                    //每1秒请求一下拾取，背包不满时拾取
                                    if (m_bagTimeId != 0)
                                    {
										CTimerManager.GetInstance().RemoveId(m_bagTimeId);
                                        m_bagTimeId = 0;
                                    }
                                    // Retries every second: once the role is no longer idle it
                                    // stops and clears m_sendMsg, otherwise it requests the pickup
                                    // as soon as the bag has room and stops itself.
                                    m_bagTimeId = CTimerManager.GetInstance().AddTimer(1f, 1, 10000, this, data =>
                                    {
                                        if (CRole.GetInstance().GetState() != CEntity.EEntityState.Idle)
                                        {
                                            m_sendMsg = false;
											CTimerManager.GetInstance().RemoveId(m_bagTimeId);
                                            m_bagTimeId = 0;
                                        }
                                        else
                                        {
                                            if (!LuaBrigde.GetInstance().CallLua<bool>("IsRoleBagFull"))
                                            {
                                                CBattleService.GetInstance()
                                                            .ReqPickupGoods(GetEntityID());
											CTimerManager.GetInstance().RemoveId(m_bagTimeId);
                                                m_bagTimeId = 0;
                                            }
                                        }
                                    });
                                }
                                else
                                    CBattleService.GetInstance()
                                                .ReqPickupGoods(GetEntityID());
								// The delay timer id is released once the attempt is handled,
								// whether or not the bag was full.
								CTimerManager.GetInstance().RemoveId(m_CountTimeId);
                                m_CountTimeId = 0;
                            }
                            else
                            {
                                // The role was busy when the delay fired, so the flag is cleared
                                // and the next role position update schedules a new attempt.
                                m_sendMsg = false;
                            }
                        });
                }
            }
            else
            {
                // Leaving the radius cancels the pending delayed pickup; the next entry schedules
                // a new one.
                m_sendMsg = false;
                if (m_CountTimeId != 0)
                {
					CTimerManager.GetInstance().RemoveId(m_CountTimeId);
                    m_CountTimeId = 0;
                }
            }
        }

        /// <summary>
        /// 获取实体的类型
        /// </summary>
        public override CEntity.EEntityType GetEntityType()
        {
            return EEntityType.Goods;
        }

        // 离开地图
        public override void LeaveMap()
        {
            // Teardown is done here without calling the base LeaveMap: display unload, name
            // removal, the listener from InitInstance, activities, effects, timers tied to this
            // object, then the leave event.
            m_showObject_.Unload(true);
            _RemoveHangPointWnd();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);

            m_activityMgr.CancelAllActivity();
            m_effectMgr.Clear();
            CTimerManager.GetInstance().RemoveObj(this);
            GetEventDispatcher().DispatchEvent(EEventID.EntityLeaveMapEvent);
        }

        #endregion

        #region Virtual Method  >  Don't Detele

        /// <summary>
        /// Empty so goods ignore state changes, including the call made from SetShowMode.
        /// </summary>
        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }

        #endregion
    }
}
