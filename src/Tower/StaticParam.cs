/*
 * Keeps one shared instance of each event and command parameter type, so UI code and game logic
 * can pass data through the same objects without allocating a new one for each message. Field
 * initializers create most of these instances. Five stay null until Initialize runs, so they must
 * not be read before that. Every caller of a field gets the same object: a sender fills its fields
 * just before raising the event, and a receiver must read them before the next send overwrites
 * them. Every nested type implements IParam, some through CActivityParam, which adds the acting
 * entity.
 */
namespace Tower
{
    /// <summary>
    /// UI和逻辑之间的静态消息传输参数类. UI和逻辑必须包含一个共用的静态类, 这样UI和逻辑各自都可以引用它, 然后把逻辑中的参数类放到这个静态类中
    /// 这样该静态类其实起到了UI和逻辑之间通讯的中间层(中介的作用)
    /// </summary>
    public class StaticParam
    {
        /// <summary>
        /// These five start null and are assigned only in Initialize. Code that reads them before
        /// Initialize runs gets null references.
        /// </summary>
        public static CAICtrParam RoleAICtrParam;
        public static CBulletEffectParam BulletEffectParam;
        public static CViewEffectParam ViewEffectParam;
		public static BoolParam		  PlayerUseSkillParam;
		public static CAddViewEffectParam AddEffectParam;

        /// <summary>
        /// From here down, field initializers build each instance during the class's static
        /// initialization, and Initialize does not touch any of them.
        /// </summary>
        public static CBubbleWndParam sBubbleWndParam = new CBubbleWndParam();
        public static ChatContentParam sChatContentParam = new ChatContentParam();
        public static CPetEventParam PetEventParam = new CPetEventParam();
        public static CPetLevelChangeParam PetLevelChangeParam = new CPetLevelChangeParam();
        public static CTransforSuccessActivityParam TransforSuccessActivityParam = new CTransforSuccessActivityParam();
        public static CNetworkByte NetowrkByte = new CNetworkByte();
        public static CSkillParam SkillParam = new CSkillParam();
        public static CReqReviveParam ReqRevive = new CReqReviveParam();
        /// <summary>
        /// The state id starts at 2, not 0, so a switch sent without setting m_stateId carries
        /// state 2.
        /// </summary>
        public static CSwitchStateEventParam SwitchStateEventParam = new CSwitchStateEventParam();
        public static CActivityParam Activity = new CActivityParam();
        public static ComaActivityParam comaActivity = new ComaActivityParam();
        public static CollectionActivityParam collectionActivity = new CollectionActivityParam();
        public static CComaCmdParam cComaCmdParam = new CComaCmdParam();
        public static COpenFihtPowerParam OpenFihtPowerParam = new COpenFihtPowerParam();
        public static COpenRevivalWndParam OpenRevivalWndParam = new COpenRevivalWndParam();
        public static CEntityInitParam EntityInitParam = new CEntityInitParam();
        public static CDirectionChangeParam DirectionChangeParam = new CDirectionChangeParam();
        public static CBuffEventParam BuffEventParam = new CBuffEventParam();
        public static CChangePostionEventParam ChangePostionEventParam = new CChangePostionEventParam();
        public static CUseSkillSucessEventParam UseSkillSucessEventParam = new CUseSkillSucessEventParam();
        public static CChangePropertyEventParam ChangePropertyEventParam = new CChangePropertyEventParam();
        public static CCreateHangingPointEventParam CreateHangingPointEventParam = new CCreateHangingPointEventParam();
        public static CCollectionHangPointParam collectionParam = new CCollectionHangPointParam();
        public static CUseSkillActivityParam _CUseSkillActivityParam = new CUseSkillActivityParam();
        /// <summary>
        /// Its m_effectIds list is not created with the instance, so this shared object starts with
        /// a null list.
        /// </summary>
        public static AddDelayParam _AddDelayParam = new AddDelayParam();
        public static CSubActParam subActParam = new CSubActParam();
        public static CSprintActParam sprintActParam = new CSprintActParam();
        public static CSetDirectionActivityParam SetDirectionActivityParam = new CSetDirectionActivityParam();
        public static CIdleCmdParam _CIdleCmdParam = new CIdleCmdParam();
        public static CMoveCmdParam _CMoveCmdParam = new CMoveCmdParam();
        public static CFlyCmdParam FlyCmdParam = new CFlyCmdParam();
        public static CUseSkillCmdParam UseSkillCmdParam = new CUseSkillCmdParam();
        public static EntityRemove_EventParam _EntityRemove_EventParam = new EntityRemove_EventParam();
        public static EntityChangePos_EventParam _EntityChangePos_EventParam = new EntityChangePos_EventParam();
        public static ChangeAction_EventParam _ChangeAction_EventParam = new ChangeAction_EventParam();
        public static CBossOwnerChangeParam BossOwnerChangeParam = new CBossOwnerChangeParam();
        public static CRoleUseSkillEventParam RoleUseSkillEventParam = new CRoleUseSkillEventParam();
        public static CSkillMgrInitParam SkillMgrInitParam = new CSkillMgrInitParam();
        public static MountWingsUpDownRoleParam _MountWingsUpDownRoleParam = new MountWingsUpDownRoleParam();
        /// <summary>
        /// m_MaxHp defaults to 1 rather than 0, so an HP ratio computed from an unset instance does
        /// not divide by zero.
        /// </summary>
        public static CChangeHpParam ChangeHpParam = new CChangeHpParam();
        public static CEntitySelectParam EntitySelectParam = new CEntitySelectParam();
        /// <summary>
        /// This is a second CEntitySelectParam instance, separate from EntitySelectParam, so code
        /// using the two fields does not overwrite each other's values.
        /// </summary>
        public static CEntitySelectParam EntitySelectParam_EntityTopHead = new CEntitySelectParam();
        public static ChangeGoodEvilStateEventParam _ChangeGoodEvilStateEventParam = new ChangeGoodEvilStateEventParam();
        public static CChangeAttackPunishmentEventParam ChangeAttackPunishmentEventParam = new CChangeAttackPunishmentEventParam();
        public static CMountWingsUpDownEventParam MountWingsUpDownEventParam = new CMountWingsUpDownEventParam();
        public static CAddRemoveMarkEventParam AddRemoveMarkEventParam = new CAddRemoveMarkEventParam();
        public static CBeAttackedEventParam BeAttackedEventParam = new CBeAttackedEventParam();
        public static CBattleNumberAniParam BattleNumberAniParam = new CBattleNumberAniParam();
        public static CCameraShakeEventParam CameraShakeEventParam = new CCameraShakeEventParam();
        public static CDeadEventParam DeadEventParam = new CDeadEventParam();
        /// <summary>
        /// The three selection params are separate instances even though sector and circle derive
        /// from SelectRectParam, so writing to one leaves the others unchanged.
        /// </summary>
        public static SelectSectorParam _SelectSectorParam = new SelectSectorParam();
        public static SelectCircleParam _SelectCircleParam = new SelectCircleParam();
        public static SelectRectParam _SelectRectParam = new SelectRectParam();
        public static ResComaParam _ResComaParam = new ResComaParam();
        public static ChatMarqueeParam sChatMarqueeParam = new ChatMarqueeParam();
        public static ChatPropsParam sChatPropsParam = new ChatPropsParam();
        public static OpenTipsWndParam sOpenTipsWndParam = new OpenTipsWndParam();
        public static OpenFriendWndParam sOpenFriendWndParam = new OpenFriendWndParam();
        public static GuildJobParam sGuildJobParam = new GuildJobParam();
        public static ObtainTitleParam sObtainTitleParam = new ObtainTitleParam();
        public static BuffEventChangeParam sBuffEventChangeParam = new BuffEventChangeParam();
        public static FrindTipsParam sFrindTipsParam = new FrindTipsParam();
        public static EventTypeParam sEventTypeParam = new EventTypeParam();
        public static PromptParam sPromptParam = new PromptParam();
        public static LogoutParam sLogoutParam = new LogoutParam();
        public static CMonsterSelectParam sMonsterSelectParam = new CMonsterSelectParam();
        public static CLoginParam sLoginParam = new CLoginParam();
        public static CLoginHistoryParam sLoginHisotryParam = new CLoginHistoryParam();
        /// <summary>
        /// Building this instance also creates its inner PayResult, so GetPayResult returns an
        /// object from the start.
        /// </summary>
        public static CPayResultParam sPayResultParam = new CPayResultParam();
        public static CErrorMsgParam sErrorMsgParam = new CErrorMsgParam();
        public static CAStarParam sAStarParam = new CAStarParam();
        public static CMiniMapParam sMiniMapParam = new CMiniMapParam();
        public static CDashParam dashParam = new CDashParam();

        /// <summary>
        /// A second call replaces the five objects with new ones. Any reference taken from the old
        /// fields still points at the discarded instances and no longer sees what later senders
        /// write.
        /// </summary>
        public static void Initialize()
        {
            RoleAICtrParam = new CAICtrParam();
            BulletEffectParam = new CBulletEffectParam();
            ViewEffectParam = new CViewEffectParam();
            PlayerUseSkillParam = new BoolParam();
            AddEffectParam = new CAddViewEffectParam();
        }

        /// <summary>
        /// 地面气泡信息参数.
        /// </summary>
        public class CBubbleWndParam : IParam
        {
            /// <summary>
            /// The entity the bubble belongs to. m_type defaults to 1, so a sender that sets only
            /// the id, text and time still sends type 1. Because the instance is shared, any field
            /// a sender leaves alone keeps the value from the previous send.
            /// </summary>
            public int m_entityId;

            /// <summary>
            /// 显示的内容
            /// </summary>
            public string m_text;

            /// <summary>
            /// 显示的时间
            /// </summary>
            public float m_showTime;

            /// <summary>
            /// 类型.
            /// </summary>
            public int m_type = 1;
        }

        /// <summary>
        /// 聊天状态参数.
        /// </summary>
        public class ChatContentParam : IParam
        {
            /// <summary>
            /// 聊天的内容
            /// </summary>
            public string m_content = string.Empty;

            /// <summary>
            /// 聊天框的类型
            /// </summary>
            public int m_type;
        }

        /// <summary>
        /// 宠物模型加载成功事件参数.
        /// </summary>
        public class CPetEventParam : IParam
        {
            /// <summary>
            /// 宠物名.
            /// </summary>
            public string m_name;

			/// <summary>
			/// The pet's entity id. m_WndId below is a double, while the goods and transform params
			/// hold their window ids as strings, so callers cannot assume one window id type across
			/// these classes.
			/// </summary>
			public int m_entityId;

            /// <summary>
            /// 宠物模板ID.
            /// </summary>
            public int m_templateId;

            /// <summary>
            /// 界面Id.
            /// </summary>
            public double m_WndId;
        }

        /// <summary>
        /// 物品加载成功参数.
        /// </summary>
        public class CGoodEventParam : IParam
        {
            /// <summary>
            /// 物品名称.
            /// </summary>
            public string m_name;

            /// <summary>
            /// 窗口ID.
            /// </summary>
            public string m_WndId;

            /// <summary>
            /// 物品实体.
            /// </summary>
            public CGoods m_entity;
        }

        /// <summary>
        /// 变身事件参数.
        /// </summary>
        public class CTransforEventParam : IParam
        {
            /// <summary>
            /// 怪物所走路径.
            /// </summary>
            public string m_Goto;

            /// <summary>
            /// 窗口Id.
            /// </summary>
            public string m_WndId;

            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;
        }

        /// <summary>
        /// 宠物等级改变参数.
        /// </summary>
        public class CPetLevelChangeParam : IParam
        {
            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;

            /// <summary>
            /// 等级.
            /// </summary>
            public int m_level;
        }

        /// <summary>
        /// 变身成功动作参数.
        /// </summary>
        public class CTransforSuccessActivityParam : CActivityParam
        {
            /// <summary>
            /// 是否成功.
            /// </summary>
            public bool m_result;
        }

        /// <summary>
        /// 网络二进制字节.
        /// </summary>
        public class CNetworkByte : IParam
        {
            /// <summary>
            /// 二进制.
            /// </summary>
            public object m_content;

            /// <summary>
            /// 长度.
            /// </summary>
            public int m_len;
        }

		/// <summary>
        /// 技能参数.
        /// </summary>
        public class CSkillParam : IParam
        {
            /// <summary>
            /// 技能Id.
            /// </summary>
            public string m_skillId;

            /// <summary>
            /// 攻击玩家参数.
            /// </summary>
            public CAttacker m_attacker;
        }

        /// <summary>
        /// 请求复活参数.
        /// </summary>
        public class CReqReviveParam : IParam
        {
            /// <summary>
            /// Two plain integers whose meaning this class does not fix. The sender and the
            /// receiver of ReqRevive must agree on what each one holds.
            /// </summary>
            public int value1;
            public int value2;
        }

        /// <summary>
        /// 状态改变参数.
        /// </summary>
        public class CSwitchStateEventParam : IParam
        {
            /// <summary>
            /// 状态ID.
            /// </summary>
            public int m_stateId = 2;
        }

        /// <summary>
        /// 动作参数.
        /// </summary>
        public class CActivityParam : IParam
        {
            /// <summary>
            /// The entity the action applies to. Every class derived from CActivityParam inherits
            /// this field, so a handler that takes a CActivityParam can read the entity from any of
            /// them.
            /// </summary>
            public CEntity entity;
        }

        /// <summary>
        /// 角色特效参数.
        /// </summary>
        public class ComaActivityParam : CActivityParam
        {
            /// <summary>
            /// A free-form string passed with the action. Whoever reads comaActivity decides its
            /// format.
            /// </summary>
            public string parameter;
        }

        /// <summary>
        /// 关联点实体采集状态参数.
        /// </summary>
        public class CollectionActivityParam : CActivityParam
        {
            /// <summary>
            /// 采集实体.
            /// </summary>
            public CCollection collection;
            /// <summary>
            /// 当前采集时间.
            /// </summary>
            public float time;
            /// <summary>
            /// 总采集时间.
            /// </summary>
            public float total;
        }

        /// <summary>
        /// 特效指令参数.
        /// </summary>
		public class CComaCmdParam : IParam
        {
            /// <summary>
            /// A free-form string argument. ResComaParam inherits it unchanged and adds no fields
            /// of its own.
            /// </summary>
            public string parameter;
        }

        /// <summary>
        /// 战斗力改变参数.
        /// </summary>
        public class COpenFihtPowerParam : IParam
        {
            /// <summary>
            /// 改变战斗力.
            /// </summary>
            public int m_changeFightPower;

            /// <summary>
            /// 战力.
            /// </summary>
            public int m_fightPower;

            /// <summary>
            /// 窗口路径.
            /// </summary>
            public string m_wndPath = string.Empty;

            /// <summary>
            /// 窗口名称.
            /// </summary>
            public string m_wndName = string.Empty;
        }

        /// <summary>
        /// 复活窗口参数.
        /// </summary>
        public class COpenRevivalWndParam : IParam
        {
            /// <summary>
            /// 重生时间.
            /// </summary>
            public float m_rebirthTime;
            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;
            
            /// <summary>
            /// 窗口路径.
            /// </summary>
            public string m_wndPath = string.Empty;

            /// <summary>
            /// 窗口名称.
            /// </summary>
            public string m_wndName = string.Empty;

            /// <summary>
            /// The killer's name and role id default to empty strings rather than null, so code can
            /// read them safely when no sender has ever assigned them.
            /// </summary>
            public string m_killerName = string.Empty;

            /// <summary>
            /// The role id is a string here, unlike the integer m_entityId above.
            /// </summary>
            public string m_killerRoleid = string.Empty;
        }

        /// <summary>
        /// 实体初始化参数.
        /// </summary>
        public class CEntityInitParam : IParam
        {
            /// <summary>
            /// 实体对象.
            /// </summary>
            public CEntity m_entity;
        }

        /// <summary>
        /// 方向改变参数.
        /// </summary>
        public class CDirectionChangeParam : IParam
        {
            /// <summary>
            /// 方向向量.
            /// </summary>
            public UnityEngine.Vector3 m_direction;
        }

        /// <summary>
        /// Buff事件参数 .
        /// </summary>
        public class CBuffEventParam : IParam
        {
            /// <summary>
            /// Buff Id.
            /// </summary>
            public int m_buffId;
            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;
            /// <summary>
            /// Buff 秒数.
            /// </summary>
            public int m_time;
        }

        /// <summary>
        /// 位置改变参数.
        /// </summary>
        public class CChangePostionEventParam : IParam
        {
            /// <summary>
            /// 位置点.
            /// </summary>
            public UnityEngine.Vector3 m_postion;
        }

        /// <summary>
        /// 使用技能成功事件参数.
        /// </summary>
        public class CUseSkillSucessEventParam : IParam
        {
            /// <summary>
            /// 技能Id.
            /// </summary>
            public string m_skillId;
        }

        /// <summary>
        /// 属性改变参数.
        /// </summary>
        public class CChangePropertyEventParam : IParam
        {
            /// <summary>
            /// 属性类型.
            /// </summary>
            public CDefender.EPropertyType m_propertyType;

            /// <summary>
            /// 变更结果.
            /// </summary>
            public float m_result;

            /// <summary>
            /// 变更值.
            /// </summary>
            public float m_changeValue;

            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;
        }

        /// <summary>
        /// Carries overhead display data for a player. m_role holds the player object itself, while
        /// several other params here identify entities by integer id.
        /// </summary>
        public class CCreateHangingPointEventParam : IParam
        {
            public CPlayer m_role;

            /// <summary>
            /// 头顶文字.
            /// </summary>
            public string m_name;

            /// <summary>
            /// 善恶值状态.
            /// </summary>
            public CPlayer.EGoodEvilState m_goodEvilState;

            /// <summary>
            /// 开启攻击标志.
            /// </summary>
            public bool m_attackSign;

            /// <summary>
            /// 头顶血条显示开关.
            /// </summary>
            public bool m_isShowHp;

            /// <summary>
            /// 是否有坐骑.boss.
            /// </summary>
            public bool m_HasOwnBoss;

            /// <summary>
            /// 工会或公会名字
            /// </summary>
            public string m_GuildName;

            /// <summary>
            /// An integer job code with no default, so a new instance holds 0.
            /// </summary>
            public int m_GuildJob;
        }

        /// <summary>
        /// 关联点实体采集参数.
        /// </summary>
        public class CCollectionHangPointParam : IParam
        {
            /// <summary>
            /// 当前采集时间.
            /// </summary>
            public float time;

            /// <summary>
            /// 采集总时间.
            /// </summary>
            public float totalTime;

            /// <summary>
            /// 采集实体.
            /// </summary>
            public CEntity entity;
        }

		/// <summary>
		/// 是否释放角色主动技能参数.
		/// </summary>
		public class CUseSkillActivityParam : CActivityParam
		{
            /// <summary>
            /// 技能id.
            /// </summary>
            public string skillID = string.Empty;

            /// <summary>
            /// 目标对象id.
            /// </summary>
            public int selectId;

            /// <summary>
            /// 技能方向，非方位定制类技能为Vector3.zero.
            /// </summary>
            public UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;

            /// <summary>
            /// 地点选取技能作用点，非地点选取技能为Vector3.zero.
            /// </summary>
            public UnityEngine.Vector3 selectPos = UnityEngine.Vector3.zero;
            /// <summary>
            /// 动作开始时间，因前端外插必须，后端忽略.
            /// </summary>
            public float fromTime;
		}

		/// <summary>
		/// An action parameter for a delayed effect. Its dir and selectPos use the same convention
		/// as CUseSkillActivityParam: Vector3.zero whenever the skill does not use a direction or
		/// ground point.
		/// </summary>
		public class AddDelayParam : CActivityParam
		{
			/// <summary>
			/// Integer values whose units this class does not fix. Both default to 0.
			/// </summary>
			public int t_special_effect;
			public int t_speed;
			public int selectId;
			/// <summary>
			/// This list has no initializer and starts null, so the sender must assign one before
			/// any receiver iterates it.
			/// </summary>
			public System.Collections.Generic.List<ulong> m_effectIds;
			/// <summary>
			/// 技能表现形式.
			/// </summary>
			public EViewEffectEType VEtype = EViewEffectEType.Normal;
            /// <summary>
            /// 技能方向，非方位定制类技能为Vector3.zero.
            /// </summary>
            public UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;

            /// <summary>
            /// 地点选取技能作用点，非地点选取技能为Vector3.zero.
            /// </summary>
            public UnityEngine.Vector3 selectPos = UnityEngine.Vector3.zero;
		}

		/// <summary>
		/// 技能子动作.
		/// </summary>
		public class CSubActParam : CActivityParam
		{
			/// <summary>
			/// A time value and an animation name. CSprintActParam inherits both.
			/// </summary>
			public float time;
			public string animation;
		}

		/// <summary>
		/// 设置冲刺动作参数.
		/// </summary>
		public class CSprintActParam : CSubActParam
		{
			/// <summary>
			/// The sprint direction, speed and distance are added on top of the inherited time and
			/// animation. None has an initializer, so all start at zero.
			/// </summary>
			public UnityEngine.Vector3 dir;
			public float speed;
			public float distance;
		}

        /// <summary>
        /// 设置方向动作参数.
        /// </summary>
        public class CSetDirectionActivityParam : CActivityParam
        {
            /// <summary>
            /// 方向向量.
            /// </summary>
            public UnityEngine.Vector3 m_direction;
        }

        /// <summary>
        /// 待机指令参数.
        /// </summary>
        public class CIdleCmdParam : CActivityParam
        {
        }

		/// <summary>
		/// 位移指令参数.
		/// </summary>
		public class CMoveCmdParam : CActivityParam
		{
		}

		/// <summary>
		/// 飞行指令参数.
		/// </summary>
		public class CFlyCmdParam : CActivityParam
		{
			/// <summary>
			/// Fly command data: a time value and a template id, both 0 in a new instance.
			/// </summary>
			public float   time;
			public int     templeteID;
		}

        /// <summary>
        /// 释放技能指令.
        /// </summary>
        public class CUseSkillCmdParam : IParam
        {
            /// <summary>
            /// 技能Id.
            /// </summary>
            public string m_skillId;

            /// <summary>
            /// 目标id
            /// </summary>
            public int m_targetId;

			/// <summary>
			/// 自身方向,非方位定制类技能此字符为Vector3.zero.
			/// </summary>
			public UnityEngine.Vector3 m_dir;

			/// <summary>
			/// 自身位置.
			/// </summary>
			public UnityEngine.Vector3 m_pos;
			
			/// <summary>
			/// 开始时间.
			/// </summary>
			public float m_startTime;
        }
		/// <summary>
        /// 实体删除事件参数.
        /// </summary>
        public class EntityRemove_EventParam : IParam
        {
            /// <summary>
            /// Id.
            /// </summary>
            public int id;
        }

        /// <summary>
        /// 位置改变事件参数.
        /// </summary>
        public class EntityChangePos_EventParam : IParam
        {
            /// <summary>
            /// 位置.
            /// </summary>
            public UnityEngine.Vector3 pos;
        }

        /// <summary>
        /// 动作改变事件参数.
        /// </summary>
        public class ChangeAction_EventParam : IParam
        {
            /// <summary>
            /// 动作id.
            /// </summary>
            public string actionId;
        }

        /// <summary>
        /// Boss归属变更参数.
        /// </summary>
        public class CBossOwnerChangeParam : IParam
        {
            /// <summary>
            /// The boss and its owner as entity ids, both 0 until set.
            /// </summary>
            public int m_BossId;
            public int m_OwnerId;
        }

        /// <summary>
        /// 角色使用技能事件参数.
        /// </summary>
        public class CRoleUseSkillEventParam : IParam
        {
            /// <summary>
            /// The result flag for the role's skill use, false by default.
            /// </summary>
            public bool m_sucessful;
        }

        /// <summary>
        /// 技能管理器初始化参数.
        /// </summary>
        public class CSkillMgrInitParam : IParam
        {
            /// <summary>
            /// The attacker object passed in when the skill manager initializes, null until
            /// assigned.
            /// </summary>
            public CAttacker m_attacker;
        }

        /// <summary>
        /// 宠物坐骑翅膀控制角色形象.
        /// </summary>
        public class MountWingsUpDownRoleParam : IParam
        {
			/// <summary>
			/// showid and m_curId start as empty strings, not null, unlike the matching string
			/// fields in CMountWingsUpDownEventParam, which start null.
			/// </summary>
			public bool active;	//事件是否激活
			public int system;  //系统类型
			public string showid = string.Empty; //执行事件显示的Id
			public string m_curId = string.Empty; //装备的使用中的Id
        }

        /// <summary>
        /// 改变头顶血量参数.
        /// </summary>
        public class CChangeHpParam : IParam
        {
            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;

            /// <summary>
            /// 血量.
            /// </summary>
            public int m_Hp;

            /// <summary>
            /// 血量上限.
            /// </summary>
            public int m_MaxHp = 1;
        }

        /// <summary>
        /// 实体选中参数.
        /// </summary>
        public class CEntitySelectParam : IParam
        {
            /// <summary>
            /// 目标实体Id.
            /// </summary>
            public int m_targetId;
            /// <summary>
            /// From here on nothing has a default, so a new instance holds zeros and null strings.
            /// hp and maxhp are stored separately, and no ratio is computed here.
            /// </summary>
            public int entType;
            public int hp;
            public int maxhp;
            public string name;
			public int job;
            public string head_atlas;
            public string head;
            public int bloodnum;
            public int level;
        }

        /// <summary>
        /// 善恶状态改变参数.
        /// </summary>
        public class ChangeGoodEvilStateEventParam : IParam
        {
            /// <summary>
            /// 善恶状态.
            /// </summary>
            public int m_goodEvilState;
        }

        /// <summary>
        /// 攻击惩罚改变参数.
        /// </summary>
        public class CChangeAttackPunishmentEventParam : IParam
        {
            /// <summary>
            /// 攻击惩罚.
            /// </summary>
            public bool m_punishment;
        }

		/// <summary>
        /// 坐骑翅膀上下参数.
        /// </summary>
        public class CMountWingsUpDownEventParam : IParam
        {
            /// <summary>实体Id.</summary>
            public int m_entityId;
			/// <summary>是否上架.</summary>
			public bool m_active;
			/// <summary>显示Id.</summary>
			public string m_showId;
			/// <summary>系统类型.</summary>
			public int m_system;
			/// <summary>当前Id.</summary>
			public string m_curId;
        }

        /// <summary>
        /// 增加或移除标记参数
        /// </summary>
        public class CAddRemoveMarkEventParam : IParam
        {
            /// <summary>
            /// 实体对象.
            /// </summary>
            public CEntity m_entity;

            /// <summary>
            /// 标记类型.
            /// </summary>
            public EMark m_mark;
        }

        /// <summary>
        /// 被攻击参数.
        /// </summary>
        public class CBeAttackedEventParam : IParam
        {
            /// <summary>
            /// 攻击方实体Id.
            /// </summary>
            public int m_attackerId;

            /// <summary>
            /// 血量上限比.
            /// </summary>
            public float m_deltaHP;
        }

        /// <summary>
        /// 头顶跳字参数.
        /// </summary>
        public class CBattleNumberAniParam : IParam
        {
            /// <summary>
            /// 位置坐标.
            /// </summary>
			public UnityEngine.Vector3 m_postion; //临时坐标点收到的会变化所以customBone站位置保存到m_target
            /// <summary>
            /// 控制跳字绝对量.
            /// </summary>
            public int m_deltaHP;

			/// <summary>
			/// heartType, numberType, m_showType and m_showDir are plain integer codes with no
			/// defaults. The receiving display code decides what each value means.
			/// </summary>
			public int heartType;

			public int numberType;

			public int m_showType;
			
			public int m_showDir;

			/// <summary>
			/// As a struct, this defaults to Vector3.zero, so an unset target looks the same as the
			/// world origin.
			/// </summary>
			public UnityEngine.Vector3 m_target;
        }

        /// <summary>
        /// 摄像头震动参数
        /// </summary>
        public class CCameraShakeEventParam : IParam
        {
            /// <summary>
            /// A new instance holds three zeros. The array belongs to the single shared instance,
            /// so a receiver that keeps the array reference also sees later writes into its
            /// elements.
            /// </summary>
            public float[] m_shakes = new float[3];
        }

        /// <summary>
        /// 死亡参数.
        /// </summary>
        public class CDeadEventParam : IParam
        {
            /// <summary>
            /// 实体Id.
            /// </summary>
            public int m_entityId;
        }

		/// <summary>
		/// Sector selection extends SelectRectParam, so it inherits the parame1 target filter. It
		/// adds two floats plus a position and a direction, both zero until set.
		/// </summary>
		public class SelectSectorParam : SelectRectParam
		{
			public float parame3;

			public float parame4;

			/// <summary>
			/// Set explicitly to zero, which is also the value a Vector3 field holds by default.
			/// </summary>
			public UnityEngine.Vector3 curPos = UnityEngine.Vector3.zero;

		    public UnityEngine.Vector3 direction = UnityEngine.Vector3.zero;
		}

		/// <summary>
		/// Circle selection also extends SelectRectParam and inherits parame1. Its parame3 and
		/// curPos are declared again here rather than shared with SelectSectorParam, because the
		/// two classes are siblings, not parent and child.
		/// </summary>
		public class SelectCircleParam : SelectRectParam
		{
			public float parame3;

            public UnityEngine.Vector3 curPos = UnityEngine.Vector3.zero;
		}

		/// <summary>
		/// The base of the rectangle, circle and sector selection params. parame1 defaults to 0,
		/// the "all" code in the list below.
		/// </summary>
		public class SelectRectParam : IParam
		{
			/// <summary>
			/// 对象类型：
			/// 0 全体
			///	1 敌方(PK阵营)
			/// 2 队伍
			/// 8 附近队员（不包括下影）
			/// 13 离自身最近的一个敌人
			/// </summary>
			public int parame1;
		}

		/// <summary>
		/// 调起远程技能指令参数.
		/// </summary>
		public class ResComaParam : CComaCmdParam
		{

		}

		/// <summary>
		/// 聊天记录滚动条参数.
		/// </summary>
		public class ChatMarqueeParam : IParam
		{
			/// <summary>发送玩家名字.</summary>
			public string m_name = string.Empty;
			/// <summary>Vip等级.</summary>
			public double m_vip = 1F;
			/// <summary>聊天内容.</summary>
			public string m_content = string.Empty;
			/// <summary>聊天类型.</summary>
			public double m_type = 1F;
			/// <summary>信心类型.</summary>
			public int m_posType = 1;
			/// <summary>滚动条类型.</summary>
			public int m_marType = 1;
		}

		/// <summary>
		/// 聊天道具链接参数.
		/// </summary>
		public class ChatPropsParam : IParam
		{
			/// <summary>
			/// The type and id are doubles defaulting to 1, and m_instance is an empty string
			/// rather than null.
			/// </summary>
			public double m_type = 1F;
			public double m_id = 1F;
			public string m_instance = string.Empty;
		}

		/// <summary>
		/// 提示窗口通知参数.
		/// </summary>
		public class OpenTipsWndParam :IParam
		{
			/// <summary>
			/// 提示窗口.
			/// </summary>
			public string m_content  = string.Empty;
		}

        /// <summary>
        /// 关闭窗口参数.
        /// </summary>
        public class CloseWndParam : IParam
        {
            /// <summary>窗口ID.</summary>
            public int m_id = -1;
        }

        /// <summary>
        /// 打开查看其他玩家窗口参数.
        /// </summary>
        public class COpenLookOtherWndParam : IParam
        {
            /// <summary>
            /// The entity id of the player to view. StaticParam holds no shared instance of this
            /// class, so senders create their own.
            /// </summary>
            public int m_entityId;
        }

		/// <summary>
		/// The target role id as a string, empty by default.
		/// </summary>
		public class OpenFriendWndParam : IParam
		{
			public string roleId = string.Empty;
		}

		/// <summary>
		/// Like CloseWndParam and COpenLookOtherWndParam, this class has no shared static instance.
		/// </summary>
		public class GuildNameParam : IParam
		{
			public string name = string.Empty;
		}

		public class GuildJobParam : IParam
		{
			/// <summary>
			/// job defaults to 4, so a sender that never sets it reports job code 4.
			/// </summary>
			public int job = 4;
		}

		public class ObtainTitleParam : IParam
		{
			/// <summary>
			/// titleId starts at -1 and isAdd at true until a sender sets them.
			/// </summary>
			public int titleId = -1;

			public bool isAdd = true;
		}

		public class BuffEventChangeParam : IParam
		{
			/// <summary>
			/// These explicit defaults are the same as the language defaults: false and 0.
			/// </summary>
			public bool isAddEvent = false; 

			public int entityId = 0;
		}

		public class FrindTipsParam : IParam
		{
			public string roleId = string.Empty;

			/// <summary>
			/// The request type defaults to RemoveFriend, so a sender that sets only roleId sends
			/// that type.
			/// </summary>
			public FriendReqType type = FriendReqType.RemoveFriend;
		}

		/// <summary>
		/// m_type defaults to -1, the same default PromptParam uses for its type and LogoutParam
		/// uses for languageId.
		/// </summary>
		public class EventTypeParam : IParam
		{
			/// <summary>提醒类型.</summary>
			public int m_type = -1;
		}

		/// <summary>
		/// m_isPrompt defaults to true, so a sender that sets only m_type sends the switch as on.
		/// </summary>
		public class PromptParam : IParam
		{
			/// <summary>提醒类型.</summary>
			public int m_type = -1;
			/// <summary>提醒开关</summary>
			public bool m_isPrompt = true;
		}

		public class LogoutParam : IParam
		{
			/// <summary>登出语言</summary>
			public int languageId = -1;
		}

		/// <summary>
		/// Defaults to int.MinValue, so an unset id differs from the 0 that an int field would
		/// otherwise hold.
		/// </summary>
		public class CMonsterSelectParam : IParam
		{
			/// <summary>怪物的实体id</summary>
			public int m_MonsterEntId = int.MinValue;
		}

        /// <summary>
        /// 登录相关参数
        /// </summary>
		public class CLoginParam : IParam
        {
			/// <summary>
			/// These values are private and reachable only through the Get/Set pairs below. Each
			/// setter stores its argument as given, with no check, and each getter returns null
			/// until its setter has run on this instance.
			/// </summary>
			private string m_channelId;
            private string m_userName;
            private string m_userId;
            private string m_userToken;
			private string m_extra;

			/// <summary>
			/// The constructor is empty, so all five fields stay null until set.
			/// </summary>
			public CLoginParam()
            {
            }

			public string GetChannelId()
            {
                return m_channelId;
            }

			public void SetChannelId(string channelId)
            {
                m_channelId = channelId;
            }

            public string GetUserName()
            {
                return m_userName;
            }

			public void SetUserName(string userName)
            {
				m_userName = userName;
            }

            public string GetUserId()
            {
                return m_userId;
            }

            /// <summary>
            /// Takes the id as a string and does not check its format.
            /// </summary>
            public void SetUserId(string uid)
            {
                m_userId = uid;
            }

            public string GetUserToken()
            {
                return m_userToken;
            }

            /// <summary>
            /// Stores the token as given. Nothing in this class clears it, so it stays on the
            /// shared sLoginParam until a later call overwrites it.
            /// </summary>
            public void SetUserToken(string userToken)
            {
                m_userToken = userToken;
            }

			public void SetExtra(string data)
            {
                m_extra = data;
            }

            public string GetExtra()
            {
                return m_extra;
            }
			
		}

        /// <summary>
        /// Pairs an order with role info for a payment. StaticParam holds no shared instance of it,
        /// and both references stay null until their setters run.
        /// </summary>
        public class CPayInfoParam : IParam
        {
			private OrderInfo m_orderInfo;
			private GameRoleInfo m_roleInfo;
			
			/// <summary>
			/// The constructor is empty, so order and role info stay null until set.
			/// </summary>
			public CPayInfoParam()
            {
            }

            public OrderInfo GetOrderInfo()
            {
                return m_orderInfo;
            }

            public GameRoleInfo GetRoleInfo()
            {
                return m_roleInfo;
            }
			
            /// <summary>
            /// The setters can be called in either order, because each one replaces only its own
            /// reference.
            /// </summary>
            public void SetRoleInfo(GameRoleInfo roleInfo)
            {
				m_roleInfo = roleInfo;
            }
			
			public void SetOrderInfo(OrderInfo orderInfo)
			{
                m_orderInfo = orderInfo;
            }
        }

        public class CLoginHistoryParam : IParam
        {
            /// <summary>
            /// A request path and a history string, both public fields and null by default, unlike
            /// the accessor style of CLoginParam.
            /// </summary>
            public string m_reqPath;
            public string m_history;
        }

        /// <summary>
        /// 支付结果
        /// </summary>
        public class CPayResultParam : IParam
        {
            /// <summary>
            /// Unlike the other accessor classes here, this one starts with a PayResult object, so
            /// GetPayResult returns a non-null value before SetpayResult is called, unless
            /// SetpayResult is later passed null.
            /// </summary>
            private PayResult m_payResult = new PayResult();

			/// <summary>
			/// The constructor body is empty. The PayResult comes from the field initializer, which
			/// runs before this body.
			/// </summary>
			public CPayResultParam()
            {
            }

            public PayResult GetPayResult()
            {
                return m_payResult;
            }

            /// <summary>
            /// Replaces the stored reference. The object created at construction is dropped, not
            /// updated.
            /// </summary>
            public void SetpayResult(PayResult payResult)
            {
                m_payResult = payResult;
            }
        }

        public class CErrorMsgParam : IParam
        {
            /// <summary>
            /// Null until SetErrorMessage runs. GetErrorMessage returns whatever reference was
            /// stored last.
            /// </summary>
            private ErrorMsg m_error;

            public CErrorMsgParam()
            {
            }

            public ErrorMsg GetErrorMessage()
            {
                return m_error;
            }

            public void SetErrorMessage(ErrorMsg error)
            {
                m_error = error;
            }
        }

        public class CAStarParam : IParam
        {
            /// <summary>
            /// The path is a list of points and is null in a new instance, so the sender must
            /// assign a list and the receiver should check for null.
            /// </summary>
            public System.Collections.Generic.List<UnityEngine.Vector3> m_path;
        }

        /// <summary>
        /// entityID defaults to -1, while entityType defaults to 0.
        /// </summary>
        public class CMiniMapParam : IParam
        {
            /// <summary>
            /// 实体类型.
            /// </summary>
            public int entityType;

            /// <summary>
            /// 实体id.
            /// </summary>
            public int entityID = -1;
        }

        /// <summary>
        /// speed here is an int, while CSprintActParam stores its speed as a float.
        /// </summary>
        public class CDashParam : CActivityParam
        {
			/// <summary>
			/// The skill id is a string, like the other skill ids in this class, and is null until
			/// set.
			/// </summary>
			public string skillId;
			public UnityEngine.Vector3 targetPos;
			public int speed;
		}
    }

    /// <summary>
    /// General-purpose containers outside StaticParam. ThreeParam and TwoParam hold object fields,
    /// so value types stored in them are boxed, and readers must cast back to the type the sender
    /// used.
    /// </summary>
    public class ThreeParam : IParam
    {
        public object value1;
        public object value2;
        public object value3;
    }

    /// <summary>
    /// TwoParam is ThreeParam with two object slots. Both fields start null.
    /// </summary>
    public class TwoParam : IParam
    {
        public object value1;
        public object value2;
    }

    /// <summary>
    /// The typed single-value and vector containers avoid the boxing of the object-based params
    /// above.
    /// </summary>
    public class ULongParam : IParam
    {
        public ulong value;
    }

    /// <summary>
    /// Carries a vector and a flag in one object, so a sender can pass both without a second param.
    /// </summary>
    public class Vector3BoolParam : IParam
    {
        public UnityEngine.Vector3 vecValue;
        public bool boolValue;
    }

    /// <summary>
    /// Holds a single Vector3 value, zero in a new instance.
    /// </summary>
    public class Vector3Param : IParam
    {
		public UnityEngine.Vector3 value;
    }
}
