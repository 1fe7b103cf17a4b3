/*
 * Client-side monster entity: it loads its type, life count, HP, level, name and head portrait
 * from a monster table row, then reads an owner id from the shared binary stream. It tracks boss
 * ownership through BossOwnerChange events and adds itself to and removes itself from the minimap
 * on EnterMap and LeaveMap. In show mode it fades its model in and shakes it along its facing
 * direction each time it is attacked. The shake uses a timer whose id, tick count and parameters
 * are held in fields shared by the attack handler and the tick callback.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// Monster entity, built on CAttacker; pooled instances are reset through FakeCtr rather than
    /// the constructor.
    /// </summary>
    internal class CMonster : CAttacker
    {
        public enum EMonsterType
        {
            /// <summary>
            /// Numbering starts at 1, so a t_type of 1, 2 or 3 in the monster table maps to small,
            /// elite and boss.
            /// </summary>
            smallMonster = 0x1,
            eliteMonster,
            bossMonster,
        }
        
        /////////////////////////////////////
        EMonsterType m_monsterType;
        int m_life_number; // 血量数

        /// <summary>
        /// The three shake values below are defaults; EnterMap may overwrite them from global
        /// config 10254.
        /// </summary>
        int m_basTime = 7; //被攻击抖动次数
        float m_basDelta = 0.04f; //被攻击抖动时间间隔
        float m_basOffset = 0.04f; //被攻击每次抖动偏移值
        /// <summary>
        /// Zero means no shake timer is running; _OnBeAttacked and the last shake tick both rely on
        /// this.
        /// </summary>
        private ulong m_basTimerId;//被攻击抖动计时器id
        private int m_nowTime;//被攻击抖动次数计数
        private string m_head;
        private string m_head_atlas;
        private int m_ownerId;

        //////////////////////////////////////
        public CMonster() : base()
        {
                
        }

	    /// <summary>
	    /// 获取实体类型
	    /// </summary>
	    /// <returns></returns>
	    public override CEntity.EEntityType GetEntityType()
	    {
		    return CEntity.EEntityType.Monster;
	    }

        //缓存对象初始化
        public override void FakeCtr(IParam param)
        {
            // Cached objects are reused, so every per-instance field goes back to a neutral value
            // here before InitTemplate and InitInstance fill it again.
            base.FakeCtr(param);
            m_monsterType = EMonsterType.smallMonster;
            m_life_number = 1;
            m_head = string.Empty;
            m_ownerId = -1;
            m_head_atlas = string.Empty; ;
        }

        #region 初始化相关
	    public override bool InitInstance(object data)
        {
            base.InitInstance(data);

            // The stream always holds a flag int followed by an int; the flag only decides whether
            // that int is kept as the owner id.
            int state = BinaryStreamReader.Singleton.ReadInt32();
            if (state == 1)
            {
                m_ownerId = BinaryStreamReader.Singleton.ReadInt32();
            }
            else
            {
                // Read and discarded so later readers stay aligned with the stream; the owner
                // stays -1.
                BinaryStreamReader.Singleton.ReadInt32();
            }

            // Registered on the monster's own dispatcher and removed again in LeaveMap.
            GetEventDispatcher().AddEventListener(EEventID.BossOwnerChange, OnBossChange, this);

			return true;
        }

        private void OnBossChange(IParam obj)
        {
            // Hard cast: the event carries a CBossOwnerChangeParam. Other monsters' ownership
            // changes are ignored by the id check.
            StaticParam.CBossOwnerChangeParam param = (StaticParam.CBossOwnerChangeParam)obj;
            if (param.m_BossId == GetEntityID())
            {
                m_ownerId = param.m_OwnerId;
                CPlayer player = CEntityManager.GetInstance().GetEntity(m_ownerId) as CPlayer;
                if (player != null)
                {
                    // Passes the same param on to the new owner's dispatcher, only when that id
                    // resolves to a CPlayer.
                    player.GetEventDispatcher().DispatchEvent(EEventID.BossOwnerChange, param);
                }
            }
        }

        public override void EnterMap()
        {
            StaticParam.CMiniMapParam paraMap = new StaticParam.CMiniMapParam();
            paraMap.entityID = GetEntityID();
            paraMap.entityType = (int)GetEntityType();

            Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapAddEntity, paraMap);

            // Added before the show-mode check, so the shake handler is registered even when the
            // display setup below is skipped.
            GetEventDispatcher().AddEventListener(EEventID.BeAttackedEvent, _OnBeAttacked, this);
            base.EnterMap();
            if (!IsShowMode)
            {
                return;
            }
            // Config string has the form "times+offset+delta", e.g. "7+0.04+0.04". It is used only
            // when it splits into exactly three parts. Note the order: offset comes before delta,
            // unlike the field declarations.
            t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10254);//10254全局表情界面震动参数
            string[] datas;
            if (globalBean != null)
            {
                datas = globalBean.t_string_param.Split('+');
                if (datas.Length == 3)
                {
                    int.TryParse(datas[0], out m_basTime);
                    float.TryParse(datas[1], out m_basOffset);
                    float.TryParse(datas[2], out m_basDelta);
                }
            }


            // The model fades from fully transparent to opaque over a time taken from global
            // config 10164, in milliseconds.
            var alpha = 0f;
            t_globalBean timeBean = ConfigBean.getBean<t_globalBean, int>(10164);
            if (timeBean == null)
            {
                return;
            }

            // Milliseconds to seconds, e.g. 500 gives a 0.5 s fade.
            float time = 0.001f * timeBean.t_int_param;

            DOTween.To(() => alpha ,  x =>
            {
	            alpha = x;
	            // The tween can outlive the monster, so each step first checks that the entity is
	            // still registered before it touches m_showObject.
	            if (CEntityManager.GetInstance().GetEntity(GetEntityID()) != null)
		            m_showObject.SetTransparent(alpha);
            }, 1f, time);
        }

        private void _OnBeAttacked(IParam p)
        {
            m_nowTime = 0;
            // A new hit restarts the shake: any running timer is removed and the tick counter
            // reset, so overlapping hits never stack offsets.
            if (m_basTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_basTimerId);
            }

            // A random first delay between 0 and 0.1 is passed with the m_basDelta interval and
            // m_basTime repeat count, which keeps monsters hit together from shaking in lockstep.
            m_basTimerId = CTimerManager.GetInstance().AddTimer(UnityEngine.Random.Range(0f, 0.1f), m_basDelta, m_basTime, this, _OnBeAttackedShake);

        }

        private void _OnBeAttackedShake(IParam p)
        {
            // Offsets cycle by tick. With offset 0.04: type 0 gives the true position, type 1
            // gives 0.08 back along the facing direction, and type 2 gives 0.04 back.
            int type = m_nowTime%3;
            m_nowTime++;
            // With m_basTime 7, ticks 1 to 6 shake, and tick 7 snaps back to the logical position
            // and clears the timer id so the next hit does not remove a finished timer.
            if (m_nowTime == m_basTime)//最后一次回归正常位置
            {
                m_basTimerId = 0;
                m_showObject.SetPosition(GetPosition());
                return;
            }

            // Base point one offset behind the logical position, so case 0 lands exactly on
            // GetPosition().
            Vector3 noTremblingPos = GetPosition() - m_basOffset * m_showObject.GetDirection();
            switch (type)
            {
                case 0:
                    m_showObject.SetPosition(noTremblingPos + m_basOffset * m_showObject.GetDirection());
                    break;

                case 1:
                    m_showObject.SetPosition(noTremblingPos - m_basOffset * m_showObject.GetDirection());
                    break;
                default:
                    m_showObject.SetPosition(noTremblingPos);
                    break;
            }
        }

        public override void LeaveMap()
        {
            StaticParam.CMiniMapParam paraMap = new StaticParam.CMiniMapParam();
            paraMap.entityID = GetEntityID();
            paraMap.entityType = (int)GetEntityType();
            Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapRemoveEntity, paraMap);
  
            _RemoveHangPointWnd();
            // Mirrors the listeners added in InitInstance and EnterMap; leaving them would keep
            // callbacks pointing at a pooled object.
            GetEventDispatcher().RemoveEventListener(EEventID.BeAttackedEvent, _OnBeAttacked, this);
            GetEventDispatcher().RemoveEventListener(EEventID.BossOwnerChange, OnBossChange, this);
            base.LeaveMap();
        }
	    
	    /// <summary>
        /// 从数据表初始化基础数据. 用于创建时读表数据的外部初始化
        /// </summary>
        /// <param name="data"></param>
        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            t_monsterBean pData = data as t_monsterBean;

            if (pData == null)
            {
                Debuger.Err("没有找到该Monster");
                return;
            }

            SetResName(pData.t_resources_name);
            SetTempResName(pData.t_resources_tidai);
            SetEffectID(pData.t_effect);

            // Casts the raw table number straight to the enum, with no range check.
            m_monsterType = (EMonsterType)pData.t_type;
            m_life_number = pData.t_life_number;
            SetProperty(EPropertyType.HP, EPropertyFlag.BASE, pData.t_maxhp);
            m_head = pData.t_head;
            m_head_atlas = pData.t_head_atlas;
            SetLevel(pData.t_level);
            SetName(pData.t_name);
        }

        #endregion

        #region 头顶血条相关

        public virtual void _CreateHangPointWnd()
        {
        }

        public void _RemoveHangPointWnd()
        {
            // The head-bar window listens on this entity's dispatcher for this event to remove
            // itself.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveMonsterHangPoint, null);
        }

        #endregion
        #region 获取一些数据
        public int GetBloodNum()
        {
            return m_life_number;
        }

        public int GetOwner()
        {
            return m_ownerId;
        }

        public EMonsterType GetMonsterType()
        {
            return m_monsterType;
        }

        public void GetHead(out string atlas, out string head)
        {
            atlas = m_head_atlas;
            head = m_head;
        }
        #endregion

        /// <summary>
        /// Buffs apply only between monsters.
        /// </summary>
        public override bool BuffAble(CEntity entity)
        {
            if (entity is CMonster)
                return true;
            return false;
        }
        /// <summary>
        /// Debuffs apply only to players.
        /// </summary>
        public override bool DebuffAble(CEntity entity)
        {
            if (entity is CPlayer)
                return true;
            return false;
        }
    }
}
