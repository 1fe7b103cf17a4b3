/*
 * A base for cached objects that obtain resources through the Resource singleton while counting,
 * per lower-cased name, how many references they hold, so that FakeDtr can return every one still
 * outstanding. _GetObj and _LoadObjSync add one to the count, _ReturnRes releases one and
 * decrements, and _ReturnAllRes releases whatever remains. _AskRes, _RecycleObj and _GCObj pass
 * straight through without touching the count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
public class CResourceAsker : IClassCache
{
    private Dictionary<string, int> m_resTable = new Dictionary<string, int>();

    // 构造函数
    override public void FakeCtr (IParam datas)
    {
        base.FakeCtr (datas);
        m_resTable.Clear();
    }

    // 析构
    override public void FakeDtr () {
        base.FakeDtr();

        _ReturnAllRes();
    }

    // 申请资源
    protected void _AskRes(string resName, Action<string> callback, Resource.ResourceChecker checkFunc = null, IParam checkArg = null) {
        Resource.Singleton.Request(resName, callback, checkFunc, checkArg);
    }

    protected void _RecycleObj(UnityEngine.Object obj) {
        Resource.Singleton.RecycleObj(obj);
    }

    // 归还资源
    protected void _ReturnRes(string res, System.Object checkObj = null) {
        if( String.IsNullOrEmpty(res)) {
            Debuger.Err("ResourceAsker._ReturnRes 归回的资源为空");
            return;
        }
        res = res.ToLower();
        // Names never fetched through this object are ignored, so returning more times than
        // fetched releases nothing extra. For example, fetching "Foo" twice and then returning
        // "FOO" leaves a count of 1, which FakeDtr later returns.
        if(m_resTable.ContainsKey(res)) {
            Resource.Singleton.ReturnObj(res);
            m_resTable[res] -= 1;
            if(m_resTable[res] <= 0) {
                m_resTable.Remove(res);
            }
        }
    }

    // 强制资源归还
    protected void _GCObj (string res) {
        Resource.Singleton.GCObj(res);
    }

    // 归还所有已请求的资源
    protected void _ReturnAllRes(){
        int num = 0;
        foreach (var key in m_resTable)
        {
            num = key.Value;
            // Each counted reference is returned with its own call.
            while( num > 0) {
                num --;
                Resource.Singleton.ReturnObj(key.Key);
            }
        }

        m_resTable.Clear();
    }

    // 获取资源
    protected System.Object _GetObj(string resName, string realName = null, Type rType = null) {
        resName = resName.ToLower();
        if( m_resTable.ContainsKey(resName)) {
            m_resTable[resName] += 1;
        } else {
            m_resTable.Add(resName, 1);
        }

        return Resource.Singleton.GetLoadedObj(resName, realName, rType);
    }

    // 同步加载资源
    protected System.Object _LoadObjSync(string resName, string realName = null, Type rType = null) {
        resName = resName.ToLower();
        if( m_resTable.ContainsKey(resName)) {
            m_resTable[resName] += 1;
        } else {
            m_resTable.Add(resName, 1);
        }

        return Resource.Singleton.LoadObjSync(resName, realName, rType);
    }
}
}//namespace Tower
