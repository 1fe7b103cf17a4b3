/*
 * Counts marks per entity, so adding the same mark twice needs two removals before it reads as
 * absent. Each add and each successful removal is announced on the entity's own event dispatcher.
 * The comparer keys the dictionary by the mark's integer value.
 */
using System.Collections.Generic;

namespace Tower
{
public class MakrTypeCompare : IEqualityComparer<EMark>
{
    public bool Equals(EMark x, EMark y)
    {
        return x == y;
    }

    public int GetHashCode(EMark obj)
    {
        return (int)obj;
    }
}
public class CMarkManager : IClassCache {
    Dictionary<EMark, int> m_marks = new Dictionary<EMark, int>(new MakrTypeCompare());
    CEntity m_entity;

    // 构造函数
    override public void FakeCtr (IParam param)
    {
        base.FakeCtr (param);

        StaticParam.CEntityInitParam initParam = param as StaticParam.CEntityInitParam;
        // On a wrong param type only an error is logged, and m_entity is not set here.
        if( initParam != null) {
            m_entity = initParam.m_entity;
        }else {
            Debuger.Err("CMarkManager 缓存构造参数异常, ", param.GetType().FullName);
        }
    }

    // 添加标记
    public void AddMark (EMark mark) {
        // 字典寻找
        if (m_marks.ContainsKey(mark)) {
            m_marks[mark] ++;
        }else {
            m_marks.Add(mark, 1);
        }

        // The event param is one shared static object whose fields are overwritten on every add
        // and remove, so its contents describe only the event currently being dispatched.
        StaticParam.AddRemoveMarkEventParam.m_entity = m_entity;
        StaticParam.AddRemoveMarkEventParam.m_mark = mark;
        m_entity.GetEventDispatcher().DispatchEvent(EEventID.AddMark_Event, StaticParam.AddRemoveMarkEventParam);
    }

    // 获取标记
    public int GetMark (EMark mark) {
        // 字典寻找
        if (m_marks.ContainsKey(mark)) {
            return m_marks[mark];
        }
        else
        {
            return 0;
        }
    }

    // 判断是否不存在该标记
    public bool IsNoMark (EMark mark) {
        if( !m_marks.ContainsKey(mark)) {
            return true;
        }

        // A fully removed mark keeps its key with a count of 0, so absence is judged by the count
        // and not by the key.
        return m_marks[mark] <= 0;
    }

    // 移除标记
    public void RemoveMark(EMark mark) {
        // 字典寻找
        if (m_marks.ContainsKey(mark) && m_marks[mark] > 0) {
            m_marks[mark] -- ;
            StaticParam.AddRemoveMarkEventParam.m_entity = m_entity;
            StaticParam.AddRemoveMarkEventParam.m_mark = mark;
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.RemoveMark_Event, StaticParam.AddRemoveMarkEventParam);
        }
        else
        {
            Debuger.Err("移除的标记错误", mark);
        }
    }

    // 清理
    public void Clear () {
        if( m_marks != null ) {
            // Clearing drops all counts without sending any remove events.
            m_marks.Clear();
        }
    }
}
}//namespace Tower
