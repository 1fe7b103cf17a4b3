/*
 * Adds attack abilities to a moving entity. The constructor and FakeCtr both zero property ids 101
 * to 115 under each of the three flags. The constructor also creates the skill manager, which
 * InitInstance fills with skill ids read from the stream. ChangeProperty sends rate-type and
 * value-type properties to the base helpers and announces the result. UseNagetiveEffect and Attack
 * start view effects and sounds, using effect config or a pooled timer parameter. Both fill the
 * shared StaticParam.AddEffectParam just before each AddEffect call.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    //攻击者对象
    public class CAttacker : CMover {
        private CSkillManager m_skillMgr;
        private float EXTREMELY_PROPORTIONAL_CONS = 10000f;
        public CAttacker() {
            // Ids 101 through 115 make 15 property slots, each zeroed under BASE, ATTACH and
            // PROPORTION.
            for (int i = 101; i < 116; i++) {
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.BASE, 0f);
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.ATTACH, 0f);
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.PROPORTION, 0f);
            }
            // The init parameter is a shared static object, so its attacker field is set just
            // before New to hand this instance to the new manager.
            StaticParam.SkillMgrInitParam.m_attacker = this;
            m_skillMgr = CClassCacheManager.New<CSkillManager>(StaticParam.SkillMgrInitParam);
        }

        public override CEntity.EEntityType GetEntityType() {
            return CEntity.EEntityType.Attacker;
        }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
            for (int i = 101; i < 116; i++) {
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.BASE, 0f);
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.ATTACH, 0f);
                SetProperty((CDefender.EPropertyType)i, CDefender.EPropertyFlag.PROPORTION, 0f);
            }
        }

        public override void FakeDtr() {
            base.FakeDtr();
            // Only FakeDtr is called on the skill manager; it was created once, in the
            // constructor.
            m_skillMgr.FakeDtr();
        }


        /// <summary>
        /// LEVEL sets the level and announces the raw value. The rate group accepts BASE and ATTACH
        /// only; PROPORTION logs an error and returns 0. The value group accepts all three flags. A
        /// flag outside these leaves the inner switch, and every other type falls through to the
        /// base class.
        /// </summary>
        public override float ChangeProperty(CDefender.EPropertyType type, CDefender.EPropertyFlag flag, float value) {
            float processedValue = value;
            switch (type) {
                case CDefender.EPropertyType.LEVEL:
                {
                    SetLevel((int)value);
                    return _DispatchEventProperty(type, processedValue);
                }
                case CDefender.EPropertyType.DAMAGE_DEEPENS:
                case CDefender.EPropertyType.BLOOD_SUCKING_RATIO:
                case CDefender.EPropertyType.CRITICAL_STRIKE_DAMAGE:
                case CDefender.EPropertyType.CRITICAL_HIT_RATE:
                case CDefender.EPropertyType.HIT_RATIO:
                case CDefender.EPropertyType.PVP_HURT_UPPER_RATIO:
                case CDefender.EPropertyType.PVE_HURT_UPPER_RATIO:
                {
                    switch (flag) {
                        case CDefender.EPropertyFlag.BASE:
                        {
                            return _DispatchEventProperty(type, _ChangeBaseRateProperty(type, value));
                        }
                        case CDefender.EPropertyFlag.ATTACH:
                        {
                            return _DispatchEventProperty(type, _ChangeAttachRateProperty(type, value));
                        }
                        case CDefender.EPropertyFlag.PROPORTION:
                        {
                            Debuger.Err("错误的属性类型：type:" + type + " flag:" + flag + " value:" + value);
                            return 0;
                        }
                    }
                    break;
                }
                case CDefender.EPropertyType.BLOOD_SUCKING:
                case CDefender.EPropertyType.CRITICAL_HIT:
                case CDefender.EPropertyType.HIT:
                case CDefender.EPropertyType.LOWER_ATTACK_POWER:
                case CDefender.EPropertyType.UPPER_ATTACK_POWER:
                case CDefender.EPropertyType.ELEM_ATK:
                case CDefender.EPropertyType.LUCKY:
                {
                    switch (flag) {
                        case CDefender.EPropertyFlag.BASE:
                        {
                            return _DispatchEventProperty(type, _ChangeBaseValueProperty(type, value));
                        }
                        case CDefender.EPropertyFlag.ATTACH:
                        {
                            return _DispatchEventProperty(type, _ChangeAttachValueProperty(type, value));
                        }
                        case CDefender.EPropertyFlag.PROPORTION:
                        {
                            return _DispatchEventProperty(type, _ChangeScaleValueProperty(type, value));
                        }
                    }
                    break;
                }
            }
            return base.ChangeProperty(type, flag, value);
        }

        public override bool InitInstance(object data) {
            base.InitInstance(data);
            // The skill count is a 16-bit value, followed by that many strings, read after the
            // base fields.
            int skillCount = BinaryStreamReader.Singleton.ReadInt16();
            for (int i = 0; i < skillCount; i++) {
                string skillId = BinaryStreamReader.Singleton.ReadString();
                m_skillMgr.RegisterSkill(skillId);
            }
            return true;
        }

        public override void EnterMap() {
            base.EnterMap();
        }

        public override void LeaveMap() {
            base.LeaveMap();
        }

        public CSkillManager GetSkillMgr() {
            return m_skillMgr;
        }

        public virtual void UseSkill(string skillId, CActivity target = null) {
            // Runs the target activity only while the entity carries no Attack mark.
            if (GetMarkMgr().IsNoMark(EMark.Attack)) {
                GetActivityMgr().ExcuteSingleActivity(target);
            }
        }


        /// <summary>
        /// A missing effect row returns silently. A missing target entity is logged and returns,
        /// before any sound or effect starts.
        /// </summary>
        public void UseNagetiveEffect(int eftId, int selectionId) {
            t_skill_effectBean eftBean = ConfigBean.getBean<t_skill_effectBean, int>(eftId);
            if (eftBean == null) {
                return;
            }

            CEntity selectEntity = CEntityManager.GetInstance().GetEntity(selectionId);
            if (selectEntity == null) {
                Debuger.Err("CAttacker.UseNagetiveEffect >> 找不到参考目标实体 ");
                return;
            }

            // 使用音效
            if (eftBean.t_effect_sound > 0) {
                t_soundBean soundBean = ConfigBean.getBean<t_soundBean, int>(eftBean.t_effect_sound);
                if (soundBean != null) {
                    CAudioManager.GetInstance().PlayEffect(soundBean.t_resource);
                }
            }

            Vector3 pos = GetPosition();
            Vector3 direction = selectEntity.GetPosition() - pos;
            // When the target sits at the attacker's own position, the difference vector is near
            // zero, so the attacker's facing is used as the forward direction.
            if (direction.magnitude < 0.001f) {
                direction = GetDirection();
            }

            // 效果类型：1、闪现 2、子弹
            if (eftBean.t_effect_type == 1) // 闪现
            {
                if (eftBean.t_special_effect > 0) {
                    CAddViewEffectParam param = StaticParam.AddEffectParam;
                    param.type = EViewEffectEType.Normal;
                    param.effectId = eftBean.t_special_effect;
                    param.forward = direction;
                    param.hasPos = true;
                    param.pos = selectEntity.GetPosition();

                    Global.g_effectManager.AddEffect(param);
                }
            } else if (eftBean.t_effect_type == 2) // 子弹
            {
                if (eftBean.t_bullet_effect > 0) {
                    CAddViewEffectParam param = StaticParam.AddEffectParam;
                    param.type = EViewEffectEType.Bullet;
                    param.effectId = eftBean.t_bullet_effect;
                    param.forward = direction;
                    param.hasPos = true;
                    param.pos = pos;
                    param.selectionId = selectionId;
                    param.speed = eftBean.t_speed;

                    Global.g_effectManager.AddEffect(param);
                }
                if (eftBean.t_special_effect > 0) {
                    float delayTime = 0f;
                    if (eftBean.t_speed > 0) {
                        // Speed is in hundredths of a unit per second. Example: t_speed 500 gives
                        // 5 units per second, so a target 10 units away gets a 2 second delay. A
                        // speed of 0 or less leaves the delay at 0.
                        delayTime = Vector3.Distance(pos, selectEntity.GetPosition()) / (eftBean.t_speed / 100f);
                    }
                    CTimerManager.GetInstance().AddDelay(delayTime, this, objs => {
                        // The shared parameter is filled only when the timer fires, and the
                        // target's position is read at that moment, so the hit shows where the
                        // target is then.
                        CAddViewEffectParam param = StaticParam.AddEffectParam;
                        param.type = EViewEffectEType.Normal;
                        param.effectId = eftBean.t_special_effect;
                        param.forward = direction;
                        param.hasPos = true;
                        param.pos = selectEntity.GetPosition();

                        Global.g_effectManager.AddEffect(param);
                    });
                }
            }
        }


        /// <summary>
        /// Timer callback. A bullet starts from the attacker's current position, while other effect
        /// types use the position stored in the parameter. Each new effect id and sound id is added
        /// to the caller's lists. The parameter goes back to the class cache at the end, so the
        /// caller must not use it after this runs.
        /// </summary>
        public void Attack(IParam param) {
            CUseSkillEffectTimerParam skillParam = param as CUseSkillEffectTimerParam;
            int specialEffect = skillParam.m_specialEffect;
            EViewEffectEType effectType = skillParam.m_type;
            int speed = skillParam.m_speed;
            Vector3 dir = skillParam.m_dir;
            Vector3 pos = skillParam.m_pos;
            int selectId = skillParam.m_selectId;
            List<ulong> effectIds = skillParam.m_effectIds;
            List<int> sndList = skillParam.m_sndList;
            float fromTime = skillParam.fromTime;
            // 添加范围
            if (effectType == EViewEffectEType.Bullet) {
                Vector3 currentPos = GetPosition();
                CAddViewEffectParam viewParam = StaticParam.AddEffectParam;
                viewParam.type = effectType;
                viewParam.effectId = specialEffect;
                viewParam.forward = dir;
                viewParam.hasPos = true;
                viewParam.pos = currentPos;
                viewParam.selectionId = selectId;
                viewParam.speed = speed;
                viewParam.fromTime = fromTime;
                ulong effectId = Global.g_effectManager.AddEffect(viewParam);
                effectIds.Add(effectId);
            } else {
                CAddViewEffectParam viewParam = StaticParam.AddEffectParam;
                viewParam.type = effectType;
                viewParam.effectId = specialEffect;
                viewParam.forward = dir;
                viewParam.hasPos = true;
                viewParam.pos = pos;
                viewParam.selectionId = selectId;
                viewParam.speed = speed;
                viewParam.fromTime = fromTime;
                ulong effectId = Global.g_effectManager.AddEffect(viewParam);
                effectIds.Add(effectId);
            }

            // 添加音效
            if (skillParam.m_sndId > 0) {
                t_soundBean soundBean = ConfigBean.getBean<t_soundBean, int>(skillParam.m_sndId);
                if (soundBean != null) {
                    int soundId = CAudioManager.GetInstance().PlayEffect(soundBean.t_resource);
                    sndList.Add(soundId);
                }
            }
            CClassCacheManager.Delete(skillParam);
        }
    }
}
