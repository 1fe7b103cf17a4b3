/*
 * Shows a selection ring under the selected entity: red when CRole.DebuffAble holds for it, green
 * otherwise, and only one ring at a time. One instance, made through the class cache by
 * GetInstance, loads both rings hidden in FakeCtr. ShowEffect sizes and places the ring and moves
 * its entity listeners to the new target, so the ring follows the target's moves and is cleared
 * when the target leaves the map. Relationship and attack-punishment events rerun ShowEffect to
 * recolor the ring. RemoveEffect drops the listeners and hides both rings.
 */
namespace Tower
{
    using Data.Beans;
    using System;
    using UnityEngine;

    internal class CSelectEffectMgr : IClassCache
    {
        /// <summary>
        /// Particle start size of the red ring as loaded; _SetParticleScale multiplies it by the
        /// scale factor.
        /// </summary>
        private float m_startParticEffecScale;
        /// <summary>
        /// Base ring size that targets are compared with; it stays 1 until the red ring has loaded
        /// and _AddParticleScaler has measured it.
        /// </summary>
        private float m_startSize = 1f;
        private Vector3 m_startScale = Vector3.zero;
        private static CSelectEffectMgr m_instance;
        private CGo m_selectEffectGreen;
        private CGo m_selectEffectRed;
        private GameObject m_effectRedObj;
        private GameObject m_effectGreenObj;
        /// <summary>
        /// 1 while the red ring is shown, 2 for green, 0 with no target; _SetSelectEffectPos and
        /// IsSelectTarget read it.
        /// </summary>
        private ulong m_selectEftId;
        private CEntity m_target;

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            this.m_selectEffectRed = CClassCacheManager.New<CGo>(null);
            this.m_selectEffectGreen = CClassCacheManager.New<CGo>(null);
            this.m_selectEffectRed.Load("eff_XuanRenGuangHuan_red_big", null, null, null);
            this.m_selectEffectGreen.Load("eff_XuanRenGuangHuan_green_big", null, null, null);
            this.m_selectEffectRed.SetActive(false, null);
            this.m_selectEffectGreen.SetActive(false, null);
            Vector3 pos = Vector3.zero;
            pos.Set(0f, 0f, -1f);
            this.m_selectEffectRed.SetDirection(pos, false);
            this.m_selectEffectGreen.SetDirection(pos, false);
            // On a relationship change, _PkModeChange reruns ShowEffect for the current target, so
            // DebuffAble picks the color again.
            Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, new Action<IParam>(this._PkModeChange), this);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            //清空
            this.m_selectEffectRed.Unload(true);
            this.m_selectEffectGreen.Unload(true);
            CClassCacheManager.Delete(this.m_selectEffectGreen);
            CClassCacheManager.Delete(this.m_selectEffectRed);
            // Removal passes a new delegate for the same method and owner; C# delegates for the
            // same instance method compare equal.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.ChangeRelationships_Event, new Action<IParam>(this._PkModeChange), this);
        }

        //选中对象后会调用
        public void ShowEffect(CEntity target)
        {
            // Measures the base size on the first call after the rings have loaded, so the scaling
            // below has a base to divide by.
            this._AddParticleScaler();
            if (target != null)
            {
                // Target size: an NPC uses the base size / 1.5. A loaded model with a BoxCollider
                // uses collider size length × local scale length. A model without a collider logs
                // and keeps the base size, giving a scale of 1.
                float num = this.m_startSize;
                if (target is CNPC)
                {
                    num = this.m_startSize / 1.5f;
                }
                else if (target.GetShowObj().IsLoaded())
                {
                    BoxCollider component = target.GetShowObj().GetRealObj().GetComponent<BoxCollider>();
                    if (component != null)
                    {
                        num = component.size.magnitude * target.GetShowObj().GetRealObj().transform.localScale.magnitude;
                    }
                    else
                    {
                        Debuger.Log(new object[] { "实体缺少碰撞器====>>" + target.GetName() });
                    }
                }
                else
                {
                    // When the model has not loaded, ShowEffect runs again once it has; this call
                    // goes on with the base size.
                    target.GetShowObj().SetLoadedCallBack(param => this.ShowEffect(target));
                }
                // DebuffAble picks the color. Only the chosen ring is active and moved to the
                // target; the other is hidden.
                if (CRole.GetInstance().DebuffAble(target))
                {
                    //敌人
                    if (this.m_effectRedObj != null)
                    {
                        this._SetParticleScale(this.m_effectRedObj, num / this.m_startSize);
                    }
                    this.m_selectEffectRed.SetPosition(target.GetPosition(), false);
                    this.m_selectEffectRed.SetActive(true, null);
                    this.m_selectEffectGreen.SetActive(false, null);
                    // Records the red ring so position events move and reactivate it.
                    this.m_selectEftId = 1L;
                }
                else
                {
                    //友軍
                    if (this.m_effectGreenObj != null)
                    {
                        this._SetParticleScale(this.m_effectGreenObj, num / this.m_startSize);
                    }
                    this.m_selectEffectGreen.SetPosition(target.GetPosition(), false);
                    this.m_selectEffectGreen.SetActive(true, null);
                    this.m_selectEffectRed.SetActive(false, null);
                    this.m_selectEftId = 2L;
                }
                // Listeners move only when the target changes. They are taken off the old target,
                // then removed and added again on the new one, so no handler is registered twice.
                if (this.m_target != target)
                {
                    if (this.m_target != null)
                    {
                        this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, new Action<IParam>(this._SetSelectEffectPos), this);
                        this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityLeaveMapEvent, new Action<IParam>(this._RmoveSelectEffect), this);
                        this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAttackPunishment_Event, new Action<IParam>(this._ChangeAttackPunishment), this);
                    }
                    this.m_target = target;
                    this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, new Action<IParam>(this._SetSelectEffectPos), this);
                    this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityLeaveMapEvent, new Action<IParam>(this._RmoveSelectEffect), this);
                    this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAttackPunishment_Event, new Action<IParam>(this._ChangeAttackPunishment), this);
                    this.m_target.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, new Action<IParam>(this._SetSelectEffectPos), this);
                    this.m_target.GetEventDispatcher().AddEventListener(EEventID.EntityLeaveMapEvent, new Action<IParam>(this._RmoveSelectEffect), this);
                    this.m_target.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, new Action<IParam>(this._ChangeAttackPunishment), this);
                }
            }
        }
        /// <summary>
        /// Does nothing without a target. Otherwise it unhooks the target's listeners, hides both
        /// rings and resets the id to 0.
        /// </summary>
        public void RemoveEffect()
        {
            if (this.m_target != null)
            {
                this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, new Action<IParam>(this._SetSelectEffectPos), this);
                this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityLeaveMapEvent, new Action<IParam>(this._RmoveSelectEffect), this);
                this.m_target.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAttackPunishment_Event, new Action<IParam>(this._ChangeAttackPunishment), this);
                this.m_selectEffectRed.SetActive(false, null);
                this.m_selectEffectGreen.SetActive(false, null);
                this.m_target = null;
                this.m_selectEftId = 0L;
            }
        }

        /// <summary>
        /// Reruns ShowEffect so DebuffAble decides the color again after the target's attack
        /// punishment changes.
        /// </summary>
        private void _ChangeAttackPunishment(IParam param)
        {
            this.ShowEffect(this.m_target);
        }

        //目标位置改变的时候会调用
        private void _SetSelectEffectPos(IParam param)
        {
            // The new position comes from the event param, not from the target; the recorded ring
            // is reactivated and moved there.
            StaticParam.EntityChangePos_EventParam param2 = param as StaticParam.EntityChangePos_EventParam;
            if (this.m_selectEftId == 1L)
            {
                this.m_selectEffectRed.SetActive(true, null);
                this.m_selectEffectRed.SetPosition(param2.pos, false);
            }
            else if (this.m_selectEftId == 2L)
            {
                this.m_selectEffectGreen.SetActive(true, null);
                this.m_selectEffectGreen.SetPosition(param2.pos, false);
            }
        }

        //离开地图自动会让选中目标取消
        private void _RmoveSelectEffect(IParam param)
        {
            // Leaving the map clears the selection through RemoveEffect.
            this.RemoveEffect();
        }

        private void _PkModeChange(IParam param)
        {
            if (this.m_target != null)
            {
                this.ShowEffect(this.m_target);
            }
        }

        public bool IsSelectTarget()
        {
            // False when there is no target or no ring recorded.
            if ((this.m_target == null) || (this.m_selectEftId == 0L))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Created through the class cache on the first call, so FakeCtr loads both rings at that
        /// point.
        /// </summary>
        public static CSelectEffectMgr GetInstance()
        {
            if(m_instance == null)
                m_instance = CClassCacheManager.New<CSelectEffectMgr>(null);
            return m_instance;
        }

        /// <summary>
        /// Keeps trying until the rings have loaded, taking each loaded ring's object once. The red
        /// ring also supplies the base scale, the base size (collider size length × scale length,
        /// divided by 1.5) and the particle size. Those values serve both colors.
        /// </summary>
        private void _AddParticleScaler()
        {
            if (this.m_effectGreenObj == null && this.m_selectEffectGreen.IsLoaded())
            {
                this.m_effectGreenObj = this.m_selectEffectGreen.GetRealObj();
            }
            if (this.m_effectRedObj == null && this.m_selectEffectRed.IsLoaded())
            {
                this.m_effectRedObj = this.m_selectEffectRed.GetRealObj();
                this.m_startScale = this.m_effectRedObj.transform.localScale;
                this.m_startSize = this.m_effectRedObj.GetComponent<BoxCollider>().size.magnitude * this.m_startScale.magnitude;
                this.m_startSize /= 1.5f;
                this.m_startParticEffecScale = this.m_effectRedObj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize;
            }
        }

        /// <summary>
        /// Scales the ring and its child "wai/Particle System2" particle start size by the same
        /// factor; e.g. base size 2 and target size 3 give 1.5, so a base particle size of 0.8
        /// becomes 1.2.
        /// </summary>
        private void _SetParticleScale(GameObject obj, float scale)
        {
            obj.transform.localScale = scale * this.m_startScale;
            obj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize = this.m_startParticEffecScale * scale;
        }
    }
}
