/*
 * Moves a CMover along its fly waypoint list in straight hops, lifting only the rendered model on
 * a parabolic arc over each hop while the logical position and the shadow stay on the ground.
 * FakeCtr reads the start time and the per-hop animation and effect lists from config.
 * InitActivity dismounts, sets speed and arc height, and aims at the first waypoint. Each
 * DoActivity calls _DoMove: _PlaneMove advances along the waypoints, new-hop visuals are started,
 * and _FixYPos sets the arc height. m_idx counts consumed waypoints and picks each hop's animation
 * and effects, whose handles live in m_eftIds until the next hop, Stop or ActivityOver.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    public class CFlyActivity : CActivity
    {
        protected CMover m_mover;
        protected Vector3 m_begin;
        protected Vector3 m_target;
        protected float m_time;       //飞行时间 单位：毫秒
        protected Vector3 m_directoin;//飞行方向
        protected float m_speed;      //NPC飞行速度  单位：米/秒2
        protected bool m_onRide;      //是否在坐骑上
        protected float m_maxHei;     //飞到最高点的高度
        private bool m_rided;
        private int boardId;

        /// <summary>
        /// Both arrays come from '+'-separated config strings and are indexed by m_idx; null means
        /// no fly bean was found, which selects the "TiaoYue" fallback in _PlayAnimation.
        /// </summary>
        protected string[] m_animations;
        protected string[] m_eff;

        /// <summary>
        /// Set to 0 for the first _PlayAnimation in InitActivity, then to -1 so that the first
        /// waypoint consumed by _PlaneMove brings it back to 0; it rises by one per shifted
        /// waypoint.
        /// </summary>
        protected int m_idx;
        /// <summary>
        /// Handles of effects attached to the entity for the current hop; every new effect set
        /// replaces them, and Stop and ActivityOver empty the list.
        /// </summary>
        protected List<ulong> m_eftIds = new List<ulong>();

        public CFlyActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            StaticParam.CFlyCmdParam flyCmd = param as StaticParam.CFlyCmdParam;
            if (flyCmd != null)
            {
                m_time = flyCmd.time;
                Data.Beans.t_flyBean flyBean = ConfigBean.getBean<Data.Beans.t_flyBean, int>(flyCmd.templeteID);
                if (flyBean != null)
                {
                    // With t_animations "A+B", hop index 0 plays "A" and index 1 plays "B"; past
                    // the end, _PlayAnimation leaves the previous animation running.
                    m_animations = flyBean.t_animations.Split('+');
                }
                else
                {
                    m_animations = null;
                }
                flyBean = ConfigBean.getBean<Data.Beans.t_flyBean, int>(flyCmd.templeteID);
                if (flyBean != null)
                {
                    m_eff = flyBean.t_effect.Split('+');
                }
                else
                {
                    m_eff = null;
                }
                m_idx = 0;
                // The movement code needs CMover's fly waypoints and speed, so any other entity
                // type ends the activity at once.
                m_mover = m_entity as CMover;
                if (m_mover == null)
                {
                    Debuger.Err("非移动者执行了飞行行为");
                    SetActivityStatus(EActivityStatus.Over);
                }
            }
        }
        public override bool InitActivity()
        {
            m_eftIds.Clear();
            CPlayer player = m_entity as CPlayer;
            if (player != null && player.MountShowing())
            {
                // m_rided records that this activity took the player off the mount, and Stop only
                // remounts in that case.
                m_rided = true;
                player.RideDown();
            }
            _PlayAnimation();
            m_idx = -1;
            // The mover's own speed divided by 100 is only the fallback; when global entry 10210
            // exists, its t_int_param / 100 replaces it, e.g. 800 gives 8 units per second.
            m_speed = m_mover.GetSpeed() / 100f;
            Data.Beans.t_globalBean speed_Planedata = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10210);
            if(null != speed_Planedata)
            {
                m_speed = speed_Planedata.t_int_param / 100f;
            }

            // Peak height of the arc in _FixYPos; global entry 10218 overrides the 3.5 default the
            // same way, e.g. 350 gives 3.5.
            m_maxHei = 3.5f;
            speed_Planedata = ConfigBean.getBean<Data.Beans.t_globalBean, int>(10218);
            if (null != speed_Planedata)
            {
                m_maxHei = speed_Planedata.t_int_param / 100f;
            }

            List<Vector3> list = m_mover.GetFlyWayPoints().GetWayPos();
            // With at least one waypoint, the entity faces the first one and the activity starts;
            // an empty list ends it at once, but the method still returns true.
            if (list.Count >= 1)
            {
                m_begin = m_mover.GetPosition();
                m_target = list[0];
                m_directoin = (m_target - m_begin).normalized;
                m_entity.SetDirection(m_directoin);

                SetActivityStatus(EActivityStatus.Doing);

                // The take-off effect 20021 is spawned here only when the command carried less
                // than 0.1 of elapsed flight time.
                if (m_time < 0.1f)
                {
                    // AddEffectParam is a shared static object, so every field is set again before
                    // each AddEffect rather than relying on earlier values.
                    CAddViewEffectParam effParam = StaticParam.AddEffectParam;
                    effParam.type = EViewEffectEType.Normal;
                    effParam.effectId = 20021;
                    effParam.forward = m_entity.GetDirection();
                    effParam.hasPos = true;
                    effParam.pos = m_entity.GetPosition();
                    Global.g_effectManager.AddEffect(effParam);
                }
            }
            else
            {
                Debuger.Err("飞行路径不足两个");
                SetActivityStatus(EActivityStatus.Over);
            }
            return true;
        }

        public override void Start()
        {
            base.Start();

            // Runs the same dismount check as InitActivity; whichever finds the mount showing sets
            // m_rided.
            CPlayer player = m_entity as CPlayer;
            if (player != null && player.MountShowing())
            {
                m_rided = true;
                player.RideDown();
            }
        }

        public override void Stop()
        {
            base.Stop();

            CPlayer player = m_entity as CPlayer;
            // Remounts only if this activity dismounted the player and the player still has a
            // mount id.
            if (player != null && m_rided && !string.IsNullOrEmpty(player.GetMountId()))
            {
                player.RideOn();
            }
            // Refreshes the shadow effect and resets its position to zero, since _FixYPos stops
            // placing it every frame once the flight ends.
            CViewEffect shadow = m_mover.GetEffectMgr().GetEffect(m_mover.GetShadowId());
            if (shadow != null)
            {
                shadow.Refresh();
                shadow.SetPosition(Vector3.zero);
            }

            // Effects still attached are removed at once here, unlike the 0.3-second fade in
            // ActivityOver; after ActivityOver the list is already empty.
            for (int i = 0; i < m_eftIds.Count; i++)
            {
                m_entity.GetEffectMgr().RemoveEffect(m_eftIds[i]);
            }
            m_eftIds.Clear();
        }


        public override bool DoActivity(float dt)
        {
            _DoMove(dt);
            return base.DoActivity(dt);
        }

        private void _DoMove(float dt)
        {
            // m_time is used once: it is added to the first frame's dt and then zeroed, so the
            // first step makes up for time already elapsed and later frames use dt alone.
            dt += m_time;
            m_time = 0;
            _PlaneMove(dt);
            Vector3 first = m_mover.GetFlyWayPoints().First();
            // A front waypoint that differs from m_target means _PlaneMove moved past it this
            // frame. The hop restarts from the old target, and the animation, effects and the
            // take-off effect for the new m_idx are played.
            if (first != m_target && m_mover.GetFlyWayPoints().Length() >= 1)
            {
                List<Vector3> list = m_mover.GetFlyWayPoints().GetWayPos();
                m_begin = m_target;
                m_target = list[0];
                _PlayAnimation();
                CAddViewEffectParam effParam = StaticParam.AddEffectParam;
                effParam.type = EViewEffectEType.Normal;
                effParam.effectId = 20021;
                effParam.forward = m_entity.GetDirection();
                effParam.hasPos = true;
                effParam.pos = m_entity.GetPosition();
                Global.g_effectManager.AddEffect(effParam);
            }
            _FixYPos();
        }

        private void _FixYPos()
        {
            // Height follows y = -(4h/L²)·d² + (4h/L)·d, with L the hop length and d the distance
            // from m_begin; this is 0 at both ends and h at the midpoint. Example: L = 10, h =
            // 3.5, d = 5 gives -3.5 + 7 = 3.5, and d = 2.5 gives 2.625.
            float wayLen = Vector3.Distance(m_begin, m_target);
            float moveLen = Vector3.Distance(m_mover.GetPosition(), m_begin);
            Vector3 pos = m_mover.GetPosition();
            // A zero-length hop skips the formula and keeps the mover's current y.
            if (wayLen != 0)
            {
                pos.y = -(4.0f * m_maxHei / (wayLen * wayLen)) * (moveLen * moveLen) + m_maxHei * 4.0f / wayLen * moveLen;
            }
            // Values outside 0..m_maxHei, such as when d passes L, drop to ground level instead of
            // being clamped to the nearest bound.
            if (pos.y < 0 || pos.y > m_maxHei)
            {
                pos.y = 0;
            }
            // Only the display object is lifted; the mover's logical position keeps its ground y.
            m_mover.GetShowObj().SetPosition(pos, false);

            // The shadow and the position-change event both use the flattened position, so
            // listeners see the ground track rather than the arc.
            pos.y = 0;
            CViewEffect shadow = m_mover.GetEffectMgr().GetEffect(m_mover.GetShadowId());
            if (shadow != null)
            {
                shadow.GetShowObj().SetPosition(pos, false);
            }

            StaticParam._EntityChangePos_EventParam.pos.Set(pos.x, pos.y, pos.z);
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);


        }
        private void _PlayAnimation()
        {
            if (m_animations != null)
            {
                // m_animations[m_idx] is used only while m_idx is inside the array; after the last
                // entry nothing new is played and the current animation remains.
                if (m_animations.Length > m_idx)
                {
                    AddFlyaEffectbyFlyindex(m_idx);
                    m_mover.SetState(CEntity.EEntityState.Fly, m_animations[m_idx], false);
                }
            }
            else
            {
                AddFlyaEffectbyGlobalID(10373);
                m_mover.SetState(CEntity.EEntityState.Fly, "TiaoYue", false);
            }

        }

        private void AddFlyaEffectbyGlobalID(int globalID)
        {
            // Old effects are removed immediately before new ones are added, so each hop shows
            // only its own effect set.
            for (int i = 0; i < m_eftIds.Count; i++)
            {
                m_entity.GetEffectMgr().RemoveEffect(m_eftIds[i]);

            }
            m_eftIds.Clear();
            Data.Beans.t_globalBean con = ConfigBean.getBean<Data.Beans.t_globalBean, int>(globalID);
            if (con != null)
            {
                // t_string_param is a '+'-separated list of effect ids; each is attached to the
                // entity without a position and its handle is kept. int.Parse throws on an entry
                // that is not a number.
                string[] eftIds = con.t_string_param.Split('+');
                if (eftIds != null)
                {
                    for (int i = 0; i < eftIds.Length; i++)
                    {
                        CAddViewEffectParam effParam = StaticParam.AddEffectParam;
                        effParam.type = EViewEffectEType.Normal;
                        effParam.effectId = int.Parse(eftIds[i]);
                        effParam.forward = Vector3.forward;
                        effParam.hasPos = false;
                        effParam.pos = Vector3.zero;
                        m_eftIds.Add(m_entity.GetEffectMgr().AddEffect(effParam));
                    }
                }
            }
        }

        private void AddFlyaEffectbyFlyindex(int index)
        {
            if (m_eff == null)
            {
                AddFlyaEffectbyGlobalID(10373);
                return;
            }
            // m_eff entries are global config ids, not effect ids; the named global entry supplies
            // the actual effect list. An index past the end leaves the current effects in place.
            if (m_eff.Length > index)
            {
                AddFlyaEffectbyGlobalID(int.Parse(m_eff[index]));
            }
        }

        public override bool ActivityOver()
        {
            if (m_mover != null)
            {
                // Clears the fly waypoints so none are left for a later activity on this mover.
                m_mover.GetFlyWayPoints().Clear();
            }

            for (int i = 0; i < m_eftIds.Count; i++)
            {
                // Hop effects fade out over 0.3 instead of vanishing, and the landing effect 20022
                // is spawned at the final pose.
                m_entity.GetEffectMgr().DelayRemoveEffect(m_eftIds[i], 0.3f);

            }
            m_eftIds.Clear();
            CAddViewEffectParam effParam = StaticParam.AddEffectParam;
            effParam.type = EViewEffectEType.Normal;
            effParam.effectId = 20022;
            effParam.forward = m_entity.GetDirection();
            effParam.hasPos = true;
            effParam.pos = m_entity.GetPosition();
            Global.g_effectManager.AddEffect(effParam);
            return true;
        }

        private void _PlaneMove(float dt)
        {
            if (m_mover != null)
            {
                if (m_mover.GetFlyWayPoints().Length() == 0)
                {
                    SetActivityStatus(EActivityStatus.Over);
                    return;
                }
                if (dt == 0)
                {
                    return;
                }
                // Example: speed 8 and dt 0.5 give moveLen 4. With the front waypoint 3 away and
                // the next one 5 beyond it, the loop shifts once, leaves dirLen = 1, and places
                // the mover 1 unit along the new segment.
                float moveLen = m_speed * dt;
                Vector3 target = m_mover.GetFlyWayPoints().First();
                float wayLen = Vector3.Distance(target, m_mover.GetPosition());
                Vector3 moveDir = m_directoin * moveLen;
                float dirLen = Vector3.Magnitude(moveDir);
                // The wayLen test also covers a front waypoint that equals the current position,
                // which is consumed without moving.
                if (dirLen >= wayLen || wayLen < 0.0001f)
                {
                    while (true)
                    {
                        m_idx++;
                        Vector3 first = m_mover.GetFlyWayPoints().Shift();
                        if (m_mover.GetFlyWayPoints().Length() == 0)
                        {
                            // The last waypoint has been passed, so the mover snaps exactly onto
                            // it and the flight ends.
                            m_mover.SetPosition(target);
                            SetActivityStatus(EActivityStatus.Over);
                            break;
                        }
                        else
                        {
                            Vector3 next = m_mover.GetFlyWayPoints().First();
                            Vector3 dirBuf = next - target;
                            m_directoin = Vector3.Normalize(dirBuf);
                            m_mover.SetDirection(m_directoin);
                            // Leftover distance after reaching target; while it is longer than the
                            // next segment, that segment is skipped and its length is taken off on
                            // the next pass.
                            dirLen -= wayLen;

                            if (Vector3.Distance(target, next) >= dirLen)
                            {
                                Vector3 dir = m_directoin * dirLen;
                                m_mover.SetPosition(target + dir);
                                break;
                            }
                            else
                            {
                                wayLen = Vector3.Distance(target, next);
                                target = next;
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // The step stays short of the front waypoint, so the mover only moves along
                    // the current direction.
                    m_mover.SetPosition(moveDir + m_mover.GetPosition());
                }
            }
        }
    }
}
