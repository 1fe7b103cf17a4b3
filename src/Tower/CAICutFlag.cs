/*
 * Drives the player's automatic play in a gang-war flag dungeon, choosing targets by a numeric
 * state that flag-change events keep current. Initialize loads the dungeon config for the clone id
 * and fixes the delivery NPC, guard and flag positions onto the map. It also registers listeners
 * that stay until Stop. _SelectBestTarget then uses the state to attack the flag monster, fight
 * players near the center, chase the flag owner, or point player input at a collection or delivery
 * NPC found by an entity visit. Reaching the delivery NPC within the configured distance, or a
 * StopGangWarAI event, ends the AI.
 */
using System;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Extends the hang-up AI and reuses its m_centerPos, m_range and m_targetId for the
    /// flag-specific target rules below.
    /// </summary>
    public class CAICutFlag : CAIHangUp
    {
        private int m_inputTargetId;
        /// <summary>
        /// Gang-war phase, handled as 1 to 5. It is set from the AI parameter and from each
        /// GangWarFlagChange event, and any other value makes _SelectBestTarget reject every
        /// entity.
        /// </summary>
        private int m_state;
        private int m_cloneId;
        /// <summary>
        /// Result slot of the entity visits, reset to -1 before each visit and left there when
        /// nothing matches.
        /// </summary>
        private int m_finishNPCEntityId;
        private int m_deliverNPCId;
        private int m_flagId;
        /// <summary>
        /// Entity id of the player holding the flag; 0 means no owner and skips the owner lookups
        /// in states 2 and 3.
        /// </summary>
        private int m_flagOwnerId;
        private Vector3 m_npcPos;
        private Vector3 m_guardPos;
        private int m_collectionId;
        /// <summary>
        /// Set by StartCollection and cleared by RemoveCollection on this entity.
        /// </summary>
        private bool m_isCollection;
        /// <summary>
        /// Maximum distance to the delivery NPC that counts as arrival; config holds it in
        /// hundredths, so 250 gives 2.5.
        /// </summary>
        private float m_distance;

        public CAICutFlag()
        {
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            m_isCollection = false;
            CGangWarParam flagParam = (CGangWarParam)param;
            m_state = flagParam.state;
            m_cloneId = flagParam.cloneId;
            m_flagOwnerId = flagParam.flagOwner;

            t_dungeonBean bean = ConfigBean.getBean<t_dungeonBean, int>(m_cloneId);
            m_deliverNPCId = bean.t_flag_master;
            m_collectionId = bean.t_collection_id;
            m_flagId = bean.t_flag_id;
            // Config places are comma-separated x,y,z text, parsed and then fixed onto the map;
            // each needs at least three numeric parts or parsing throws here.
            string[] masterPlace = bean.t_master_place.Split(',');
            m_npcPos.Set(float.Parse(masterPlace[0]), float.Parse(masterPlace[1]), float.Parse(masterPlace[2]));
            CMapSetting.FixMapPos(ref m_npcPos);
            string[] reviewPlace = bean.t_revive.Split(',');
            m_guardPos.Set(float.Parse(reviewPlace[0]), float.Parse(reviewPlace[1]), float.Parse(reviewPlace[2]));
            CMapSetting.FixMapPos(ref m_guardPos);

            t_globalBean t_distance = ConfigBean.getBean<t_globalBean, int>((int)CDefinition.GLOBAL_CONFIG.DIST_DELIVERY_NPC);
            m_distance = t_distance.t_int_param/100f; 

            // A zero target position means none was given, so the center falls back to the
            // configured flag place, shifted one unit along x before being fixed onto the map.
            if ( flagParam.targetPos != Vector3.zero)
            {
                SetCenter(flagParam.targetPos);
            }
            else
            {
                string[] flagPlace = bean.t_flag_place.Split(',');
                Vector3 pos = new Vector3();
                pos.Set(float.Parse(flagPlace[0]), float.Parse(flagPlace[1]), float.Parse(flagPlace[2]));
                pos = pos + new Vector3(1, 0, 0);
                CMapSetting.FixMapPos(ref pos);
                SetCenter(pos);
            }

            // These five listeners stay for the AI's whole life, unlike the pair in
            // _AddEventListeners, and are removed only in Stop.
            Global.g_eventDispatcher.AddEventListener(EEventID.StopGangWarAI, _OnStopAI, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.GangWarFlagChange, _FlagChange, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.EntitySelect_Event, _OnEntitySelected, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveCollection, _OverAi, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.StartCollection, _StartAi, this);
        }

        protected override void _AddEventListeners()
        {
            // Replaces the base listeners with the skill-used and map-entry pair;
            // _RemoveEventListeners removes the same pair, so the two lists must stay in step.
            m_entity.GetEventDispatcher().AddEventListener(EEventID.UseSkillSuccess_Event, _OnSkillUsed, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
        }

        protected override void _Resume()
        {
            // Resuming clears the pause flag and re-adds the listeners from _AddEventListeners.
            m_paused = false;
            _AddEventListeners();
        }

        private void _OnStopAI(IParam obj)
        {
            m_finished = true;
        }

        protected override void _RemoveEventListeners()
        {
            // Also cancels any timers registered with this AI as owner before unhooking the entity
            // listeners.
            CTimerManager.GetInstance().RemoveObj(this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.UseSkillSuccess_Event, _OnSkillUsed, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
        }

        public override void Stop()
        {
            base.Stop();
            // Announces the toggle first, then removes exactly the five listeners added in
            // Initialize.
            Global.g_eventDispatcher.DispatchEvent(EEventID.GangWarToggleEvent);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.StopGangWarAI, _OnStopAI, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.GangWarFlagChange, _FlagChange, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.EntitySelect_Event, _OnEntitySelected, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveCollection, _OverAi, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.StartCollection, _StartAi, this);
        }

        private void _FlagChange(IParam obj)
        {
            // Center selection matches Initialize, except that the configured flag place is used
            // without the one-unit x shift. Owner and state are then replaced so the next target
            // pass sees the new phase.
            CGangWarParam flagParam = (CGangWarParam)obj;
            if (flagParam.targetPos != Vector3.zero)
            {
                SetCenter(flagParam.targetPos);
            }
            else
            {
                t_dungeonBean bean = ConfigBean.getBean<t_dungeonBean, int>(m_cloneId);

                string[] flagPlace = bean.t_flag_place.Split(',');
                Vector3 pos = new Vector3();
                pos.Set(float.Parse(flagPlace[0]), float.Parse(flagPlace[1]), float.Parse(flagPlace[2]));
                CMapSetting.FixMapPos(ref pos);
                SetCenter(pos);
            }
            m_flagOwnerId = flagParam.flagOwner;
            m_state = flagParam.state;
        }

        private void _OnEntitySelected(IParam param)
        {
            StaticParam.CEntitySelectParam selectParam = (StaticParam.CEntitySelectParam)param;
            // Remembers the entity the player picked by hand; _SelectBestTarget prefers it over
            // every state rule while it stays a living player this role can debuff.
            m_inputTargetId = selectParam.m_targetId;
        }

        protected override bool _SelectBestTarget(CEntity entity, IParam Param)
        {
            // This check runs for every offered entity, so a valid manual pick wins whichever
            // entity is being tested.
            if (m_inputTargetId != 0)
            {
                CPlayer enemy = CEntityManager.GetInstance().GetEntity(m_inputTargetId) as CPlayer;
                if (enemy != null && !enemy.IsDead() && (m_entity as CRole).DebuffAble(enemy))
                {
                    m_targetId = m_inputTargetId;
                    return true;
                }
            }

            // State 1: only the flag monster, matched by template id and lying inside m_range of
            // the center, is accepted.
            if (m_state == 1)
            {
                if (entity == m_entity)
                {
                    return false;
                }

                float dis = Vector3.Distance(entity.GetPosition(), m_centerPos);
                if (dis > m_range)
                {
                    return false;
                }
                CMonster monster = entity as CMonster;
                if (monster != null && monster.GetTemplateID<int>() == m_flagId)
                {
                    m_targetId = entity.GetEntityID();
                    return true;
                }
            }
            else if (m_state == 2)
            {
                // State 2: the center first moves to the flag owner's current position, so the
                // range test below follows the owner as they move.
                if (m_flagOwnerId != 0)
                {
                    CPlayer owner = (CPlayer)CEntityManager.GetInstance().GetEntity(m_flagOwnerId);
                    if (owner != null)
                    {
                        SetCenter(owner.GetPosition());
                    }
                }
                if (entity == m_entity)
                {
                    return false;
                }

                float dis = Vector3.Distance(entity.GetPosition(), m_centerPos);
                if (dis > m_range)
                {
                    return false;
                }

                CPlayer player = entity as CPlayer;
                if (player != null && !player.IsDead() && (m_entity as CRole).DebuffAble(player))
                {
                    m_targetId = entity.GetEntityID();
                    return true;
                }
            }
            else if (m_state == 3)
            {
                // State 3: attack the flag owner if possible. Otherwise, unless a collection
                // activity is already first, drop the target and point player input at the
                // collection entity. True is returned either way.
                if (m_flagOwnerId != 0)
                {
                    CPlayer owner = (CPlayer)CEntityManager.GetInstance().GetEntity(m_flagOwnerId);
                    if (owner != null && !owner.IsDead() && (m_entity as CRole).DebuffAble(owner))
                    {
                        m_targetId = m_flagOwnerId; //目标初始化
                        return true;
                    }
                }
                if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity))
                {
                    m_targetId = 0;
                    CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(1));
                }
                return true;
            }
            else if (m_state == 4)
            {
                // State 4: stop fighting, center on the delivery NPC and select it; the visit also
                // finishes the AI once the role is within m_distance.
                m_targetId = 0;
                SetCenter(m_npcPos);
                CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(2));
                return true;
            }
            else if (m_state == 5)
            {
                // State 5: only recenter on the guard place; m_targetId is left as it was.
                SetCenter(m_guardPos);
                return true;
            }
            return false;
        }

        private int _GetDeliverNPCEntityID(int type)
        {
            // A failed search returns -1, which the callers pass on to SetTarget as is.
            m_finishNPCEntityId = -1;
            if (type == 1)
            {
                CEntityManager.GetInstance().VisitEntity(_GetCollection);
            }
            else
            {
                CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
            }
           
            return m_finishNPCEntityId;
        }

        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            CNPC nPC = entity as CNPC;
            // A matching NPC returns true even when it is too far away; then the id stays -1 and
            // the AI keeps running. Example: m_distance 2.5 with the role 3 units away leaves the
            // id at -1.
            if (nPC != null && nPC.GetNPCID() == m_deliverNPCId)
            {
                float dis = Vector3.Distance(m_entity.GetPosition(), nPC.GetPosition());
                if (dis <= m_distance)
                {
                    m_finishNPCEntityId = nPC.GetEntityID();
                    m_finished = true;
                }
                return true;
            }
            return false;
        }

        private bool _GetCollection(CEntity entity, IParam Param)
        {
            CCollection nPC = entity as CCollection;
            // Collections are matched by config id alone, with no distance check, unlike the
            // delivery NPC.
            if (nPC != null && nPC.GetCollectionId() == m_collectionId)
            {
                m_finishNPCEntityId = nPC.GetEntityID();
                return true;
            }
            return false;
        }

        private void _OverAi(IParam obj)
        {
            m_isCollection = false;
        }

        private void _StartAi(IParam obj)
        {
            m_isCollection = true;
        }
    }
}
