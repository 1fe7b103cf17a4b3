/*
 * Base game entity holding a position, facing, map tile cell, behaviour state and current
 * animation, along with the activity, command, effect, event, mark and display managers that its
 * constructor creates. InitInstance fills it from the shared BinaryStreamReader and rebuilds the
 * command that matches the received state. EnterMap then attaches the model, the shadow effect and
 * the default idle action, and LeaveMap tears them down. Changes to position, direction and state
 * go both to the display object and, through the event dispatcher, to listeners. FakeCtr and
 * FakeDtr put the fields back to their defaults.
 */
using UnityEngine;
using System;
using Tower;
 
public class CEntity : global::Tower.CTemplet {
	/// <summary>
	/// InitInstance reads the state as an int32 and casts it directly, so these numbers must match
	/// what the sender writes: Move is 0 and Idle is 1, counting up to Dash at 10.
	/// </summary>
	public enum EEntityState
	{
		Move	= 0,
		Idle		,
		Attack		,
		Coma		,
		Dead		,
		Revival		,
		Collection	,
		Fly			,
		Transfor	,
		RideMount	,
		Dash
	};
	
	/// <summary>
	/// Animation clip names that SetState passes to the display object. Revival uses the same clip
	/// as Idle.
	/// </summary>
	public class EEntityAction{
		public const string Idle        = "DaiJi1";    //待机（玩家、部分怪物）
		public const string Move        = "PaoBu1";    //跑步
		public const string FightIdle   = "DaiJi2";    //战斗待机
		public const string FightMove   = "PaoBu2";    //战斗状态下跑步
		public const string RideIdle    = "QiChengDaiJi";    //骑乘待机
		public const string RideMove    = "QiChengRun";    //骑乘奔跑
		public const string Coma        = "HunMi";    //昏迷
		public const string Dead        = "SiWang";    //死亡
		public const string Revival     = "DaiJi1";    //起身
		public const string RideMount   = "TiaoYue1";    //跳跃
	}

		public bool IsShowMode{get;protected set;}

		public enum EEntityType
		{
			Null = 1,

			Entity,

			Mover,  //移动物
			Role,
			Player, 
			Monster,
			Goods,		//铜钱银子

			TransforGate,	//传送门

			Pet,
			Attacker,
			Npc,
			Collection,
			Statue,			//雕像

			MaxNum,

			// Kinds as the target head shows them: the own role, other players, and -1, which
			// CPlayerInput sends for a boss monster.
			hostPlayer = Role,
			otherPlayer = Player,
			boss = -1,
		};

		// Binding points for GetEffectObj(eType): 1 is the mount while riding, anything else the body.
		public static class EEffect
		{
			public const int Body = 0;
		}
	
		/// <summary>
		/// Resets to defaults: facing +Z, effect id 10000, no assigned entity id, empty names and
		/// Idle state. The managers made in the constructor are not recreated here.
		/// </summary>
		public override void FakeCtr (IParam param)
		{
			base.FakeCtr (param);
			
			m_pos.Set(0f,0f,0f);
			m_direction.Set(0f,0f,1f);
			m_tilePos.Set(0f,0f);

			m_effectID = 10000;
			m_entityID = NewEntityID;
			m_name = string.Empty;
			m_actionId = string.Empty;
			m_resName = string.Empty;
			m_tempRes = string.Empty;

			m_curState = EEntityState.Idle;
		}
		
		public override void FakeDtr ()
		{
			base.FakeDtr ();
			m_entityID = NewEntityID;
		}

		/// <summary>
		/// The stream is read in a fixed order: entity id, state, position xyz, direction xyz, a
		/// state parameter string and a remaining-time int32, plus one more string when the state
		/// is Dash. Subclasses continue reading after this call, so every read here, remainingTime
		/// included, has to stay in place to keep the stream aligned.
		/// </summary>
		public override bool InitInstance (object data)
		{
			base.InitInstance (data);

			m_entityID = BinaryStreamReader.Singleton.ReadInt32();
			int state  = BinaryStreamReader.Singleton.ReadInt32();

			m_curState = (CEntity.EEntityState)state;
			m_pos.Set(BinaryStreamReader.Singleton.ReadFloat(), 
			          BinaryStreamReader.Singleton.ReadFloat(), 
			          BinaryStreamReader.Singleton.ReadFloat());
			
			m_direction.Set(BinaryStreamReader.Singleton.ReadFloat(), 
			                BinaryStreamReader.Singleton.ReadFloat(), 
			                BinaryStreamReader.Singleton.ReadFloat());

			string param          = BinaryStreamReader.Singleton.ReadString();
			int    remainingTime  = BinaryStreamReader.Singleton.ReadInt32();

			if(GetState() == EEntityState.Coma)
			{
				// For Coma the parameter string is passed unchanged into the coma command.
				StaticParam.cComaCmdParam.parameter = param;
				CComaCmd cComaCmd = CClassCacheManager.New<CComaCmd>(StaticParam.cComaCmdParam);
				this.GetActivityCmdMgr().Add(cComaCmd, false);
			}
			if(GetState() == EEntityState.Collection)
			{
				CCollectionCmd cCollectionCmd = CClassCacheManager.New<CCollectionCmd>(null);
				// The Collection parameter has the form "from:total", so "2.5:10" gives
				// SetTime(2.5, 10). A string without a colon makes tiemstr[1] throw
				// IndexOutOfRangeException.
				string[] tiemstr = param.Split (':');
				float fromTime = float.Parse (tiemstr[0]);
				float totalTime = float.Parse (tiemstr[1]);
				cCollectionCmd.SetTime (fromTime, totalTime);
				this.GetActivityCmdMgr().Add(cCollectionCmd, true);
			}
			if(this.GetState() == EEntityState.Dead)
			{
				CDeadCmd cDeadCmd = CClassCacheManager.New<CDeadCmd>(null);
				cDeadCmd.SetRecFlag(true);
				this.GetActivityCmdMgr().Add(cDeadCmd, false);
			}
			if(this.GetState() == EEntityState.Dash)
			{
				CDashCmd cDashCmd = CClassCacheManager.New<CDashCmd>(null);
				// Dash data arrives as a separate string after remainingTime. If ParseFrom fails,
				// no command is added and only a log line is written.
				if(cDashCmd.ParseFrom(BinaryStreamReader.Singleton.ReadString()))
				{
					this.GetActivityCmdMgr().Add(cDashCmd, false);
				}
				else
				{
					Debuger.Log("突进协议解析错误, 无法还原数据!");
				}
			}
			// The parameter holds nine ';'-separated fields: skill id, target id, direction xyz,
			// position xyz and a start time in milliseconds. A last field of 1500 gives
			// m_startTime 1.5 seconds. An Attack state with an empty parameter adds no command.
			if(this.GetState() == EEntityState.Attack && !string.IsNullOrEmpty(param))
			{
				StaticParam.CUseSkillCmdParam useSkillParam = StaticParam.UseSkillCmdParam;
				string[] useSkillParams = param.Split (';');
				useSkillParam.m_skillId = useSkillParams[0];
				useSkillParam.m_targetId = int.Parse (useSkillParams[1]);
				
				float dx = float.Parse (useSkillParams[2]);
				float dy = float.Parse (useSkillParams[3]);
				float dz = float.Parse (useSkillParams[4]);
				useSkillParam.m_dir.Set (dx, dy, dz);
				
				dx = float.Parse (useSkillParams[5]);
				dy = float.Parse (useSkillParams[6]);
				dz = float.Parse (useSkillParams[7]);
				useSkillParam.m_pos.Set (dx, dy, dz);
				useSkillParam.m_startTime = int.Parse (useSkillParams[8]) / 1000f;

				CUseSkillCmd useSkillCmd = CClassCacheManager.New<CUseSkillCmd>(useSkillParam);
				this.GetActivityCmdMgr().Add(useSkillCmd, true);
			}
			return true;
		}
		
		/// <summary>
		/// Subclasses can override this to remap action names; the base returns its argument
		/// unchanged. EnterMap and SetShowMode pass their action through it.
		/// </summary>
		public virtual string TranslateAction(string action)
		{
			return action;
		}

		public void Clone()
		{}
		public virtual EEntityType GetEntityType ()
		{
			return EEntityType.Entity;
		}
		
		public void Isa( EEntityType type)
		{ }
		
		public void SetResName(string resName){
			m_resName = resName;
		}

		public void SetTempResName(string tempRes){
			m_tempRes = tempRes;
		}
		
		public Vector3 GetPosition(){
			return m_pos;
		}

		public CEventDispatcher GetEventDispatcher(){
			return m_eventDis;
		}

		public CEntityGo GetShowObj(){
			return m_showObject;
		}
		/// <summary>
		/// This base version ignores eType and always returns the main display object.
		/// </summary>
		public virtual CEntityGo GetEffectObj(int eType)
		{
			return m_showObject;
		}
		/// <summary>
		/// The tile cell is the floor of world x and z divided by the tile size. For example, x 5.5
		/// and z 3.2 with a tile size of (2,2) give cell (2,1).
		/// </summary>
		public virtual void SetPosition(Vector3 pos)
		{
			m_pos.Set(pos.x, pos.y, pos.z);
			m_tilePos.Set(
					Mathf.Floor(m_pos.x/CMapSetting.MapTileSize.x),
					Mathf.Floor(m_pos.z/CMapSetting.MapTileSize.y));

			// The entity becomes half transparent while it stands on a tile that the map marks as
			// alpha.
			SetTransparent(CMap.GetInstance().IsTileAlpha(CMapSetting.FixWorldPos(m_pos)));
			m_showObject.SetPosition(pos, false);

			// The same static event parameter is overwritten in place on every call.
			StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
			m_eventDis.DispatchEvent(EEventID.EntityChangePos_Event, StaticParam._EntityChangePos_EventParam);
		}

		public virtual void SetTransparent(bool value)
		{
			if(value)
				m_showObject.SetTransparent(0.5f);
			else
				m_showObject.SetTransparent(1f);
		}

		public virtual void ToggleCollider(bool value) {
			GetShowObj ().ToggleCollider (value);
		}

		public virtual void SetDirection(Vector3 direction, bool tween = true)
		{
			m_direction = direction;
			m_showObject.SetDirection(direction, tween);
		}
		
		public Vector3 GetDirection()
		{
			return m_direction;
		}

		public Vector2 GetTilePosition(){
			return m_tilePos;
		}

		/// <summary>
		/// The ChangeAction event fires only when actionId is non-empty and either
		/// ignorePlayingAction is false or the clip differs from the current one. While a
		/// ChangeAction mark is set, the clip is neither played nor recorded. Outside show mode the
		/// id is still recorded, so SetShowMode can replay it later. The state is assigned in every
		/// case.
		/// </summary>
		public virtual void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
		{
			if (!string.IsNullOrEmpty (actionId)) {
				if(!ignorePlayingAction || m_actionId != actionId) {
					StaticParam._ChangeAction_EventParam.actionId = actionId;
					GetEventDispatcher().DispatchEvent(EEventID.ChangeAction_Event, StaticParam._ChangeAction_EventParam);
					if(GetMarkMgr().IsNoMark(EMark.ChangeAction)) {
						if (IsShowMode) {
								//播放有骨骼动作
								m_showObject.PlayAnimation (actionId.ToString (), fromTime, 0.15f);
						}
						m_actionId = actionId;
					}
				}
			}
			m_curState = state;
		}

		public EEntityState GetState(){
			return m_curState;	
		}

		/// <summary>
		/// Ticks the activity, command and effect managers in that order, skipping any that is
		/// null.
		/// </summary>
		public virtual void Update (float dt)
		{
			if(m_activityMgr != null)
				m_activityMgr.Update(dt);
			if(m_cmdMgr != null)
				m_cmdMgr.Update(dt);
			if(m_effectMgr != null)
				m_effectMgr.Update(dt);
		}
		/// <summary>
		/// -1 marks an entity with no assigned id. FakeCtr and FakeDtr both reset m_entityID to it.
		/// </summary>
		protected const int NewEntityID = -1;
		protected CActivityManager  	m_activityMgr;
		protected int 					m_entityID;
		protected int 					m_effectID;
		protected string 				m_name;
		protected string 				m_actionId;		//当前的动作标识
		protected string 				m_resName;		//当前完整模型的资源名
		protected string 				m_tempRes;		//模板资源名
		protected Vector3				m_pos				=  Vector3.zero;
		protected Vector3				m_direction			= Vector3.zero;
		protected EEntityState			m_curState			;	//移动物的行为状态:move idle attack...

		
		protected CEventDispatcher		m_eventDis		;	//事件分发器
		protected CActivityCmdMgr		m_cmdMgr		;	//活动命令管理器
		protected CMarkManager			m_marker		;	//标识管理器
		protected CEntityGo				m_showObject	;	//实体展示
		protected CViewEffectManager	m_effectMgr;
		protected Vector2				m_tilePos;			//瓦片位置
		/// <summary>
		/// Handle returned by AddEffect in EnterMap and exposed through GetShadowId.
		/// </summary>
		private    ulong				m_ulShadow;

		public CEntity () : base(){
			// m_entity is set before the managers are built, so every manager created with
			// EntityInitParam receives this entity.
			StaticParam.EntityInitParam.m_entity = this;
			m_activityMgr = CClassCacheManager.New<CActivityManager>(null);
			m_effectMgr = CClassCacheManager.New<CViewEffectManager>(StaticParam.EntityInitParam);
			m_cmdMgr	= CClassCacheManager.New<CActivityCmdMgr>(StaticParam.EntityInitParam);
			m_eventDis	= CClassCacheManager.New<CEventDispatcher>(null);
			m_showObject = CClassCacheManager.New<CEntityGo>(null);
			m_marker	= CClassCacheManager.New<CMarkManager>(StaticParam.EntityInitParam);
		}

		protected virtual void SetEffectID(int id)
		{
			m_effectID = id;
		}
		
		/// <summary>
		/// Steps run in order: register the load callback, set the default idle action, apply
		/// facing without tween, then call SetPosition(GetPosition()) to recompute the tile and
		/// transparency and to place the display. After that the shadow effect is added unless the
		/// effect id is -1, and SetShowMode loads the model.
		/// </summary>
		public virtual void EnterMap()
		{
			m_showObject.AddLoadedCallBack (_OnModelLoaded);
			
			//设置默认的动作
			SetState(EEntityState.Idle, TranslateAction(EEntityAction.Idle), false);
			
			m_showObject.SetDirection(m_direction, false);
			if(this == CRole.GetInstance())
			{
				Vector3 p = GetPosition();
				Debug.Log("EnterMap 主角位置" + p.ToString());
			}
			SetPosition(GetPosition());

			CAddViewEffectParam param = StaticParam.AddEffectParam;
			param.type = EViewEffectEType.Normal;
			param.effectId = m_effectID;
			param.forward  = Vector3.up;
			param.hasPos = false;
			if(m_effectID != -1)
			{
				m_ulShadow = GetEffectMgr().AddEffect(param);
			}
			SetShowMode(IsShowMode);
		}
		public ulong GetShadowId()
		{
			return m_ulShadow;
		}
		/// <summary>
		/// The change event always fires, but loading happens only when CEntityManager finds this
		/// entity id. Show mode loads m_resName with m_tempRes; otherwise only the template is
		/// loaded, and only if it is non-empty. Position, direction and the recorded action are
		/// then reapplied with ignorePlayingAction false, so the clip plays again on the new model.
		/// </summary>
		public virtual void SetShowMode(bool value)
		{
			IsShowMode = value;

			GetEventDispatcher().DispatchEvent(EEventID.OnEntityShowModeChanged);

			if (CEntityManager.GetInstance().GetEntity(GetEntityID())==null) {
				return;
			}

			IsShowMode = value;
			IntParam p = CClassCacheManager.New<IntParam>(null);
			p.value = m_entityID;
			if (IsShowMode) {
				m_showObject.Load(m_resName, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
			} else if(!string.IsNullOrEmpty(m_tempRes)){
				m_showObject.Load(m_tempRes, m_tempRes, CEntityManager.GetInstance().HasEntityChecker, p);
			}
			SetPosition (GetPosition ());
			SetDirection (GetDirection (), false);
			SetState(GetState(), TranslateAction(m_actionId), false);

		}

		protected void _OnModelLoaded(CGo go)
		{
			GetEventDispatcher().DispatchEvent(EEventID.EntityModelChange);
		}

		public string GetResName(){
			return m_resName;
		}

		public string GetTempResName(){
			return m_tempRes;
		}

		/// <summary>
		/// Cancels activities, clears effects, unloads the display and removes timers before it
		/// announces the leave event.
		/// </summary>
		public virtual void LeaveMap(){
			m_activityMgr.CancelAllActivity();
			m_effectMgr.Clear();
			
			m_showObject.Unload(true);
			
			CTimerManager.GetInstance().RemoveObj(this, false);
			
			GetEventDispatcher().DispatchEvent(EEventID.EntityLeaveMapEvent, null);
		}

		public CActivityCmdMgr GetActivityCmdMgr(){
			return m_cmdMgr;
		}

		public CMarkManager GetMarkMgr(){
			return m_marker;
		}

		public CActivityManager GetActivityMgr(){
			return m_activityMgr;
		}

		public CViewEffectManager GetEffectMgr(){
			return m_effectMgr;
		}

		public void _SetEntityID(int entityID){
			m_entityID = entityID;
		}
		public int GetEntityID(){
			return m_entityID;
		}

		public void SetName(string name){
			m_name = name;
		}

		public string GetName(){
			return m_name;
		}
}
