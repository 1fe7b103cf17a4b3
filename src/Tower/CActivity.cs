/*
 * Base class for a single entity action, driven by a state machine keyed on its status. FakeCtr
 * takes the entity from a CActivityParam and sets Initialize, or sets Over if the param is
 * missing. Each Update calls InitActivity in Initialize, DoActivity in Doing, LeaveActivity in
 * Cancel and ActivityOver in Over, in that order, so one tick can pass through several stages.
 * Subclasses override these hooks and set Over themselves when their work is done.
 */
namespace Tower {
	public abstract class CActivity:IClassCache
    {
		public enum EActivityStatus {
			Initialize = 0,     //!< 未初始化 
			Over = 1,           //!< 结束，准备释放 
			Cancel = 2,         //!< 结束，取消行为 
			Doing = 3,          //!< 正在进行 
			InitializeOver = 4, //!< 初始化完毕 
			Unknown = 10
		}
		//! 行动种类 
		public enum EActivityType {
			Idle = 0x1,         //!< 空闲状态
			Move = 0x2,        //!< 移动
			Status = 0x3,       //!< 状态
			Fight = 0x4,        //!< 战斗
			Dieing = 0x5,       //!< 死亡阶段一：尸体保留阶段
			RoleMove = 0x6,     //!< 角色移动，为了区分角色的输入移动 
			Coma = 0x7,         //!< 眩晕
			Collection = 0x8,   //!< 采集
			Revive = 0x9,       //!< 复活接口
			Fly = 0xa,          //!< 飞行
			SetDirection = 0xb, //!< 立即朝向
			FindPath = 0xc,     //!< 寻路
			Transfor = 0xd,     //!< 传送门
			RideMount = 0xf,    //!< 骑乘
			Unknown = 0x10
		}
		protected CEntity m_entity;
		protected CActivity.EActivityStatus m_ActivityStatus;
		/// <summary>
		/// A nested Update on the same activity, made from inside one of its hooks, returns at
		/// once.
		/// </summary>
		private bool m_updating = false;
		protected CActivity () {
		
		}
		public override void FakeCtr (IParam param) {
            base.FakeCtr (param);
			StaticParam.CActivityParam activityParam = (object)param as StaticParam.CActivityParam;
			if (activityParam != null)
            {
                m_entity = activityParam.entity;
                this.SetActivityStatus (CActivity.EActivityStatus.Initialize);
            }
            else
            {
                Debuger.Err(new object[]
                {
                "CActivity缓存构造获取实体对象异常,结束行为: ",base.GetType().FullName
                });
                this.SetActivityStatus(CActivity.EActivityStatus.Over);
            }
		}
        //! 开始 
        public virtual void Start () {
		}
        //! 结束 
        public virtual void Stop () {
		}
        //! 快速结束,完成相关收尾工作
        public virtual void QuickenActivity () {
			this.SetActivityStatus (CActivity.EActivityStatus.Over);
		}
        //! 恢复 
        public virtual void ContinueActivity () {
		}
        //! 进入初始化阶段
        public virtual bool InitActivity () {
			// The default init only moves to Doing, so DoActivity runs in the same Update call.
			this.SetActivityStatus (CActivity.EActivityStatus.Doing);
			return true;
		}
        //! 进入行动阶段 
        public virtual bool DoActivity (float dt) {
			// The base only reports whether the status is Over; it never ends the activity itself.
			return this.ActivityIsOver ();
		}
        //! 离开行动阶段 
        public virtual bool LeaveActivity () {
			this.SetActivityStatus (CActivity.EActivityStatus.Over);
			return true;
		}
		//! 离开行动阶段，回收阶段 
		public virtual bool ActivityOver () {
			return true;
		}
        public virtual bool CancelActivity() {
			// An activity that is already over counts as cancelled. One not yet initialized goes
			// to InitializeOver, which Update turns into Over without running any hook. Otherwise
			// it moves to Cancel only if CanCancel allows, and Update then calls LeaveActivity,
			// whose default sets Over.
			if (m_ActivityStatus == CActivity.EActivityStatus.Over) {
				return true;
			}
			if (m_ActivityStatus == CActivity.EActivityStatus.Initialize) {
				SetActivityStatus (CActivity.EActivityStatus.InitializeOver);
				return true;
			}
			if (CanCancel ()) {
				this.SetActivityStatus (CActivity.EActivityStatus.Cancel);
				return true;
			}
			return false;
		}
        public virtual bool CanCancel() {
			return true;
		}
        //! 获取当前行为的类型，一种类型只允许一个行为
        public virtual CActivity.EActivityType GetActivityType() {
			return CActivity.EActivityType.Unknown;
		}
        //! 更新 
        public void Update(float dt) {
			if (m_updating) {
				return;
			}
			m_updating = true;
			// The checks are separate ifs, not else-ifs. A fresh activity whose DoActivity sets
			// Over therefore passes Initialize, Doing and Over in one call and runs ActivityOver
			// at once.
			if (m_ActivityStatus == CActivity.EActivityStatus.Initialize) {      //初始化
				InitActivity ();
			}
			if (m_ActivityStatus == CActivity.EActivityStatus.Doing) {           //行动中
				DoActivity (dt);
			}
			if (m_ActivityStatus == CActivity.EActivityStatus.Cancel) {          //行动取消
				LeaveActivity ();
			}
			if (m_ActivityStatus == CActivity.EActivityStatus.Over) {            //行动执行完成
				ActivityOver ();
			}
			if (m_ActivityStatus == CActivity.EActivityStatus.InitializeOver) {  //行动已初始化但是不需要执行
				// This is checked last, so an activity cancelled before it started never runs
				// ActivityOver.
				m_ActivityStatus = CActivity.EActivityStatus.Over;
			}
			m_updating = false;
		}
        //! 检查行动是否已完成 
        public bool ActivityIsOver () {
			return this.m_ActivityStatus == CActivity.EActivityStatus.Over;
		}
        //! 设置行动状态 
        public bool SetActivityStatus(CActivity.EActivityStatus ActivityStatus) {
			// Returns true only when the status actually changed.
			if (this.m_ActivityStatus != ActivityStatus) {
				this.m_ActivityStatus = ActivityStatus;
				return true;
			}
			return false;
		}
        //! 获取当前行动阶段 
        public CActivity.EActivityStatus GetActivityStatus() {
			return this.m_ActivityStatus;
		}

    }
}
