/*
 * Runs a scripted sequence of AI steps for one entity, one step at a time. Initialize splits the
 * step string on ';' and starts the entry at m_start. Each Update forwards the frame to the
 * current inner AI and, once that step reports finished, starts the next one. _StartInnerAI stops
 * and releases the previous inner AI before building the new one through the class cache, and each
 * start broadcasts the entry index as a phase change. The list ends when the entries run out, an
 * entry is malformed or the entity dies; Stop also broadcasts AIListEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Tower;

public class CAIListParam : CNewAIParam
{
    /// <summary>
    /// Zero-based index of the first entry to run; earlier entries are skipped.
    /// </summary>
    public int m_start = 0;
    public string m_aiList = string.Empty;  // 数据填写规则  “1”代表路径寻路  “2”表示播放动画  “+”表示参数“;”连接两个行为
}

public class CPhases : IParam
{
    public int m_curPhase = 0;
}

public class CAIList : CAIBase
{
    /// <summary>
    /// Step currently running; null before the first start and after _StopInnerAI, which also
    /// returns it to the class cache.
    /// </summary>
    protected CAIBase m_innerAI = null;
    List<string> m_aiList = new List<string>();
    /// <summary>
    /// Index of the next entry to parse. It advances after each step starts, except when a hang-up
    /// step is put off for a move.
    /// </summary>
    int m_curIndex = 0;

    public override void Initialize(CNewAIParam data)
    {
        CAIListParam param = data as CAIListParam;
        // A false boolValue turns the list off: it finishes at once without parsing anything.
        if (param != null && !param.boolValue)
        {
            m_finished = true;
            return;
        }
        m_aiList.Clear();
        if (param != null)
        {
            m_curIndex = param.m_start;
            string[] ss = param.m_aiList.Split(';');
            for (int i = 0; i < ss.Length; ++i)
            {
                m_aiList.Add(ss[i]);
            }
            if (m_aiList.Count == 0)
            {
                Debuger.Err("播放剧情错误参数错误:" + param.m_aiList);
                m_finished = true;
                return;
            }
            // Starts the entry at m_start right away rather than waiting for the first Update.
            _StartNextAI();
        }
        else
        {
            Debuger.Err("播放剧情错误参数错误");
            m_finished = true;
        }
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        // Death is checked before the finished test, so a dead entity stops ticking its inner AI
        // in the same frame.
        if ((m_entity as CDefender).IsDead())
        {
            m_finished = true;
        }
        if (m_finished)
        {
            return;
        }
        if (m_innerAI != null)
        {
            m_innerAI.Update(dt);
            // Steps advance only from here, so a finished step is replaced in the same frame it
            // reports completion.
            if (m_innerAI.IsFinish())
            {
                _StartNextAI();
            }
        }
    }

    public CAIBase GetInnerAI()
    {
        return m_innerAI;
    }

    public override void Pause()
    {
        base.Pause();
    }

    public override void Stop()
    {
        base.Stop();
        // Stopping the list also stops and releases the running step before announcing the end.
        _StopInnerAI();
        Global.g_eventDispatcher.DispatchEvent(EEventID.AIListEnd);
    }

    /// <summary>
    /// Keeps a hang-up step from starting away from the point of the path step before it. If the
    /// entry before m_curIndex is a '1' entry and the entity is not exactly at its target (exact
    /// Vector3 comparison), it starts a move there and returns false. _StartNextAI then returns
    /// without advancing m_curIndex, so when the move finishes the same hang-up entry is parsed
    /// again and this check runs once more. Example: with entries "1+5+0+8;3+0" at index 1, the
    /// entity first moves back to (5, 0, 8 / EntityPosReviseZ).
    /// </summary>
    bool _CheckIsHangUpPos()
    {
        // Nothing comes before the first entry, so the hang-up may start where the entity stands.
        if (m_curIndex <= 0)
        {
            return true;
        }
        string[] args = m_aiList[m_curIndex - 1].Split('+');
        if (args.Length >= 2 && args[0] == "1")
        {
            if (args.Length > 3)
            {

                Vector3 target = new Vector3(float.Parse(args[1]), 0, float.Parse(args[3]) / CMapSetting.EntityPosReviseZ);

                if (target.Equals(m_entity.GetPosition()))
                {
                    return true;
                }
                CAIMoveParam param = LuaParam.RoleMoveParam;
                param.moveType = 1;
                param.targetPos = new Vector3(float.Parse(args[1]), 0, float.Parse(args[3]) / CMapSetting.EntityPosReviseZ);
                param.doOffset = false;
                param.showTranfor = true;
                _StartInnerAI<CAIMove>(EAIType.Move, param);
                return false;
            }
            else
            {
                m_finished = true;
            }
        }

        return true;
    }

    private void _StartNextAI()
    {
        if (m_aiList.Count > m_curIndex)
        {
            // Each entry is '+'-separated: the first field selects the step and the rest are its
            // arguments. For example "2+105" plays serial 105, and "1+x+y+z" moves to (x, 0, z /
            // EntityPosReviseZ) without reading the third field.
            string[] args = m_aiList[m_curIndex].Split('+');
            UnityEngine.Debug.Log(m_aiList[m_curIndex] + "           " + m_curIndex + "     " + Time.time + "    当前位置" + CRole.GetInstance().GetPosition());
            // Every entry needs at least two fields, even a hang-up, whose second field is not
            // read; a single field ends the list with an error. An entry with two or more fields
            // and an unknown first field starts nothing but still advances the index.
            if (args.Length >= 2)
            {
                if (args[0] == "2")          // 播放一个serial
                {
                    CAIPlaySerialParam param = LuaParam.AIPlaySerialParam;
                    param.m_serialId = int.Parse(args[1]);
                    _StartInnerAI<CAIPlaySerial>(EAIType.PlaySerial, param);

                }
                else if (args[0] == "3")     // 一键挂机
                {
                    if (!_CheckIsHangUpPos())
                    {
                        return;
                    }
                    // A hang-up started by a list has its pattern flag turned off, so it finishes
                    // once it has no target instead of walking back to its centre.
                    _StartInnerAI<CAIHangUp>(EAIType.HangUp);
                    var realHangUp = m_innerAI as CAIHangUp;
                    if (realHangUp != null)
                    {
                        realHangUp.SetHangUpPattern(false);
                    }
                }
                else if (args[0] == "1")        // 播放路径
                {
                    // A path entry needs x in the second field and z in the fourth; with fewer
                    // fields the list ends.
                    if (args.Length > 3)
                    {
                        CAIMoveParam param = LuaParam.RoleMoveParam;
                        param.moveType = 1;
                        param.targetPos = new Vector3(float.Parse(args[1]), 0, float.Parse(args[3]) / CMapSetting.EntityPosReviseZ);
                        param.doOffset = false;
                        param.showTranfor = true;
                        _StartInnerAI<CAIMove>(EAIType.Move, param);
                    }
                    else
                    {
                        m_finished = true;
                        Debuger.Err("播放剧情错误参数错误" + m_aiList[m_curIndex] + "-------:" + m_curIndex);
                    }
                }
            }
            else
            {
                Debuger.Err("播放剧情错误参数错误" + m_aiList[m_curIndex] + "-------:" + m_curIndex);
                m_finished = true;
            }
            // Advances past the entry whether or not it started an inner AI.
            m_curIndex++;
        }
        else
        {
            m_finished = true;
        }
    }

    /// <summary>
    /// Replaces the running step with a new T built through the class cache from the shared control
    /// parameter, then initializes and starts it. The phase event carries m_curIndex before
    /// _StartNextAI increments it, so listeners see the index of the entry being started. For a
    /// hang-up that is put off, the move that comes first also reports the hang-up's index.
    /// </summary>
    protected virtual void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
    {
        _StopInnerAI();
        CAICtrParam param = StaticParam.RoleAICtrParam;
        param.entity = m_entity;
        param.aiType = type;
        m_innerAI = CClassCacheManager.New<T>(param);
        m_innerAI.Initialize(p);
        m_innerAI.Start();
        LuaParam.sPhases.m_curPhase = m_curIndex;
        Global.g_eventDispatcher.DispatchEvent(EEventID.PhasesChange, LuaParam.sPhases);
    }

    private void _StopInnerAI()
    {
        if (m_innerAI != null)
        {
            m_innerAI.Stop();
            CClassCacheManager.Delete(m_innerAI);
            m_innerAI = null;
        }
    }
}
