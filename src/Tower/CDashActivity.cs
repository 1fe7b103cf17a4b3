/*
 * Moves an entity in a straight line toward a target point as a skill-driven dash. FakeCtr takes
 * the target, the skill id and an optional speed. InitActivity reads the movement limits and the
 * presentation from the skill's config strings, turns the entity, tells the server when the entity
 * is the player's own role, starts an effect and a sound, and adds a block of marks. DoActivity
 * steps the entity each frame until the travelled distance reaches the maximum, the target comes
 * within the minimum distance, or the next tile is not walkable. ActivityOver removes the effect,
 * sound and marks, and reports a stop to the server for the own role.
 */
using UnityEngine;
using Data.Beans;
namespace Tower
{
    //冲刺行为，关掉移动行为
    public class CDashActivity : CActivity
    {
        protected int speed;
        protected int maxLength;
        protected string skillId;
        protected Vector3 m_dir;
        /// <summary>
        /// Accumulated travel in the same units as speed and maxLength, where 100 equals one world
        /// unit, given the division by 100 in DoActivity.
        /// </summary>
        protected float totalDistance;
        protected int minLength;
        protected Vector3 targetPos;

        /// <summary>
        /// Id of the dash effect; 0 means none was created. Which manager owns it is decided by
        /// effectType.
        /// </summary>
        private ulong m_doEftId = 0;
        private int effectType = 0;

        private int playSoundId = 0;
    
        public CDashActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CDashParam p = param as StaticParam.CDashParam;

            this.targetPos = p.targetPos;
            this.skillId = p.skillId;
            this.speed = p.speed;
            totalDistance = 0;
        }

        public override bool InitActivity()
        {
            t_skillBean skilldata = ConfigBean.getBean<t_skillBean, string>(skillId);
            if (skilldata == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }
            //移动行为 冲刺速度 + 冲刺长度 + 保底长度
            string[] tStrs = skilldata.t_teleport_behavior.Split('+');
            if (tStrs.Length < 3)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            // A nonzero speed from the parameter overrides the configured one. CDashCmd.ParseFrom
            // sets speed to 0, so dashes parsed there use the config value. Example:
            // t_teleport_behavior "800+500+50" gives speed 800, maxLength 500, minLength 50.
            speed = speed != 0 ? speed : int.Parse(tStrs[0]);
            maxLength = int.Parse(tStrs[1]);
            minLength = int.Parse(tStrs[2]);

            //显示行为 动作 + 特效类型 + 特效ID + 音效id
            tStrs = skilldata.t_teleport_show.Split('+');
            // The show string needs action, effect type, effect id and sound id; if it has fewer
            // parts the activity ends before any effect, mark or server request.
            if (tStrs.Length < 4)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            // The direction is fixed once here and includes any y difference, so each step follows
            // the full 3D line to the target.
            m_dir = (targetPos - m_entity.GetPosition()).normalized;
            m_entity.SetDirection(m_dir, true);

            //自己的冲刺才通知服务器
            if (CRole.GetInstance().GetEntityID() == m_entity.GetEntityID())
            {
                CBattleService.GetInstance().ReqDash(skillId, m_entity.GetPosition(), targetPos);
            }

            // StaticParam.AddEffectParam is one shared object that other activities also fill, so
            // every field this effect needs is set just before AddEffect.
            CAddViewEffectParam eftParam = StaticParam.AddEffectParam;
            eftParam.type = EViewEffectEType.Normal;
            eftParam.effectId = int.Parse(tStrs[2]);
            eftParam.forward = m_dir;
            effectType = int.Parse(tStrs[1]);
            // Type 1 attaches the effect to the entity's own effect manager with a fixed forward
            // and no position; any other type places it in the world at the dash's start point.
            if (effectType == 1)
            {
                eftParam.forward = Vector3.forward;
                eftParam.hasPos = false;
                m_doEftId = m_entity.GetEffectMgr().AddEffect(eftParam);
            }
            else
            {
                eftParam.hasPos = true;
                eftParam.pos = m_entity.GetPosition();
                m_doEftId = Global.g_effectManager.AddEffect(eftParam);
            }

            ////增加音效   播放一次
            int sndId = int.Parse(tStrs[3]);
            if (sndId > 0)
            {
                t_soundBean sndBean = ConfigBean.getBean<t_soundBean, int>(sndId);
                if (sndBean != null)
                {
                    playSoundId = CAudioManager.GetInstance().PlayEffect(sndBean.t_resource);
                }
            }
            totalDistance = 0.0f;
            string action = tStrs[0];
            m_entity.SetState(CEntity.EEntityState.Attack, m_entity.TranslateAction(action),true);

            // Nine marks (1 to 9) and seven marks (100 to 106) are added; ActivityOver removes
            // exactly the same ranges, so both pairs of loops must change together.
            for (int i = 1; i < 10; i++)//标志移动表现的关闭指令
            {
                m_entity.GetMarkMgr().AddMark((EMark)i);
            }
            for (int i = 100; i < 107; i++)
            {
                m_entity.GetMarkMgr().AddMark((EMark)i);
            }
            return base.InitActivity();
        }

        public override bool ActivityOver()
        {
            if (CRole.GetInstance().GetEntityID() == m_entity.GetEntityID())
            {
                CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            }

            // The removal path is picked from the effectType that InitActivity stored.
            if (m_doEftId > 0)
            {
                if (effectType == 0)
                {
                    Global.g_effectManager.RemoveEffect(m_doEftId);
                }
                else
                {
                    m_entity.GetEffectMgr().RemoveEffect(m_doEftId);
                }
            }
            CAudioManager.GetInstance().Stop(playSoundId);
            for (int i = 1; i < 10; i++)//标志移动表现的关闭指令
            {
                m_entity.GetMarkMgr().RemoveMark((EMark)i);
            }
            for (int i = 100; i < 107; i++)
            {
                m_entity.GetMarkMgr().RemoveMark((EMark)i);
            }
            return base.ActivityOver();
        }

        public override bool DoActivity(float dt)
        {
            // Travel is checked before moving, so the last step can pass maxLength by up to one
            // frame's distance. Example: speed 800, maxLength 500, dt 0.1 gives steps of 80; after
            // six steps travel is 480, the seventh brings it to 560, and the next call ends the
            // dash.
            if (totalDistance >= maxLength)
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }

            //忽略y方向
            float dist = Vector3.Distance(targetPos, m_entity.GetPosition()) * 100.0f;
            if (dist <= minLength)
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }

            float dis = dt * speed;
            Vector3 moveDis = dis / 100.0f * m_dir;
            Vector3 pos = moveDis + m_entity.GetPosition();
            // The candidate position is tested on the map first; a blocked tile ends the dash
            // where it stands instead of moving part of the way.
            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(pos), 1))
            {
                m_entity.SetPosition(pos);
            }
            else
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }
            totalDistance += dis;
            return false;
        }
    }
}
