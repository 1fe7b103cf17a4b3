/*
 * Plays an entity's death. InitActivity sets the dead state and announces the death. For monsters
 * it starts a knock-back that leads into a fade-out, while players lose their target and collider.
 * DoActivity advances the animation stage by elapsed time. Nothing in this class sets Over, so the
 * activity ends only when it is cancelled or its status is set from outside. ActivityOver reopens
 * a player's hang-point window.
 */
using System;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    //! 进入死亡阶段
    public class CDeadActivity : CActivity
    {
        public enum DeadAni
        {
            none,
            fly,
            sink,
        }

        private DeadAni m_DeadAni;
        private Vector3 m_dir;
        private Vector3 m_flyDir = Vector3.zero;
        private float m_PassTime;
        /// <summary>
        /// Seconds until the corpse is fully faded. Monsters read it from config, with a floor of 2
        /// s.
        /// </summary>
        private float m_DisapperTime = 0.5f;
        protected int m_killerid;
        protected string m_roleId;
        protected string m_roleName = string.Empty;
        /// <summary>
        /// When set, death poses start with time 0.99 instead of 0 or 0.25.
        /// </summary>
        protected bool m_bRec;
        private bool m_bPlayed;

        public CDeadActivity () {
		}

		public override void FakeCtr (IParam param) {
			base.FakeCtr (param);
			m_DeadAni = DeadAni.none;
			m_dir = Vector3.zero;
			m_flyDir = Vector3.zero;
			m_PassTime = 0;
			m_DisapperTime = 0.5f;
			m_killerid = 0;
			m_roleId = string.Empty;
			m_roleName = string.Empty;
			m_bRec = false;
			m_bPlayed = false;
		}
		public void SetKillId(int id, string roleId, string roleName) {
			m_killerid = id;
			m_roleId = roleId;
			m_roleName = roleName;
		}
		public void SetRecFlag(bool rec) {
			m_bRec = rec;
		}
		public override bool InitActivity() {
			base.InitActivity ();
			float ftime = 0f;
			if (!m_bRec) {
				ftime = 0f;
			} else {
				ftime = 0.99f;
			}
            //怪物死亡动作动画
			if (m_entity is CMonster) {
				m_entity.SetState (CEntity.EEntityState.Dead, "DaiJi1", true, ftime);
			} else {
				m_entity.SetState (CEntity.EEntityState.Dead, "SiWang", true, ftime);
			}
			this.SetActivityStatus(CActivity.EActivityStatus.Doing);
			StaticParam.DeadEventParam.m_entityId = m_entity.GetEntityID ();
			m_entity.GetEventDispatcher().DispatchEvent(EEventID.EntityDead_Event, StaticParam.DeadEventParam);

            if (m_entity is CPlayer)
            {
                CPlayer player = (CPlayer)m_entity;
                player._RemoveHangPointWnd();
                player.PlayWings(false);
            }

			CEntity killer = CEntityManager.GetInstance().GetEntity(m_killerid);
			if (killer != null) {
				// The knock-back direction points away from the killer; its y is replaced by the
				// entity's height before normalizing. With no killer the direction stays zero and
				// the body does not slide.
				m_flyDir = m_entity.GetPosition() - killer.GetPosition();
				m_flyDir.y = m_entity.GetPosition().y;
				m_flyDir = m_flyDir.normalized;
			}
            //怪物死亡后统一设置为不再攻击
			if (m_entity is CMonster) {
				// The player's current target is cleared if it is this monster, and the shadow
				// effect is removed.
				if (m_entity == CPlayerInput.GetInstance().GetCurrentTarget()) {
					CPlayerInput.GetInstance().SetTarget(-1);
				}
				m_entity.GetEffectMgr().RemoveEffect(m_entity.GetShadowId());
				m_DeadAni = DeadAni.fly;
				t_monsterBean mb = ConfigBean.getBean<t_monsterBean,int>((int)m_entity.GetTemplateID());
				if (mb != null)
				{
					m_DisapperTime = mb.t_corpse_disappear_time * 0.001f;
				}
				// The floor of 2 s leaves room for the 0.5 s slide and the 1.5 s fade; for
				// example, a config of 1200 ms gives 1.2 s, which is raised to 2.
				if (m_DisapperTime < 2f) 
				{
					m_DisapperTime = 2f;
				}

				CMonster m = (CMonster)m_entity;
				if (m.GetMonsterType() != CMonster.EMonsterType.bossMonster)
				{
					//死亡移除挂机点
					m.GetEventDispatcher().DispatchEvent(EEventID.RemoveMonsterHangPoint);
				}	
			} else if (m_entity is CPlayer) {
				CPlayerInput.GetInstance().SetTarget(-1);
				m_entity.ToggleCollider(false);
			}			
			return true;
		}
		private void _SinkDown() {
			m_dir = CMapSetting.GetMap2DPos();
			m_dir = m_dir.normalized * 0.5f;
			m_entity.GetShowObj().SetPosition(CMapSetting.PlaneToMapPos(m_entity.GetShowObj().GetPosition(null, false)), false);
		}
		private void _fly (float dt) {
            // Stages follow elapsed time. Up to 0.5 s the body slides along m_flyDir at a random
            // 3–6 units per second. After that the SiWang pose plays once, and from m_DisapperTime
            // − 1.5 s the stage switches to sink. With 4 s, for example, the slide lasts until 0.5
            // s, the pose holds until 2.5 s, and sinking follows.
            if (m_PassTime <= 0.5f)
            {
                m_entity.GetShowObj().SetPosition(m_entity.GetShowObj().GetPosition(null, false) + (this.m_flyDir * dt * UnityEngine.Random.Range(3f, 6f)), false);
            }
            else if (m_PassTime > 0.5f && m_PassTime <= m_DisapperTime - 1.5f)
            {
                if (!m_bPlayed)
                {
                    m_bPlayed = true;
                    float ftime = 0.25f;
                    if (m_bRec) ftime = 0.99f;
                    m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, ftime);
                }
            }
            else
            {
                if (!m_bPlayed)
                {
                    m_bPlayed = true;
                    float ftime = 0.25f;
                    if (m_bRec) ftime = 0.99f;
                    m_entity.SetState(CEntity.EEntityState.Dead, "SiWang", true, ftime);
                }
                this.m_DeadAni = DeadAni.sink;
            }
		}
		private void _sink(float dt) {
			if (m_PassTime > m_DisapperTime - 1.5f) {
				// Opacity falls linearly over the last 1.5 s; for example, 0.75 s left gives 0.75
				// / 1.5 = 0.5. The clamp keeps it at 0 once the time runs out.
				var k = m_DisapperTime - m_PassTime;
				var k1 = k / 1.5f;
				k1 = Mathf.Clamp (k1, 0f, 1f);
				m_entity.GetShowObj().SetTransparent(k1);
			}
		}
		public override bool DoActivity(float dt) {
			this.m_PassTime += dt;
			switch (this.m_DeadAni) {
			case DeadAni.none:
				break;
			case DeadAni.fly:
				_fly (dt);
				break;
			case DeadAni.sink:
				_sink (dt);
				break;
			}
			return base.DoActivity (dt);
		}
		public override CActivity.EActivityType GetActivityType() {
			return CActivity.EActivityType.Dieing;
		}
		public override bool ActivityOver() {
			// The hang-point window closed for a dying player in InitActivity is recreated here.
			if (m_entity is CPlayer) {
				CPlayer player = (CPlayer)m_entity;
				player._CreateHangPointWnd ();
			}
			return base.ActivityOver ();
		}
	}
}
