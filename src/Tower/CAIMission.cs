/*
 * Drives an entity through one task: first to the task's target, then to the NPC it is handed in
 * to. CAIMisstionParam names the task by type, plus an explicit id for type 100. Initialize
 * resolves the task id through Lua, reads the task row for that type and turns the target and
 * deliver-NPC spawner rows into maps and positions, marking the AI finished when there is nowhere
 * to go. Each Update either forwards to the single inner AI (move, cross-map move or hang-up) or,
 * when none runs, asks Lua whether the task is complete and starts the next inner AI. Task-change
 * and map-entry events can end it early.
 */
using System;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Initialization data for CAIMission; missionId is read only when missionType is 100,
    /// otherwise the id comes from Lua by type.
    /// </summary>
    public class CAIMisstionParam : CNewAIParam
    {
        public int missionType;
        public int missionId = -1;
    }
    public class CAIMission : CAIBase
    {
        /// <summary>
        /// Compared with the t_script_id column of the task rows; a column value not listed here
        /// still converts and simply matches none of the checks.
        /// </summary>
        protected enum TaskScriptType
        {
            TASK_LEVEL = 10701,          //到达某级
            TASK_KILLMONSTER = 10702,    //杀死NPC
            TASK_COLLECT = 10703,        //采集
            TASK_DROP = 10704,           //杀死怪物随机掉落
            TASK_DIALOGUE = 10705,       //选择对话
            TASK_CLONE = 10706,          //进入副本或切磋
            TASK_SPECILMONSTOR = 10714,  //对话配置怪
        };

        /// <summary>
        /// Target position on m_taskMapId from the target spawner row; stays at zero when there is
        /// no row.
        /// </summary>
        protected Vector3 m_taskPos;         //当前任务的地图坐标
        /// <summary>
        /// Hand-in position on m_finishMapId from the deliver NPC's spawner row; stays at zero when
        /// there is no row.
        /// </summary>
        protected Vector3 m_finishPos;       //任务到达的地图坐标

        protected Vector3 m_offSetFinishPos; //完成坐标的偏移坐标


        /// <summary>
        /// Entity id of the hand-in NPC, filled by _GetDeliverNPCEntityID; -1 after a lookup that
        /// keeps nothing.
        /// </summary>
        private  int m_finishNPCEntityId;
        protected Vector3 m_excursion;         //方向偏差
        protected Vector3 m_tempPos;

        protected int m_taskMapId;           //当前任务的地图Id
        protected int m_finishMapId;         //任务到达的地图Id
        /// <summary>
        /// At most one sub-behaviour runs at a time; while it is set, Update only ticks it and
        /// checks nothing else.
        /// </summary>
        protected CAIBase m_innerAI;

        /// <summary>
        /// Task category: 1 main, 2 daily, 20 family, 100 branch with an explicit id; any other
        /// value is read from the training table.
        /// </summary>
        protected int m_taskType;            //当前任务的类型
        protected int m_deliverNPCId;        //任务交付NPC
        protected int m_taskId;              //当前任务的任务Id

        /// <summary>
        /// Entity id from the target spawner row, given to CAIHangUp as the known target.
        /// </summary>
        protected int m_targetId;            //当前任务的目标参数，一般指出是NPC，则该参数为NPCId

        protected TaskScriptType m_taskScriptType;    //任务的执行过程类型

        /// <summary>
        /// Arrival radius for both target and hand-in: the global taskReceiveNpcClinetDistance
        /// value divided by 100, so 150 gives 1.5; 0.5 when that row is missing.
        /// </summary>
        protected float m_npcDistance;       //完成任务NPC附近的距离,具体要查表

        /// <summary>
        /// Starts an inner AI that heads for pos on mapId. Nothing happens while the entity carries
        /// a Move mark or has queued activity commands, and Update calls again on its next tick. On
        /// the current map it starts CAIMove; otherwise Lua's FindAcrossMapPoint supplies waypoints
        /// for CAICrossMapMove, and an empty result starts a plain CAIHangUp where the entity
        /// stands.
        /// </summary>
        private void _MoveToPos(int mapId, Vector3 pos, bool offset = true)
        {
            if ((m_entity.GetMarkMgr().IsNoMark(EMark.Move) == false)
                || m_entity.GetActivityCmdMgr().IsEmpty() == false)
            {
                return;
            }

            if (CMap.GetInstance().GetMapID() == mapId)
            {
                var param = LuaParam.RoleMoveParam;
                param.moveType = (int)CAIMoveParam.EMoveType.IdleType;
                param.targetPos = pos;
                // doOffset comes from the caller: Update passes false only for collection tasks,
                // so only they keep the exact target point.
                param.doOffset = offset;
                param.showTranfor = true;
                //走的时候不是一定要直接走终点，可在附近。
                _StartInnerAI<CAIMove>(EAIType.Move, param);
                // The move parameter goes back to the cache right after the inner AI's Initialize
                // has read it inside _StartInnerAI.
                CClassCacheManager.Delete(param);
            }
            else
            {
                // Lua returns a table of Vector3 waypoints from the current map to pos; each is
                // copied into a C# list before the table is disposed below.
                var pathList = LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", CMap.GetInstance().GetMapID(), mapId, pos);
                var list = pathList as LuaInterface.LuaTable;
                if (list.Length > 0)
                {
                    var array = list.ToArray();
                    var newList = new System.Collections.Generic.List<Vector3>();
                    for (int i = 0; i < array.Length; ++i)
                    {
                        newList.Add((Vector3)array[i]);
                    }

                    var param = LuaParam.RoleCrossMapMoveParam;
                    param.doOffset = offset;
                    param.mapId = mapId;
                    param.list = newList;
                    param.pos = pos;
                    _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, param);
                }
                else
                {
                    Debuger.Log("不能到达目的地, 原地挂机 mapId ", mapId, "位置 ", pos, m_taskId);           
                    _StartInnerAI<CAIHangUp>(EAIType.HangUp);
                }
                list.Dispose();
            }
        }

        /// <summary>
        /// Replaces the inner AI: the old one is stopped and returned first, then a T is taken from
        /// the cache for this entity and type, initialized with p (null for hang-ups) and started.
        /// </summary>
        protected virtual void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();
            var ctrParam = StaticParam.RoleAICtrParam;
            ctrParam.entity = m_entity;
            ctrParam.aiType = type;
            m_innerAI = CClassCacheManager.New<T>(ctrParam);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        /// <summary>
        /// The field is nulled after deleting so a second call, or the next _StartInnerAI, does not
        /// stop or delete the same object again.
        /// </summary>
        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete(m_innerAI);
                m_innerAI = null;
            }
        }

        //这个是用于给脚本判断是否播放有过场剧情
        public CAIBase GetInnerAI()
        {
            return m_innerAI;
        }
        
        // 动态初始化
        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);

            // data must be a CAIMisstionParam; the direct cast throws for any other type.
            var misData = (CAIMisstionParam)data;
            m_taskType = misData.missionType;
            // Type 100 uses its own id for the existence check; other types ask Lua for the
            // current task of that type, converting the returned double to int. If no task exists
            // the AI finishes and nothing more is loaded.
            if (m_taskType == 100)
            {
                m_taskId = misData.missionId;
                if (LuaBrigde.GetInstance().CallLua<bool>("HasTask", m_taskType, m_taskId) == false)
                {
                    m_finished = true;
                    return;
                }
            }
            else
            {
                m_taskId = Convert.ToInt32(LuaBrigde.GetInstance().CallLua<double>("GetTaskIdByType", m_taskType, null));
                if (LuaBrigde.GetInstance().CallLua<bool>("HasTask", m_taskType, null) == false)
                {
                    m_finished = true;
                    return;
                }
            }

            // -1 means no target spawner; each branch reads script type, target and deliver NPC
            // from the row for this task type, and a missing row leaves target and deliver NPC at
            // -1.
            var targetStr = -1;
            m_deliverNPCId = -1;
            if (m_taskType == 1)
            {
                var mainTaskBean = ConfigBean.getBean<t_main_taskBean, int>(m_taskId);
                if (mainTaskBean != null)
                {
                    m_taskScriptType = (TaskScriptType)mainTaskBean.t_script_id;
                    targetStr = _GetTarget(mainTaskBean.t_target);
                    m_deliverNPCId = mainTaskBean.t_deliver_npc_id;
                }
            }
            else if (m_taskType == 2)
            {
                var dailyTaskBean = ConfigBean.getBean<t_daily_taskBean, int>(m_taskId);
                if (dailyTaskBean != null)
                {
                    m_taskScriptType = (TaskScriptType)dailyTaskBean.t_script_id;
                    targetStr = _GetTarget(dailyTaskBean.t_target);
                    m_deliverNPCId = dailyTaskBean.t_deliver_npc_id;
                }
            }
            else if (m_taskType == 20)
            {
                var famTaskBean = ConfigBean.getBean<t_family_taskBean, int>(m_taskId);
                if (famTaskBean != null)
                {
                    m_taskScriptType = (TaskScriptType)famTaskBean.t_script_id;
                    targetStr = _GetTarget(famTaskBean.t_target);
                    m_deliverNPCId = famTaskBean.t_deliver_npc_id;
                }
            }
            else if(m_taskType == 100)
            {
                var trainingTaskBean = ConfigBean.getBean<t_branch_taskBean, int>(m_taskId);
                if (trainingTaskBean != null)
                {
                    m_taskScriptType = (TaskScriptType)trainingTaskBean.t_script_id;
                    m_deliverNPCId = trainingTaskBean.t_deliver_npc_id;
                    targetStr = _GetTarget(trainingTaskBean.t_target);
                }
            }
            else
            {
                var trainingTaskBean = ConfigBean.getBean<t_training_taskBean, int>(m_taskId);
                if (trainingTaskBean != null)
                {
                    m_taskScriptType = (TaskScriptType)trainingTaskBean.t_script_id;
                    targetStr = _GetTarget(trainingTaskBean.t_target);
                    m_deliverNPCId = trainingTaskBean.t_deliver_npc_id;
                }
            }

            // For TASK_CLONE only type 100 continues; every other type finishes here, before any
            // position is read.
            if (m_taskScriptType == TaskScriptType.TASK_CLONE && m_taskType != 100)
            {
                //因为副本进入之前会服务器通知，所以这个时候会已经为true了
                m_finished = true;
                return;
            }

            //然后查出该怪物的坐标
            m_taskMapId = -1;
            m_finishMapId = -1;  //防止出错
            m_taskPos = Vector3.zero;
            m_finishPos = Vector3.zero;

            m_offSetFinishPos = Vector3.zero;

            // Target rows are skipped for TASK_SPECILMONSTOR. t_spaw_point must be exactly three
            // comma-separated floats, so "10.5,0,-3" gives (10.5, 0, -3); any other count leaves
            // the position at zero.
            if (targetStr > 0 && m_taskScriptType != TaskScriptType.TASK_SPECILMONSTOR)
            {
                var spawerTaskBean = ConfigBean.getBean<t_spawerBean, int>(targetStr);
                if (spawerTaskBean != null)
                {
                    m_taskMapId = spawerTaskBean.t_map_id;
                    m_targetId = spawerTaskBean.t_entity_id;

                    var mapEntityPos = spawerTaskBean.t_spaw_point.Split(',');
                    if (mapEntityPos != null && mapEntityPos.Length == 3)
                    {
                        m_taskPos.Set(float.Parse(mapEntityPos[0]), float.Parse(mapEntityPos[1]), float.Parse(mapEntityPos[2]));
                    }
                }
            }


            // The deliver NPC id is also a spawner row id, giving the hand-in map and position.
            if (m_deliverNPCId > 0)
            {
                var tempBean = ConfigBean.getBean<t_spawerBean, int>(m_deliverNPCId);
                if (tempBean != null)
                {
                    m_finishMapId = tempBean.t_map_id;
                    var mapPos = tempBean.t_spaw_point.Split(',');
                    if (mapPos != null && mapPos.Length == 3)
                    {
                        m_finishPos = new Vector3(float.Parse(mapPos[0]), float.Parse(mapPos[1]), float.Parse(mapPos[2]));
                    }
                }
            }

            var distanceBean = ConfigBean.getBean<t_globalBean, int>((int)EGlobalConstantId.taskReceiveNpcClinetDistance);
            if (distanceBean != null)
            {
                m_npcDistance = distanceBean.t_int_param/100.0f;
            }
            else
            {
                m_npcDistance = 0.5f;
            }
            // Both positions pass through CMapSetting.FixMapPos after loading, including ones left
            // at zero.
            CMapSetting.FixMapPos(ref m_taskPos);
            CMapSetting.FixMapPos(ref m_finishPos);
            // With neither a target map nor a hand-in map there is nowhere to go, so the AI
            // finishes.
            if (m_taskMapId <= 0 && m_finishMapId <= 0)
            {
                m_finished = true;
                return;
            }
        }

        /// <summary>
        /// On resume a running CAIHangUp is re-centred on the task position; other inner AIs are
        /// left as they are.
        /// </summary>
        protected override void _Resume()
        {
            base._Resume();
            var aiHangUp = m_innerAI as CAIHangUp;
            if (aiHangUp != null)
            {
                aiHangUp.SetCenter(m_taskPos);
            }
        }

        // 更新AI状态,当由运行（running）转变成停止（stop）,则返回任务结束
        public override void Update(float dt)
        {
            // Death finishes the mission; the entity is cast to CDefender, so only defender
            // entities can run it.
            base.Update(dt);
            if (((CDefender) m_entity).IsDead())
            {
                m_finished = true;
            }

            if (m_finished)
            {

                return;
            }

            // While an inner AI runs the task is not checked; a finished inner AI is cleared here
            // and the task is evaluated on the next Update.
            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
                return;
            }

            // Nothing new starts while the entity is in the Fly state.
            if (m_entity.GetState() == CEntity.EEntityState.Fly)
            {
                return;
            }

            // The task is checked through Lua by type, and also by id for type 100. Finished: go
            // to the hand-in point when on the wrong map or farther than m_npcDistance, then
            // target the deliver NPC. Not finished: go to the task point, then hang up there.
            var isTaskFinish = false;
            if (m_taskType == 100)
            {
                isTaskFinish = LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, m_taskId);
            }
            else
            {
                isTaskFinish = LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, null);
            }

            if (isTaskFinish)
            {
                if (m_finishMapId > 0)
                {
                    if (CMap.GetInstance().GetMapID() != m_finishMapId ||
                        Vector3.Distance(m_finishPos, m_entity.GetPosition()) > m_npcDistance)
                    {
                        _MoveToPos(m_finishMapId, m_finishPos);
                        return;
                    }
                }

                if (m_deliverNPCId > 0)
                {
                    var npcSpawerBean = ConfigBean.getBean<t_spawerBean, int>(m_deliverNPCId);
                    if (npcSpawerBean != null)
                    {
                        var npcBean = ConfigBean.getBean<t_npcBean, int>(npcSpawerBean.t_entity_id);
                        if (npcBean != null)
                        {
                            // The function list is parsed but not used below. A non-numeric entry
                            // is left as 0.
                            string[] functionStrs = npcBean.t_npc_function.Split('+');
                            int[] functionInts = new int[functionStrs.Length];
                            for (int i = 0; i < functionStrs.Length; ++i)
                            {
                                int.TryParse(functionStrs[i], out functionInts[i]);
                            }

                            // When no deliver NPC entity is found the AI stays unfinished and the
                            // lookup repeats on each Update.
                            if (_GetDeliverNPCEntityID() > 0)
                            {
                                CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID());
                                _StopInnerAI();
                                m_finished = true;
                            }
                        }
                    }
                }
                else
                {
                    //直接打钩的情况
                    m_finished = true;
                }
            }
            else
            {
                // With no known task map there is nowhere to fight or collect, so the AI ends.
                if (m_taskMapId <= 0)
                {
                    m_finished = true;
                    return;
                }
                // Collection tasks move without offset and, once within range, run
                // CAICollectionHangUp; other tasks run CAIHangUp primed with m_targetId.
                var needOffset = !(m_taskScriptType == TaskScriptType.TASK_COLLECT);
                if (CMap.GetInstance().GetMapID() != m_taskMapId ||
                    Vector3.Distance(m_taskPos, m_entity.GetPosition()) > m_npcDistance)
                {
                    _MoveToPos(m_taskMapId, m_taskPos, needOffset);
                }
                else
                {
                    if (m_taskScriptType == TaskScriptType.TASK_COLLECT)
                    {
                        //采集类任务直接挂机
                        _StartInnerAI<CAICollectionHangUp>(EAIType.HangUp);
                        return;
                    }
                    _StartInnerAI<CAIHangUp>(EAIType.HangUp);

                    //如果已知则直接攻击
                    var aihang = m_innerAI as CAIHangUp;
                    if (aihang != null)
                    {
                        aihang.SetKnownTargetTmpId(m_targetId);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a cached id only while it still resolves to a CCollection, otherwise resets it to
        /// -1, then visits the entities; _GetDeliverNPC overwrites it with the id of a CNPC whose
        /// spawner id is m_deliverNPCId.
        /// </summary>
        private int _GetDeliverNPCEntityID()
        {
            var npc = CEntityManager.GetInstance().GetEntity(m_finishNPCEntityId);
            if (!(npc is CCollection))
            {
                m_finishNPCEntityId = -1;
            }
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC, null);
            return m_finishNPCEntityId;
        }

        /// <summary>
        /// Visitor callback: on a match it records the entity id, turns the NPC to m_excursion and
        /// returns true; otherwise it returns false.
        /// </summary>
        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            CNPC npc = entity as CNPC;
            if (npc != null && npc.GetSpawerId() == m_deliverNPCId)
            {
                m_finishNPCEntityId = npc.GetEntityID();
                npc.SetDirection(m_excursion, true);
                return true;
            }
            return false;
        }
            
        /// <summary>
        /// The pause is forwarded to the inner AI as well.
        /// </summary>
        public override void Pause()
        {
            base.Pause();

            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

        /// <summary>
        /// Stopping also stops and returns the inner AI, so nothing it started keeps running once
        /// the manager deletes this mission.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
        }

        /// <summary>
        /// Each listener is removed before it is added, so calling this more than once leaves one
        /// registration per event.
        /// </summary>
        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.TaskInfoChange, _TaskChange, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);

            Global.g_eventDispatcher.AddEventListener(EEventID.TaskInfoChange, _TaskChange, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
        }

        /// <summary>
        /// Finishes the mission on a BoolParam whose value is true; any other parameter is ignored.
        /// </summary>
        private void _TransforResult(IParam p)
        {
            BoolParam boolP = p as BoolParam;
            if (boolP != null && boolP.value == true)
            {
                m_finished = true;
            }
        }

        /// <summary>
        /// Entering a map whose row has t_isclone 1 ends the mission.
        /// </summary>
        protected virtual void _RoleEnterMap(IParam p)
        {
            var mapBean = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            if(mapBean != null && mapBean.t_isclone == 1)
            {
                m_finished = true;
            }
        }

        /// <summary>
        /// Drops every listener this object owns on both the global and the entity dispatcher,
        /// including the two added above.
        /// </summary>
        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        /// <summary>
        /// Returns the first '+'-separated token as an int: "1203+2" gives 1203, null or empty
        /// gives -1, and a non-numeric first token is logged and gives -1.
        /// </summary>
        private int _GetTarget(string str)
        {
            int target = -1;
            if (!string.IsNullOrEmpty(str))
            {
                string str0 = str.Split('+')[0];
                if (!int.TryParse(str0, out target))
                {
                    Debug.LogError("目标参数解析失败" + str);
                    return -1;
                }
            }
            return target;
        }

        /// <summary>
        /// For types other than 100, a different current task id from Lua means the task was
        /// replaced, so the mission ends. A completed task stops the inner AI so the next Update
        /// goes straight to the hand-in branch.
        /// </summary>
        private void _TaskChange(IParam p)
        {
            //检查是否已经换了任务
            if (m_taskType != 100)
            {
                var tempId = Convert.ToInt32(LuaBrigde.GetInstance().CallLua<double>("GetTaskIdByType", m_taskType));
                if (tempId != m_taskId)
                {
                    m_finished = true;
                    _StopInnerAI();
                    return;
                }
            }
            
            if (LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, m_taskId))
            {
                _StopInnerAI();
            }
        }
    }
}
