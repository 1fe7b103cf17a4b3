/*
 * Adds combat properties to an entity. Each property type keeps a base, an attach and a proportion
 * value in three dictionaries, combined as (base + attach) × (1 + proportion / 10000).
 * ChangeProperty routes a delta by property type and flag to a clamping helper, stores the clamped
 * amount, then raises ChangeProperty_Event with the resulting effective value. Current hp takes
 * its own path, clamped to [0, max hp] and announced with ChangeHp_Event. Level, transfer level,
 * fight power and current hp live in plain fields, and InitInstance continues the base stream read
 * with hp, level, organisation id and buffs.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Tower
{
    /// <summary>
    /// 防御者类，具备接受攻击的能力
    /// </summary>
    public class CDefender : CEntity
    {
        /// <summary>
        /// Values 1–16 are defender properties and are seeded in all three dictionaries. Values
        /// 101–115 are not seeded by this class, so GetPropertyWithType returns 0 with an error for
        /// them unless they were set. From the 200 range, only TRANSFERLEVEL, LEVEL and FIGHTPOWER
        /// are answered, from fields. The START and END markers serve as exclusive loop bounds.
        /// </summary>
        public enum EPropertyType
        {
            DEFFERENDER_PROPERTY_START              = 0,
            INJURY_SOLUTION                         = 1,    //免伤
            DAMAGE_REBOUND                          = 2,    //伤害反弹
            DAMAGE_REBOUND_RATIO                    = 3,    //伤害反弹比例
            CRITICAL_STRIKE_DAMAGE_REDUCTION        = 4,    //暴击伤害减免
            TOUGHNESS                               = 5,    //坚韧
            TOUGHNESS_RATIO                         = 6,    //坚韧比率
            EVASION                                 = 7,    //闪避
            EVASION_RATIO                           = 8,    //闪避比率
            LOWER_DEFENSE                           = 9,    //最低防御
            UPPER_DEFENSE                           = 10,   //最高防御
            DEFENSE                                 = 11,   //防御
            PVP_HURT_DOWN_RATIO                     = 12,   //PVP伤害降低比率
            PVE_HURT_DOWN                           = 13,   //PVE伤害降低
            ELEM_ATK_DEFENSE                        = 14,   //元素攻击防御
            HP                                      = 15,   //血量最大值
            CURRENT_HP                              = 16,   //当前血量
            DEFFERENDER_PROPERTY_END                = 17,	//防护者属性结束

            ATTACKER_PROPERTY_START                 = 100,  //攻击者属性开始
            DAMAGE_DEEPENS                          = 101,  //伤害加深
			BLOOD_SUCKING                           = 102,  //固定吸血
			BLOOD_SUCKING_RATIO                     = 103,  //比例吸血
			CRITICAL_STRIKE_DAMAGE                  = 104,  //暴击伤害
			CRITICAL_HIT                            = 105,  //暴击
			CRITICAL_HIT_RATE                       = 106,  //暴击比例
			HIT                                     = 107,  //命中
			HIT_RATIO                               = 108,  //命中比率
			LOWER_ATTACK_POWER                      = 109,  //最小攻击力
			UPPER_ATTACK_POWER                      = 110,  //最大攻击力
			ATTACK                                  = 111,  //攻击力
			PVP_HURT_UPPER_RATIO                    = 112,  //PVP伤害提升比率
			PVE_HURT_UPPER_RATIO                    = 113,  //PVE伤害提升比率
			ELEM_ATK                                = 114,  //元素攻击
			LUCKY                                   = 115,  //幸运
            ATTACKER_PROPERTY_END                   = 116,  //攻击者属性结束

            GOODEVIL                                = 201,	//善恶值
            TRANSFERLEVEL                           = 202,	//转职
            LEVEL                                   = 203,	//等级
            CULTIVATION                             = 204,	//修为
            EXP                                     = 205,	//经验
            FIGHTPOWER                              = 206,	//战斗力
            SKILLEXP                                = 207,	//技能经验
        }

        /// <summary>
        /// Picks the dictionary: BASE is m_baseProperty, ATTACH is m_attachProperty and PROPORTION
        /// is m_scaleProperty.
        /// </summary>
        public enum EPropertyFlag
        {
            BASE						=1,
            ATTACH						=2,
            PROPORTION					=3
        }

        protected long                     			m_compId;					//角色的组织id
        public float                                m_currentHp;                //当前血量
        public int                                  m_level = 1;                //等级
        public int                                  m_transferLevel;            //转职
        public int                                  m_fightPower;               //战斗力
        protected Dictionary<EPropertyType, float>         m_baseProperty = new Dictionary<EPropertyType, float>();         //基础属性
        protected Dictionary<EPropertyType, float>         m_attachProperty = new Dictionary<EPropertyType, float>();       //附加属性
        /// <summary>
        /// Proportion values are in units of 1/10000, so 2500 means +25%.
        /// </summary>
        protected Dictionary<EPropertyType, float>         m_scaleProperty  = new Dictionary<EPropertyType, float>();        //比例属性
        protected CBuffManager                      m_buffMgr;                  //buff管理器

        /// <summary>
        /// 10000 stands for 100% of proportion. The clamps keep every scale at or above -10000, so
        /// the multiplier never drops below 0, and keep rate-type base plus attach at or above
        /// -10000.
        /// </summary>
        private float EXTREMELY_PROPORTIONAL_CONS = 10000;                      //扩大N倍，防止比例属性低于-1


        /// <summary>
        /// Every seeded type must exist in all three dictionaries, because GetPropertyWithType and
        /// the change helpers index attach and scale directly and would throw KeyNotFoundException
        /// otherwise.
        /// </summary>
        public CDefender()
        {
            m_baseProperty.Clear();
            m_attachProperty.Clear();
            m_scaleProperty.Clear();

            for (int i = (int)EPropertyType.INJURY_SOLUTION; i < (int)EPropertyType.DEFFERENDER_PROPERTY_END; i++)
            {
                SetProperty((EPropertyType)i, EPropertyFlag.BASE, 0);
                SetProperty((EPropertyType)i, EPropertyFlag.ATTACH, 0);
                SetProperty((EPropertyType)i, EPropertyFlag.PROPORTION, 0);
            }

            m_buffMgr = CClassCacheManager.New<CBuffManager>(StaticParam.EntityInitParam);
        }

        public CBuffManager GetBuffMgr()
        {
            return m_buffMgr;
        }

        public long GetCompId()
        {
            return m_compId;
        }

        /// <summary>
        /// Every call, including the one from InitInstance, raises the global
        /// ChangeRelationships_Event.
        /// </summary>
        public void SetCompId(long Id)
        {
            m_compId = Id;

            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event);
        }

		/// <summary>
		/// After the base fields, the stream holds: current hp as a float, max hp as a float stored
		/// as the base HP, level as int32, organisation id as int64, and a buff count as int16.
		/// Each buff then follows as an int32 id and an int32 remaining time. Current hp is stored
		/// without clamping or an event.
		/// </summary>
		public override bool InitInstance (object data)
		{
            base.InitInstance(data);
			
			//血量
			SetCurrentHp(BinaryStreamReader.Singleton.ReadFloat());
			SetProperty(EPropertyType.HP, EPropertyFlag.BASE, BinaryStreamReader.Singleton.ReadFloat());
			int level = BinaryStreamReader.Singleton.ReadInt32();
			SetLevel(level);
			SetCompId(BinaryStreamReader.Singleton.ReadInt64());
			int buffCount = BinaryStreamReader.Singleton.ReadInt16();
			for(int i=0; i<buffCount; ++i)
			{
				int buffId = BinaryStreamReader.Singleton.ReadInt32();
				int buffRemainTime = BinaryStreamReader.Singleton.ReadInt32();
				 
				m_buffMgr.AddBuff(buffId, buffRemainTime);
			}
			return true;
		}
		
		/// <summary>
		/// Reseeds the defender properties exactly as the constructor does, then zeroes level,
		/// organisation id, hp, transfer level and fight power.
		/// </summary>
		public override void FakeCtr (IParam param)
		{
			base.FakeCtr (param);
			
			m_baseProperty.Clear();
			m_attachProperty.Clear();
			m_scaleProperty.Clear();
			
			for(int i=(int)EPropertyType.INJURY_SOLUTION;
			    i<(int)EPropertyType.DEFFERENDER_PROPERTY_END; i++)
			{
				SetProperty((EPropertyType)i, EPropertyFlag.BASE, 0);
				SetProperty((EPropertyType)i, EPropertyFlag.ATTACH, 0);
				SetProperty((EPropertyType)i, EPropertyFlag.PROPORTION, 0);
			}
			
			m_level = 0;
			m_compId = 0;
			m_currentHp = 0;
			m_transferLevel = 0;
			m_fightPower = 0;
		}

		public override void FakeDtr ()
		{
			base.FakeDtr ();
			// Buffs are cleared after the base reset so a reset instance carries none over.
			m_buffMgr.Clear();
		}

		public override void LeaveMap ()
		{
			base.LeaveMap ();
		}

        public int GetLevel()
        {
            return m_level;
        }

        /// <summary>
        /// Unlike ChangeProperty, this neither clamps to max hp nor raises an event.
        /// </summary>
        public void SetCurrentHp(float currentHp)
        {
            m_currentHp = currentHp;
        }

        public void SetLevel(int level)
        {
            m_level = level;
        }

        /// <summary>
        /// Clamps the result to [0, max hp]. With hp 90, max 100 and +30, hp becomes 100 and 10 is
        /// returned. With hp 30 and -50, hp becomes 0 and the previous hp of 30 is returned.
        /// ChangeProperty does not use the return value.
        /// </summary>
        private float _ChangeCurrentHp(float currentHp)
        {
            float currentHpTmp = m_currentHp + currentHp;

            if (currentHpTmp < 0)
            {
                float value = m_currentHp;
                m_currentHp = 0;
                return value;
            }

            float maxHp = GetPropertyWithType(EPropertyType.HP);
            if (currentHpTmp > maxHp)
            {
                //超过最大血量时，需要把转变量改为剩余血量，不能把整个血量增值算进去
                float value = maxHp - m_currentHp;
                m_currentHp = maxHp;
                return value;
            }

            m_currentHp += currentHp;
            return currentHp;
        }

        /// <summary>
        /// Overwrites an existing entry or inserts a new one, without clamping or an event. Flags
        /// other than the three listed are ignored.
        /// </summary>
        public virtual void SetProperty(EPropertyType propertyType, EPropertyFlag propertyFlag, float value)
        {
            if(propertyFlag == EPropertyFlag.BASE)
            {
                if(m_baseProperty.ContainsKey(propertyType))
                {
                    m_baseProperty[propertyType] = value;
                }
                else
                {
                    m_baseProperty.Add(propertyType, value);
                }
            }
            else if(propertyFlag == EPropertyFlag.ATTACH)
            {
                if(m_attachProperty.ContainsKey(propertyType))
                {
                    m_attachProperty[propertyType] = value;
                }
                else
                {
                    m_attachProperty.Add(propertyType, value);
                }
            }
            else if(propertyFlag == EPropertyFlag.PROPORTION)
            {
                if(m_scaleProperty.ContainsKey(propertyType))
                {
                    m_scaleProperty[propertyType] = value;
                }
                else
                {
                    m_scaleProperty.Add(propertyType, value);
                }
            }
        }

        /// <summary>
        /// Base 100, attach 20 and scale 2500 give 120 × 1.25 = 150. A type without a base entry
        /// logs and returns 0. A type that has a base entry but is missing from the other two
        /// dictionaries throws.
        /// </summary>
        public virtual float GetPropertyWithType(EPropertyType type)
        {
            switch(type)
            {
                case EPropertyType.TRANSFERLEVEL: return m_transferLevel;
                case EPropertyType.LEVEL: return m_level;
                case EPropertyType.FIGHTPOWER: return m_fightPower;
                case EPropertyType.CURRENT_HP: return m_currentHp;
            }

            if (!m_baseProperty.ContainsKey(type))
            {
                Debuger.Err("not found property with type:" + type);
                return 0;
            }

            float value = m_baseProperty[type];
            float addValue = m_attachProperty[type];
            float scaleValue = m_scaleProperty[type];

            // This only logs; the value is still computed, with a negative multiplier.
            if (scaleValue < -EXTREMELY_PROPORTIONAL_CONS)
            {
                Debuger.Err("scaleType: " + type + " is lower than -1");
            }

            return (value + addValue) * (1 + scaleValue / EXTREMELY_PROPORTIONAL_CONS);
        }

        /// <summary>
        /// m_result holds the effective value after the change, while changeValue is returned as
        /// given, so ChangeProperty returns the delta that was actually applied. The static
        /// parameter is shared and overwritten on every call.
        /// </summary>
        protected float _DispatchEventProperty(EPropertyType propertyType, float changeValue)
        {
			StaticParam.ChangePropertyEventParam.m_propertyType = propertyType;
			StaticParam.ChangePropertyEventParam.m_result       = GetPropertyWithType(propertyType);
			StaticParam.ChangePropertyEventParam.m_changeValue  = changeValue;
			StaticParam.ChangePropertyEventParam.m_entityId     = this.GetEntityID();

            GetEventDispatcher().DispatchEvent(EEventID.ChangeProperty_Event, StaticParam.ChangePropertyEventParam);
            return changeValue;
        }
        
        /// <summary>
        /// For CURRENT_HP this returns the new current hp. Handled types return the clamped delta,
        /// PROPORTION on rate types or HP logs and returns 0, and any type not listed, such as
        /// DEFENSE or all attacker types, returns 0 with no change in this class.
        /// </summary>
        public virtual float ChangeProperty(EPropertyType type, EPropertyFlag flag, float value)
        {
            float changeValue = 0;
            float nextVlaue = value;

            if(type == EPropertyType.CURRENT_HP)
            {
                // The flag is ignored for current hp, and the event carries hp and max hp
                // truncated to int.
                _ChangeCurrentHp(value);

				StaticParam.ChangeHpParam.m_Hp      = (int)m_currentHp;
                StaticParam.ChangeHpParam.m_MaxHp   = (int)GetPropertyWithType(EPropertyType.HP);
                GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);
                return m_currentHp;
            }

            switch(type)
            {
                // Rate-style types take only base or attach changes, and base plus attach may not
                // go below -10000.
                case EPropertyType.INJURY_SOLUTION:
                case EPropertyType.DAMAGE_REBOUND_RATIO:
                case EPropertyType.CRITICAL_STRIKE_DAMAGE_REDUCTION:
                case EPropertyType.TOUGHNESS_RATIO:
                case EPropertyType.EVASION_RATIO:
                case EPropertyType.PVP_HURT_DOWN_RATIO:
                case EPropertyType.PVE_HURT_DOWN:
                    {
                        switch (flag)
                        {
                            case EPropertyFlag.BASE:
                                {
                                    return _DispatchEventProperty(type, _ChangeBaseRateProperty(type, value));
                                }
                            case EPropertyFlag.ATTACH:
                                {
                                    return _DispatchEventProperty(type, _ChangeAttachRateProperty(type, value));
                                }
                            case EPropertyFlag.PROPORTION:
                                {
                                    Debuger.Err("错误的属性类型：type:" + type + " flag:" + flag + " value:" + value);
                                    return 0;
                                }
                        }
                    }
                    break;
                // Changing max hp does not adjust current hp. The default branch runs only for a
                // flag value outside the three enum members.
                case EPropertyType.HP:
                    {
                        switch (flag)
                        {
                            case EPropertyFlag.BASE:
                                {
                                    return _DispatchEventProperty(type, _ChangeBaseRateProperty(type, value));
                                }
                            case EPropertyFlag.ATTACH:
                                {
                                    return _DispatchEventProperty(type, _ChangeAttachRateProperty(type, value));
                                }
                            case EPropertyFlag.PROPORTION:
                                {
                                    Debuger.Err("错误的属性类型：type:" + type + " flag:" + flag + " value:" + value);
                                    return 0;
                                }
                            default:
                                {
									StaticParam.ChangeHpParam.m_Hp = (int)m_currentHp;
                                    StaticParam.ChangeHpParam.m_MaxHp = (int)GetPropertyWithType(EPropertyType.HP);
                                    GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);
                                    return GetPropertyWithType(EPropertyType.HP);
                                }
                        }
                    }
                // Flat types: base plus attach may not go below 0, and proportion changes are
                // allowed.
                case EPropertyType.DAMAGE_REBOUND:
                case EPropertyType.TOUGHNESS:
                case EPropertyType.EVASION:
                case EPropertyType.LOWER_DEFENSE:
                case EPropertyType.UPPER_DEFENSE:
                case EPropertyType.ELEM_ATK_DEFENSE:
                    {
                        switch (flag)
                        {
                            case EPropertyFlag.BASE:
                                {
                                    return _DispatchEventProperty(type, _ChangeBaseValueProperty(type, value));
                                }
                            case EPropertyFlag.ATTACH:
                                {
                                    return _DispatchEventProperty(type, _ChangeAttachValueProperty(type, value));
                                }
                            case EPropertyFlag.PROPORTION:
                                {
                                    return _DispatchEventProperty(type, _ChangeScaleValueProperty(type, value));
                                }
                        }
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// With base 50, attach 10 and -80, the value is cut to -60, base becomes -10 and the sum
        /// is 0, with -60 returned.
        /// </summary>
        protected virtual float _ChangeBaseValueProperty(EPropertyType type, float value)
        {
            float baseValue = m_baseProperty[type];
            float attachValue = m_attachProperty[type];


            if (baseValue + attachValue + value < 0)
            {
                value = -baseValue - attachValue;
                baseValue += value;
                m_baseProperty[type] = baseValue;
                return value;
            }

            m_baseProperty[type] = baseValue + value;

            return value;
        }

        /// <summary>
        /// The same floor of 0, but the attach entry absorbs the change: base 50, attach 10 and -80
        /// leave attach at -50.
        /// </summary>
        protected virtual float _ChangeAttachValueProperty(EPropertyType type, float value)
        {
            float baseValue = m_baseProperty[type];
            float attachValue = m_attachProperty[type];

            if (baseValue + attachValue + value < 0)
            {
                value = -baseValue - attachValue;
                attachValue += value;
                m_attachProperty[type] = attachValue;
                return value;
            }

            m_attachProperty[type] = attachValue + value;

            return value;
        }

        /// <summary>
        /// Keeps 1 + scale / 10000 at or above 0. With scale -3000 and -9000, the value becomes
        /// -7000, scale ends at -10000 and the multiplier is 0.
        /// </summary>
        protected virtual float _ChangeScaleValueProperty(EPropertyType type, float value)
        {
            float scaleValue = m_scaleProperty[type];

            float nextScaleValue = 1 + (scaleValue + value) / EXTREMELY_PROPORTIONAL_CONS;

            if (nextScaleValue < 0)
            {
                value = - scaleValue - EXTREMELY_PROPORTIONAL_CONS;
                scaleValue += value;
                m_scaleProperty[type] = scaleValue;
                return value;
            }

            m_scaleProperty[type] = scaleValue + value;

            return value;
        }

        /// <summary>
        /// With base 0, attach -2000 and -9000, the sum of -11000 breaks the floor, so -8000 is
        /// applied, base becomes -8000 and the sum is -10000.
        /// </summary>
        protected virtual float _ChangeBaseRateProperty(EPropertyType type, float value)
        {
            float baseValue = m_baseProperty[type];
            float attachValue = m_attachProperty[type];

            if (baseValue + attachValue + value < -EXTREMELY_PROPORTIONAL_CONS)
            {
                value = -EXTREMELY_PROPORTIONAL_CONS - baseValue - attachValue;
                baseValue += value;
                m_baseProperty[type] = baseValue;
                return value;
            }

            m_baseProperty[type] = baseValue + value;

            return value;
        }

        /// <summary>
        /// The same -10000 floor as the base version, but the attach entry absorbs the change.
        /// </summary>
        protected virtual float _ChangeAttachRateProperty(EPropertyType type, float value)
        {
            float baseValue = m_baseProperty[type];
            float attachValue = m_attachProperty[type];

            if (baseValue + attachValue + value < -EXTREMELY_PROPORTIONAL_CONS)
            {
                value = -EXTREMELY_PROPORTIONAL_CONS - baseValue - attachValue;
                attachValue += value;
                m_attachProperty[type] = attachValue;
                return value;
            }

            m_attachProperty[type] = attachValue + value;

            return value;
        }


        /// <summary>
        /// Death is read only from the entity state, not from current hp.
        /// </summary>
        public bool IsDead()
        {
            if (GetState() == EEntityState.Dead)
            {
                return true;
            }

            return false;
        }

        public void BeAttack(params object[] obj)
        {

        }

        /// <summary>
        /// In this class buffs are accepted from any entity, while DebuffAble below accepts only
        /// when the given entity is a CMonster.
        /// </summary>
        public virtual bool BuffAble(CEntity entity)
        {
            return true;
        }

        public virtual bool DebuffAble(CEntity entity)
        {
            if(entity is CMonster)
            {
                return true;
            }
            return false;
        }
    }
}
