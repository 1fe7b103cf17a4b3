/*
 * Per-entity manager that creates, updates and destroys pooled view effects. New effects go into a
 * pending table and are merged into the active table at the start of the next Update. Removals are
 * queued as ids and carried out after updating, so neither table changes while it is being
 * enumerated. Ids come from a counter that skips 0 and any id in use, and 0 is returned when
 * creation fails. EffectResCheckFunc is handed to each effect's resource load to decide whether
 * the result is still wanted.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
public enum EViewEffectEType {
    Normal,  // 普通特效
    Bullet,  // 可移动的子弹特效
}

public class CAddViewEffectParam : IParam {
    public EViewEffectEType type;
    public int effectId;
    public Vector3 forward;
    public bool hasPos;
    public Vector3 pos;
    public float fromTime;
    public int selectionId;
    public int speed;
}

public class CViewEffectManager : IClassCache {
    /// <summary>
    /// Active effects updated each frame. updateList holds effects added since the last Update, and
    /// removeList holds ids queued for removal.
    /// </summary>
    Dictionary<ulong, CViewEffect> m_effetList = new Dictionary<ulong, CViewEffect>();
    List<ulong> removeList = new List<ulong>();
    Dictionary<ulong, CViewEffect> updateList = new Dictionary<ulong, CViewEffect>();

    ulong m_idxNow;

    CEntity m_entity;

    // 构造函数
    override public void FakeCtr (IParam param)
    {
        base.FakeCtr (param);

        m_idxNow = 0;

        StaticParam.CEntityInitParam initParam = param as StaticParam.CEntityInitParam;
        if( initParam != null) {
            m_entity = initParam.m_entity;
        }
    }

    // 析构函数
    override public void FakeDtr () {
        base.FakeDtr();
    }

    // 获取拥有者
    public CEntity GetOwner () {
        return m_entity;
    }

    // 更新效果
    public void Update (float dt)
    {
        // 追加列表
        foreach (var item in updateList)
        {
            if(!m_effetList.ContainsKey(item.Key)) {
                m_effetList.Add(item.Key, item.Value);
            }else {
                Debuger.Err("key已经存在于m_effetList！");
            }
        }

        updateList.Clear();

        // 更新现有效果
        foreach (var item in m_effetList)
        {
            // An effect may queue its own removal from inside Update. That only appends to
            // removeList, which is not being enumerated here.
            item.Value.Update(dt);
            if(item.Value.IsFinish()) {
                removeList.Add(item.Key);
            }
        }

        // 移除失效的效果
        for(int i = 0;i < removeList.Count; ++ i) {
            ulong id = removeList[i];
            CViewEffect item = null;
            // An id queued twice, or already gone, finds nothing and is skipped.
            if( m_effetList.TryGetValue(id, out item)) {
                m_effetList.Remove(id);
            }

            if( item != null ) {
                item.OnRemove();
                CClassCacheManager.Delete(item);
            }
        }

        removeList.Clear();
    }

    // 添加效果
    public ulong AddEffect (CAddViewEffectParam param ) {

        ulong uid = 0;
        // Only skill casts set fromTime on the shared param, so it is taken once and cleared for
        // the callers that leave it alone.
        float fromTime = param.fromTime;
        // fromTime is consumed from the caller's param and reset to 0, so reusing the same param
        // object does not carry it into the next effect.
        param.fromTime = 0;

        t_effectBean bean = ConfigBean.getBean<t_effectBean, int>(param.effectId);

        if( bean == null ) {
            Debuger.Err("CViewEffectManager.log 找不到特效表数据 >> id" , param.effectId);
            return uid;
        }

        CViewEffect effect = null;

        if( param.type == EViewEffectEType.Normal ) {
            uid = _NewId();
            // The config object is shared and overwritten on each call.
            CViewEffectParam cfg = StaticParam.ViewEffectParam;
            cfg.id = uid;
            cfg.eftId = param.effectId;
            cfg.mgr = this;
            cfg.forward = param.forward;
            cfg.hasPos = param.hasPos;
            cfg.pos = param.pos;
            cfg.fromTime = fromTime;
            effect = CClassCacheManager.New<CViewEffect>(cfg);
        } else if (param.type == EViewEffectEType.Bullet) {
            uid = _NewId();
            CBulletEffectParam cfg = StaticParam.BulletEffectParam;
            cfg.id = uid;
            cfg.eftId = param.effectId;
            cfg.mgr = this;
            cfg.hasPos = param.hasPos;
            cfg.pos = param.pos;
            cfg.forward = param.forward;
            cfg.speed = param.speed;
            cfg.endEntityId = param.selectionId;
            effect = CClassCacheManager.New<CBulletEffect>(cfg);
        }

        if(effect == null ) {
            Debuger.Err("CViewEffectManager.log, 不支持的特效类型" , param.type);
            return uid;
        }

        // The effect is registered before LoadRes so that the load check can already find its id.
        updateList.Add(uid, effect);
        effect.LoadRes();

        return uid;
    }

    // 刷新特效
    public void Refresh () {
        foreach (var item in m_effetList)
        {
            item.Value.Refresh();
        }

        foreach (var item in updateList)
        {
            item.Value.Refresh();
        }
    }

    public ulong _NewId () {
        while(true) {
            m_idxNow ++;
            // 0 is reserved as the failure result, so it is skipped, even after the counter wraps.
            if(!m_effetList.ContainsKey(m_idxNow) && m_idxNow != 0 && !updateList.ContainsKey(m_idxNow)) {
                return m_idxNow;
            }
        }
    }

    // 移除效果
    public void RemoveEffect (ulong id) {
        removeList.Add(id);
    }

    // 延时移除效果
    public void DelayRemoveEffect (ulong id, float time) {
        ULongParam param = CClassCacheManager.New<ULongParam>(null);
        param.value = id;
        // The timer is registered with this manager as owner, and Clear later passes this manager
        // to RemoveObj.
        CTimerManager.GetInstance().AddDelay(time, this, _OnRemoveDelay, param);
    }

    // 延时回调
    private void _OnRemoveDelay(IParam param ) {

        ULongParam uParam = param as ULongParam;

        if( uParam != null ) {
            RemoveEffect(uParam.value);
        }

        CClassCacheManager.Delete(uParam);
    }

    // 获取效果
    public CViewEffect GetEffect (ulong id) {
        if( m_effetList.ContainsKey(id) ) {
            return m_effetList[id];
        }

        if( updateList.ContainsKey(id) ) {
            return updateList[id];
        }

        return null;
    }

    // 清理
    public void Clear () {
        foreach (var item in m_effetList)
        {
            item.Value.OnRemove();
            CClassCacheManager.Delete(item.Value);
        }

        foreach (var item in updateList)
        {
            item.Value.OnRemove();
            CClassCacheManager.Delete(item.Value);
        }

        CTimerManager.GetInstance().RemoveObj(this);
        m_effetList.Clear();
        updateList.Clear();
    }

    #region 异步加载

    // true表示需要
    public bool EffectResCheckFunc (IParam param) {

        // The id param is returned to the cache before the decision is made, so the caller must
        // not reuse it afterwards.
        ulong id = ((ULongParam)param).value;
        CClassCacheManager.Delete(param);

        if( m_entity != null ) {

            CViewEffect effect = null;

            // With an owner, the effect must still exist, the owner must be in show mode or the
            // effect must ignore show mode, and the owner must still be registered under its id.
            // For example, a hidden owner rejects all effects except those whose table row sets
            // the ignore flag.
            if( updateList.ContainsKey(id)) {
                effect = updateList[id];
            }

            if( m_effetList.ContainsKey(id)) {
                effect = m_effetList[id];
            }

            bool ok = effect != null && (m_entity.IsShowMode || effect.AlwaysShow) ;

            return ok && CEntityManager.GetInstance().GetEntity(m_entity.GetEntityID()) != null;
        }

        // Without an owner, existence in either table is enough.
        return m_effetList.ContainsKey(id) || updateList.ContainsKey(id);
    }

    #endregion
}
}//namespace Tower
