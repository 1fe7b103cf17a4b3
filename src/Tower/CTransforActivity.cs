/*
 * Puts the player's role into a transformation state. It sets the Transfor entity state, announces
 * the start and turns off player input; when ShowEffect is set it also plays an effect, hides the
 * role's shown object half a second later and hides it again on each map entry. Stop plays a
 * closing effect and, after a one-second delay, restores the position, the hang-point UI and
 * input; without ShowEffect it restores input at once. Either way it announces the end. DoActivity
 * never sets Over, and CanCancel refuses cancellation.
 */
using UnityEngine;

namespace Tower
{
    //变形。关掉变身者的战斗移动，关闭角色输入控制，显示变身icon，关闭角色表现
    class CTransforActivity : CActivity
    {
        private ulong m_effId = 0;
        private ulong m_effId2 = 0;
        private bool m_showEft = false;
        public CTransforActivity():base(){}

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // ShowEffect is reset to false on each reuse; a caller must set it after creation and
            // before InitActivity for the effects and hiding to happen.
            ShowEffect = false;
        }

        public bool ShowEffect
        {
            get { return m_showEft; }
            set{ m_showEft = value;}
        } 

        public override bool InitActivity()
        {
            if (m_entity != null)
                m_entity.SetState(CEntity.EEntityState.Transfor, string.Empty,true);

            CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.RoleTransferStart, null);

            // Input stays off until Stop turns it back on.
            CPlayerInput.GetInstance().Enabled = false;

            if (ShowEffect)
            {
                CAddViewEffectParam eftParam1 = StaticParam.AddEffectParam;
                eftParam1.type = EViewEffectEType.Normal;
                eftParam1.effectId = 10047;
                eftParam1.forward = m_entity.GetDirection();
                eftParam1.hasPos = true;
                eftParam1.pos = m_entity.GetPosition();
                m_effId = m_entity.GetEffectMgr().AddEffect(eftParam1);

                ulong timeId = 0;

                // The hide waits half a second and only acts when the entity is a CRole.
                timeId = CTimerManager.GetInstance().AddDelay(0.5f, this, (data) =>
                    {
                        //显示则隐藏
                        if (m_entity is CRole)
                        {
                            Hide();
                      
                        }
                    });
                // From here each map entry calls Hide again while the activity is not Over.
                CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event,OnEnterMap,CRole.GetInstance());

            }
            return base.InitActivity();
        }
        
        /// <summary>
        /// Moves the visible object, the mount if one is shown and otherwise the role model, to a
        /// distant point rather than disabling it, then turns off the UI at the role's hang points.
        /// </summary>
        private void Hide()
        {
            CRole role = CRole.GetInstance();
            //隐藏主角

            if (role.MountShowing())
            {
                GameObject mountObj = role.GetEffectObj(1).GetRealObj();
                if (mountObj != null)
                {
                    mountObj.transform.position = new Vector3(100000, 100000, 100000);
                }
            }
            else
            {
                GameObject roleObj = CRole.GetInstance().GetShowObj().GetRealObj();
                if (roleObj != null)
                {
                    roleObj.transform.position = new Vector3(100000, 100000, 100000);
                }
            }
            //隐藏主角挂载UI
            CRole.GetInstance().SetHangPointWndState(false);
        }

        private void Show()
        {
            //增加表现交付状态，只有切换地图会跳转位置。属于适配
            CRole role = CRole.GetInstance();
            // Setting the role's own position again is what brings the shown object back from
            // where Hide put it.
            role.SetPosition(role.GetPosition());
            Debug.Log("Show 主角位置" + role.GetPosition().ToString());
            CRole.GetInstance().SetHangPointWndState(true);
        }

        private void OnEnterMap(IParam obj)
        {
            if (ShowEffect)
            {
                // A listener still attached after the activity is Over removes itself on the next
                // map entry without hiding anything.
                if (m_ActivityStatus == EActivityStatus.Over)
                {
                    CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event,OnEnterMap,CRole.GetInstance());
                    return;
                }
                Hide();
            }
        }

        public override void Stop()
        {
            // The start effect belongs to the entity's effect manager and is cleared first.
            if (m_effId != 0)
            {
                m_entity.GetEffectMgr().RemoveEffect(m_effId);
                m_effId = 0;
            }
            if (ShowEffect)
            {
                CAddViewEffectParam eftParam1 = StaticParam.AddEffectParam;
                eftParam1.type = EViewEffectEType.Normal;
                eftParam1.effectId = 10046;
                eftParam1.forward = m_entity.GetDirection();
                eftParam1.hasPos = true;
                eftParam1.pos = m_entity.GetPosition();
                m_effId2 = Global.g_effectManager.AddEffect(eftParam1);
                // The closing effect lives in the global manager and is set to be removed after
                // one second.
                Global.g_effectManager.DelayRemoveEffect(m_effId2, 1.0f);

                ulong timeId = 0;

                // Show and input wait one second, the closing effect's lifetime; the callback
                // removes its own timer id.
                timeId = CTimerManager.GetInstance().AddDelay(1.0f, this, (data) =>
                    {

                        CTimerManager.GetInstance().RemoveId(timeId, false);
                        Show();
                        CPlayerInput.GetInstance().Enabled = true;
                    });
                // Removing the listener here keeps later map entries from hiding the role again.
                CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, OnEnterMap, CRole.GetInstance());
            }
            else
            {
                CPlayerInput.GetInstance().Enabled = true;
            }
            
            // The end event goes out at once, before the delayed Show when effects are on.
            CRole.GetInstance().GetEventDispatcher().DispatchEvent(EEventID.RoleTransferOver, null);

            Debug.Log("Stop 主角位置" + CRole.GetInstance().GetPosition().ToString());
        }

        public override bool DoActivity(float dt)
        {
            return false; //不执行默认
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Transfor;
        }

        public override bool CanCancel()
        {
            return false;
        }
    }
}
