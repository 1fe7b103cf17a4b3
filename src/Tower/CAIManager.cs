/*
 * Runs a stack of AI behaviours for one entity, plus two behaviours that tick regardless of the
 * stack. FakeCtr binds the entity, creates and starts the auto-defender and HP-recovery AIs, and
 * subscribes to input and game events. Each such event goes through _OnEventHappen, which looks up
 * a t_role_aiBean row, ends the stack entries that row lists, pauses the current top and pushes a
 * new AI at index 0. Update ticks only the top of the stack, popping finished entries, then ticks
 * the always-on list. A counter fed by TogglePauseAllAI suspends all ticking, and FakeDtr calls
 * Dispose to stop and return every AI to the class cache and drop the listeners.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Ai管理器，用于管理AI，外部通过Event控制AI变化
    /// </summary>
    public class CAIManager : IClassCache
    {
        /// <summary>
        /// Checked only by _OnEventHappen: when false, incoming events are ignored, but Update
        /// still ticks the AIs already held.
        /// </summary>
        public bool Enabled { set; get; }

        /// <summary>
        /// The entity every AI created here controls; set from the OneParam given to FakeCtr and
        /// cleared in FakeDtr.
        /// </summary>
        private CEntity m_entity;

        /// <summary>
        /// Ai列表，实际运行的AI栈，最上层优先执行
        /// </summary>
        private List<CAIBase> m_aiList = new List<CAIBase>();

        /// <summary>
        /// Ai列表，始终执行的AI
        /// </summary>
        private List<CAIBase> m_alwaysAIList = new List<CAIBase>();

        /// <summary>
        /// Scratch list for _OnEventHappen: entries to end are collected here first so m_aiList is
        /// not changed while it is scanned, and it is cleared before and after each use.
        /// </summary>
        private List<CAIBase> m_removeList = new List<CAIBase>();

        /// <summary>
        /// A nesting counter, not a flag: each TogglePauseAllAI with true adds one and each with
        /// false subtracts one, and Update does nothing while it is above zero. Example: true,
        /// true, false leaves 1, so the AIs stay paused until a second false.
        /// </summary>
        private int m_paused = 0; //是否暂停AI

        /// <summary>
        /// Clears the entity, then Dispose stops and returns every held AI and unregisters this
        /// object's listeners.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_entity = null;
            Dispose();
        }

        // 构造函数
        public override void FakeCtr(IParam par)
        {
            base.FakeCtr(par);
            // The counter is reset so each construction starts unpaused whatever value it held
            // before.
            m_paused = 0;
            // The parameter must be a OneParam whose value is the controlled CEntity; any other
            // value type leaves m_entity null through the as cast.
            var param = (OneParam)par;           
            m_entity = param.value as CEntity;
            Enabled = true;

            //始终添加的AI
            var ctrParam = StaticParam.RoleAICtrParam;
            // The same ctrParam variable serves both always-on AIs; its entity and aiType are set
            // again before each New.
            ctrParam.entity = m_entity;
            ctrParam.aiType = EAIType.AutoDefender;
            var autoDefenderAI = CClassCacheManager.New<CAIAutoDefender>(ctrParam);
            m_alwaysAIList.Add(autoDefenderAI);
            // The always-on AIs get no initialization data and start at once; they never enter
            // m_aiList, so stack events cannot pause or end them, though a positive pause counter
            // stops their ticking.
            autoDefenderAI.Initialize(null);
            autoDefenderAI.Start();

            ctrParam.entity = m_entity;
            ctrParam.aiType = EAIType.AutoHPBack;
            var autoHpBackAI = CClassCacheManager.New<CAIAutoBackHP>(ctrParam);
            m_alwaysAIList.Add(autoHpBackAI);
            autoHpBackAI.Initialize(null);
            autoHpBackAI.Start();

            ///监听事件
            Global.g_eventDispatcher.AddEventListener(EEventID.TogglePauseAllAI, _OnToggleAI, this);
            // All these events share _OnEventHappen, which tells them apart by the evtId on the
            // CNewAIParam it receives; each passes this as owner so Dispose can remove them
            // together.
            Global.g_eventDispatcher.AddEventListener(EEventID.InputSerialBegin, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMoveEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputAttackEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputChangeDenfenderEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMissionEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputHangUpEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputCrossMapMoveEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputGatherEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FollowEscort, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputMiniMapTransfor, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.InputBeginGuide, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.GangWarHangUpEvent, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FindTarget, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CollectionNear, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PlaySerial, _OnEventHappen, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.AIList, _OnEventHappen, this);
        }

        /// <summary>
        /// Handles one event in a fixed order: a guard against interrupting serial playback, choice
        /// of config row and new AI, removal of the entries that row ends, the push, then a
        /// zero-length Update.
        /// </summary>
        private void _OnEventHappen(IParam ip)
        {
            if (Enabled == false) return;

            var param = ip as CNewAIParam;

            CAIBase pendingAI = null;
            t_role_aiBean activeAI = null;

            var ctrParam = StaticParam.RoleAICtrParam;
            ctrParam.entity = m_entity;

            // 目前在播放剧情或者在多阶段ai不执行新的AI
            if (param.evtId != EEventID.InputSerialBegin && m_aiList.Count > 0)
            {
                // Only InputSerialBegin may act while the top is a CAIPlaySerial, or a CAIList
                // whose GetInnerAI returns one; any other event is logged and ignored, so nothing
                // is created, removed or paused.
                if (m_aiList[0] is CAIPlaySerial)
                {
                    Debuger.Err("目前在播放剧情或者在多阶段ai不执行新的AI:" + param.evtId);
                    return;
                }
                else
                {
                    var ai = m_aiList[0] as CAIList;
                    if (ai != null && ai.GetInnerAI() != null && ai.GetInnerAI() is CAIPlaySerial)
                    {
                        Debuger.Err("目前在播放剧情或者在多阶段ai不执行新的AI:" + param.evtId);
                        return;
                    }
                }
            }

            // Each case takes the t_role_aiBean row keyed by an EAIType value, whose t_end_ai
            // lists what to end, and usually creates the AI to push. InputSerialBegin,
            // InputMiniMapTransfor and InputBeginGuide create nothing, so they only end listed AIs
            // and pause the top.
            switch (param.evtId)
            {
                case (EEventID.InputSerialBegin):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputSerialBegin);
                    break;
                case (EEventID.InputMoveEvent):
                    {
                        activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputMoveEvent);
                        ctrParam.aiType = EAIType.Move;
                        pendingAI = CClassCacheManager.New<CAIMove>(ctrParam);
                        break;
                    }
                case (EEventID.InputAttackEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputAttackEvent);
                    ctrParam.aiType = EAIType.AttackMove;
                    pendingAI = CClassCacheManager.New<CAIAttackMove>(ctrParam);
                    break;
                case (EEventID.InputChangeDenfenderEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputChangeDefender);
                    ctrParam.aiType = EAIType.ChangeDefender;
                    pendingAI = CClassCacheManager.New<CAIChangeDefender>(ctrParam);
                    break;
                case (EEventID.FollowEscort):
                    // A FollowEscort arriving while one is already on top is dropped before any
                    // removal or pause, so it is never stacked directly on itself.
                    if (m_aiList.Count > 0 && m_aiList[0].GetAIType() == EAIType.FollowEscort)
                    {
                        //重复，不再加
                        return;
                    }
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.FollowEscort);
                    ctrParam.aiType = EAIType.FollowEscort;
                    pendingAI = CClassCacheManager.New<CAIFollowEscort>(ctrParam);
                    break;
                case (EEventID.InputGatherEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputGatherEvent);
                    ctrParam.aiType = EAIType.Gather;
                    pendingAI = CClassCacheManager.New<CAICollection>(ctrParam);
                    break;
                case (EEventID.GangWarHangUpEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputGangWarCutFlag);
                    ctrParam.aiType = EAIType.GangWar;
                    // With boolValue false no AI is created, so the event only ends the AIs its
                    // row lists and pauses the top; the hang-up case below behaves the same way.
                    if (param.boolValue == true)
                    {
                        pendingAI = CClassCacheManager.New<CAICutFlag>(ctrParam);
                    }
                    break;
                case (EEventID.FindTarget):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.FindTarget);
                    ctrParam.aiType = EAIType.FindTarget;
                    pendingAI = CClassCacheManager.New<CAIFindTarget>(ctrParam);
                    break;
                case (EEventID.CollectionNear):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.CollectionNear);
                    ctrParam.aiType = EAIType.CollectionNear;
                    pendingAI = CClassCacheManager.New<CAICollectionNear>(ctrParam);
                    break;
                case (EEventID.InputHangUpEvent):
                    {
                        activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputHangUpEvent);
                        ctrParam.aiType = EAIType.HangUp;
                        if (param.boolValue == true)
                        {
                            // The map's t_ai field picks the hang-up variant by its first
                            // '+'-separated token, used only when there are at least two tokens:
                            // "0" CAIHangUp, "1" CAIPointHangUp, "2" CAIPlayerHangUp, "3"
                            // CAIPathHangUp, any other token creates nothing. Example: "1+20"
                            // gives CAIPointHangUp, while a single token such as "1", or no map
                            // row, falls back to CAIHangUp.
                            var mapBean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
                            if (mapBean != null)
                            {
                                var aiStr = mapBean.t_ai.Split('+');
                                if (aiStr != null && aiStr.Length >= 2)
                                {
                                    if (aiStr[0] == "0")
                                    {
                                        pendingAI = CClassCacheManager.New<CAIHangUp>(ctrParam);
                                    }
                                    else if (aiStr[0] == "1")
                                    {
                                        pendingAI = CClassCacheManager.New<CAIPointHangUp>(ctrParam);
                                    }
                                    else if (aiStr[0] == "2")
                                    {
                                        pendingAI = CClassCacheManager.New<CAIPlayerHangUp>(ctrParam);
                                    }
                                    else if (aiStr[0] == "3")
                                    {
                                        pendingAI = CClassCacheManager.New<CAIPathHangUp>(ctrParam);
                                    }
                                }
                                else
                                {
                                    pendingAI = CClassCacheManager.New<CAIHangUp>(ctrParam);
                                }
                            }
                            else
                            {
                                pendingAI = CClassCacheManager.New<CAIHangUp>(ctrParam);
                            }
                        }
                        break;
                    }
                case (EEventID.InputMissionEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputMissionEvent);
                    ctrParam.aiType = EAIType.Mission;

                    // CAIMission.Initialize casts its data to CAIMisstionParam, so this event must
                    // carry one; CAIBossMiss receives the same parameter.
                    if (param.boolValue == true)
                    {
                        pendingAI = CClassCacheManager.New<CAIBossMiss>(ctrParam);
                    }
                    else
                    {
                        pendingAI = CClassCacheManager.New<CAIMission>(ctrParam);
                    }
                    
                    break;
                case (EEventID.InputCrossMapMoveEvent):
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputCrossMapMoveEvent);
                    ctrParam.aiType = EAIType.CrossMapMove;
                    pendingAI = CClassCacheManager.New<CAICrossMapMove>(ctrParam);
                    break;
                case EEventID.InputMiniMapTransfor:
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputMiniMapTransfor);
                    break;
                case EEventID.InputBeginGuide:
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.InputBeginGuide);
                    break;
                case EEventID.AIList:
                    ctrParam.aiType = EAIType.AIList;
                    activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.AIList);
                    Debuger.Log(activeAI.t_end_ai);
                    pendingAI = CClassCacheManager.New<CAIList>(ctrParam);
                    break;
                case EEventID.PlaySerial:
                    {
                        ctrParam.aiType = EAIType.PlaySerial;
                        activeAI = ConfigBean.getBean<t_role_aiBean, int>((int)EAIType.PlaySerial);
                        pendingAI = CClassCacheManager.New<CAIPlaySerial>(ctrParam);
                    }
                    break;
                default:
                    break;
            }

            ctrParam = null;

            //移除相应的ai
            if (activeAI != null && m_aiList.Count > 0)
            {
                // t_end_ai holds EAIType numbers joined by '+'; every stack entry whose GetAIType
                // matches any of them is ended, wherever it sits. Example: "5+9" ends all entries
                // of types 5 and 9. Each token must be an integer because int.Parse is used. This
                // runs before the push, so the new AI is never ended by its own row.
                var endAiStr = activeAI.t_end_ai.Split('+');
                if (endAiStr != null && endAiStr.Length > 0)
                {
                    m_removeList.Clear();
                    var aiListLength = m_aiList.Count;
                    var selectAILength = endAiStr.Length;
                    for (var i = 0; i < aiListLength; i++)
                    {
                        for (var j = 0; j < selectAILength; j++)
                        {
                            if (int.Parse(endAiStr[j]) == (int)m_aiList[i].GetAIType())
                            {
                                m_removeList.Add(m_aiList[i]);
                                break;
                            }
                        }
                    }

                    // Each ended AI is stopped before it leaves the list and only then handed to
                    // CClassCacheManager, the same order Update uses for finished AIs.
                    var removeCount = m_removeList.Count;
                    for (var i = 0; i < removeCount; i++)
                    {
                        m_removeList[i].Stop();
                        m_aiList.Remove(m_removeList[i]);
                        CClassCacheManager.Delete(m_removeList[i]);
                    }

                    m_removeList.Clear();
                }
            }

            //添加AI，原来栈顶的AI暂停
            if (pendingAI != null)
            {
                // The old top is paused, not stopped: it stays below the new AI and Update reaches
                // it again once everything above it finishes.
                if (m_aiList.Count > 0)
                {
                    m_aiList[0].Pause();
                }
                m_aiList.Insert(0, pendingAI);
                // Initialize receives the event parameter itself, so the new AI must read
                // boolValue and objValue here; they are cleared at the end of this method.
                pendingAI.Initialize(param);
                pendingAI.Start();
            }
            else if (m_aiList.Count > 0)
            {
                // With no new AI the top is still paused, for example on InputSerialBegin or a
                // hang-up event with boolValue false.
                m_aiList[0].Pause();
            }

            //使更新一下，确保设入目标后再到下一进入循环时获取
            Update(0);

            // After the zero-length Update, the flag and object are cleared on the event parameter
            // so they do not stay set on that object for a later dispatch.
            param.boolValue = false;
            param.objValue = null;
        }

        /// <summary>
        /// Ticks the top; when it reports IsFinish it is stopped, removed and returned to the
        /// cache, and the next top is ticked in the same call with the same dt, until one is
        /// unfinished or the stack is empty. Null entries are dropped without a tick. The always-on
        /// AIs tick afterwards, and a positive pause counter skips both parts.
        /// </summary>
        public void Update(float dt)
        {
            if (m_paused > 0)
            {
                return;
            }

            while (m_aiList.Count > 0)
            {
                var ai = m_aiList[0];
                if (ai != null)
                {
                    ai.Update(dt);
                    if (ai.IsFinish())
                    {
                        ai.Stop();
                        m_aiList.Remove(ai);
                        CClassCacheManager.Delete(ai);
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    m_aiList.RemoveAt(0);
                }
            }

            int count = m_alwaysAIList.Count;
            for (int i = 0; i < count; ++i)
            {
                m_alwaysAIList[i].Update(dt);
            }
        }

        /// <summary>
        /// Adjusts the pause counter from a BoolParam; other parameter types are ignored. While the
        /// counter is positive the top AI is paused. Falling to zero or below resumes nothing
        /// directly: Update simply starts ticking again.
        /// </summary>
        private void _OnToggleAI(IParam param)
        {
            BoolParam boo = param as BoolParam;
            if (boo != null)
            {
                if (boo.value == true)
                {
                    ++m_paused;
                }
                else
                {
                    --m_paused;
                }

                if (m_paused > 0 && m_aiList.Count > 0)
                {
                    m_aiList[0].Pause();
                }
            }
        }

        /// <summary>
        /// Called from FakeDtr. Afterwards both lists are empty and no listener owned by this
        /// object remains, so a later FakeCtr builds everything again.
        /// </summary>
        public void Dispose()
        {
            // Every AI the lists hold is stopped and returned to the cache before the lists are emptied.
            for (int i = 0; i < m_aiList.Count; ++i)
            {
                if (m_aiList[i] != null)
                {
                    m_aiList[i].Stop();
                    CClassCacheManager.Delete(m_aiList[i]);
                }
            }
            for (int i = 0; i < m_alwaysAIList.Count; ++i)
            {
                if (m_alwaysAIList[i] != null)
                {
                    m_alwaysAIList[i].Stop();
                    CClassCacheManager.Delete(m_alwaysAIList[i]);
                }
            }
            m_aiList.Clear();
            m_alwaysAIList.Clear();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }
    }
}
