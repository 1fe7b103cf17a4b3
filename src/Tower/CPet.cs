/*
 * Pet entity: table data sets its model and effect, and the stream supplies its name and owning
 * player id. While on the map it owns a head hang-point window and has its collider off. It
 * listens on the global dispatcher for rename and level-change events and applies only those
 * addressed to its own entity id. LeaveMap removes the window and both listeners.
 */
using Data.Beans;

namespace Tower
{
    public class CPet : CAttacker
    {
        /// <summary>
        /// Tracks whether the head hang point is shown; set on creation, cleared on removal.
        /// </summary>
        private bool m_bloodVisiable;
        private int m_playerId;
        private int m_exp;
        private int m_upgradeState;

        public CPet() : base()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // Reset for pooled reuse; the player id is replaced by InitInstance.
            m_playerId = 0;
            m_exp = 0;
            m_upgradeState = 0;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            // Direct cast: the template data for a pet must be a t_petBean.
            t_petBean template = (t_petBean)data;
            SetResName(template.t_pet_model);
            SetTempResName(template.t_pet_modeltidai);
            SetEffectID(template.t_effect);
        }

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            // Stream order is the name string, then the owner player id.
            m_name = BinaryStreamReader.Singleton.ReadString();
            SetPlayerId(BinaryStreamReader.Singleton.ReadInt32());

            // The events are broadcast globally for all pets, so each handler filters by entity
            // id; they are removed in LeaveMap.
            Global.g_eventDispatcher.AddEventListener(EEventID.PetChangeName, _PetChangeName, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PetLevelChange, _PetChangeLevel, this);
            return true;
        }
        public void SetPlayerId(int id)
        {
            m_playerId = id;
        }

        public int GetPlayerId()
        {
            return m_playerId;
        }

        private void _PetChangeLevel(IParam data)
        {
            // Hard cast: a level-change event must carry CPetLevelChangeParam.
            StaticParam.CPetLevelChangeParam petLevelChange = (StaticParam.CPetLevelChangeParam) data;
            if (petLevelChange.m_entityId != GetEntityID())
            {
                return;
            }
            int level = petLevelChange.m_level;
            SetLevel(level);
        }

        private void _PetChangeName(IParam param)
        {
            // Converted with `as`, so a different param type gives null here.
            StaticParam.CPetEventParam petChangeParam = param as StaticParam.CPetEventParam;
            int entityId = petChangeParam.m_entityId;
            if (entityId == GetEntityID())
            {
                SetName(petChangeParam.m_name);
            }
        }

        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Pet;
        }
        public override void EnterMap()
        {
            base.EnterMap();
            _CreateHangPointWnd();
            // Collider is switched off after entering the map, so the pet presumably doesn't take
            // part in collision-based picking.
            ToggleCollider(false);
        }

        public virtual void _CreateHangPointWnd()
        {
            StaticParam.CPetEventParam param = new StaticParam.CPetEventParam();
            param.m_name = GetName();
            param.m_entityId = GetEntityID();
            param.m_templateId = (int)GetTemplateID();
            // The template id is narrowed to int for the window param.
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Pet, param);
            m_bloodVisiable = true;
        }

        public bool IsBloodVisiable()
        {
            return m_bloodVisiable;
        }

        public void SetBloodVisiable(bool visiable)
        {
            m_bloodVisiable = visiable;
        }

        public void _RemoveHangPointWnd()
        {
            // The hang-point window listens for RemoveEntity on this pet's dispatcher.
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
            m_bloodVisiable = false;
        }

        public override void LeaveMap()
        {
            _RemoveHangPointWnd();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.PetChangeName, _PetChangeName, this);
            Global.g_eventDispatcher.RemoveEventListener(EEventID.PetLevelChange, _PetChangeLevel, this);
            base.LeaveMap();
        }
    }
}
