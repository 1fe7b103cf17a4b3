/*
 * Pooled wrappers that each drive one effect game object, configured from the effect table and
 * owned by a view-effect manager. FakeCtr reads the table row, places the object either on its
 * owner's attachment point or at an explicit position, and applies scale. LoadRes then starts
 * loading the resource with a check that asks the manager whether the effect is still wanted.
 * Update only counts lifetime and flags the effect finished; removal and OnRemove are left to the
 * manager.
 */
using System;
using Data.Beans;
using UnityEngine;
using DG.Tweening;

namespace Tower
{
public class CViewEffectParam: IParam {
    public ulong id;
    public int eftId;
    public CViewEffectManager mgr;
    public Vector3 forward;
    public Vector3 pos;
    public bool hasPos;
    public float fromTime;
}

public class CViewEffect: IClassCache {
    /// <summary>
    /// The effect object is created once per instance and is reused across FakeCtr calls.
    /// </summary>
    private CEffectGo m_go = CClassCacheManager.New<CEffectGo>(null);

    protected Vector3 m_pos;
    protected Vector3 m_dir;
    protected Vector3 m_offset;

    protected ulong m_id;
    protected CViewEffectManager m_ownerMgr;

    private float m_passedTime;
    private float m_lifeTime;
    private int m_first;
    private string m_point;
    private string m_resrource;
    protected bool m_isFinish;

    protected int m_eftId;
    public bool AlwaysShow {get; protected set;}

    public CViewEffect ()
    {
    }

    // 构造函数
    override public void FakeCtr (IParam param)
    {
        base.FakeCtr (param);
        m_isFinish = false;

        CViewEffectParam data = (CViewEffectParam)param;
        m_id = data.id;

        m_eftId = data.eftId;
        t_effectBean bean = ConfigBean.getBean<t_effectBean, int>(m_eftId);

        m_pos = Vector3.zero;
        m_dir = Vector3.zero;
        m_offset = Vector3.zero;

        m_dir = data.forward;
        m_ownerMgr = data.mgr;
        // Starting the clock at fromTime shortens the remaining life. With a 2 s life and a
        // fromTime of 0.5, the effect finishes after 1.5 s of updates.
        m_passedTime = data.fromTime;

        if( bean != null ) {
            m_first = bean.t_first;
            m_point = bean.t_point;
            m_resrource = bean.t_resource;
            // 单位转换为秒
            m_lifeTime = bean.t_time / 1000.0f;

            // The offset is three '+'-separated values in hundredths, so "0+150+0" becomes (0,
            // 1.5, 0). Any other count of parts leaves the offset at zero.
            string[] split = bean.t_offset.Split('+');
            if( split.Length == 3) {
                m_offset.Set(float.Parse(split[0]) / 100.0f, float.Parse(split[1]) / 100.0f,  float.Parse(split[2]) / 100.0f);
            }
        }

        // Without an explicit position, the effect is attached to the owner's effect object at the
        // configured point.
        if( !data.hasPos && m_ownerMgr.GetOwner() != null  )
        {
            Refresh();
        } else {
            SetPosition(data.pos);
        }

        SetDirection(m_dir);

        // Zoom is a percentage, so 150 scales each axis by 1.5. A value of 0 or less leaves the
        // scale unchanged.
        if( bean.t_zoom > 0) {
            float zoom = bean.t_zoom / 100.0f;
            m_go.SetScale(new Vector3(zoom,zoom,zoom));
        }

        AlwaysShow = (bean.t_ingore_showmode == 1);
    }

    // 获取特效表Id
    public int GetEftId () {
        return m_eftId;
    }

    // 刷新表现位置
    public void Refresh () {
        CEntity entity = m_ownerMgr.GetOwner();
        if( entity == null ) {
            return;
        }

        SetParent( entity.GetEffectObj(m_first), m_point );

        SetPosition(m_pos);
    }

    // 获取模型GameObject
    public CEffectGo GetShowObj () {
        return m_go;
    }

    // 设置坐标
    public void SetPosition( Vector3 pos ) {
        // The stored position excludes the offset, so Refresh can reapply the offset after
        // reparenting.
        m_pos.Set(pos.x, pos.y, pos.z);

        pos += m_offset;

        m_go.SetPosition(pos);
    }

    // 设置方向
    public void SetDirection( Vector3 dir ) {
        m_dir.Set(dir.x, dir.y, dir.z);
        m_go.SetDirection((dir));
    }

    // 设置父节点
    public void SetParent( CGo go, string path  ) {
        m_go.SetParent( go, path );
    }

    // 加载资源
    public void LoadRes() {
        ULongParam arg = CClassCacheManager.New<ULongParam>(null);
        arg.value = m_id;
        // The id travels in a pooled param that the manager's check function returns to the cache.
        m_go.Load(m_resrource, null, m_ownerMgr.EffectResCheckFunc, arg);

        // 跳变粒子特效
        if( m_passedTime > 0 ) {
            m_go.SetSimulateTime(m_passedTime);
        }
    }

    // 更新效果
    virtual public void Update (float dt) {

        // A lifetime of 0 or less means the effect never finishes by itself and stays until it is
        // removed.
        if(m_lifeTime <= 0 ) {
            return;
        }

        m_passedTime += dt;

        if(m_passedTime >= m_lifeTime) {
            Finish();
        }
    }

    // 标记为结束
    public void Finish() {
        m_isFinish = true;
    }

    public bool IsFinish() {
        return m_isFinish;
    }

    // 移除
    public void OnRemove() {
        m_go.Unload();
    }

    // 获取Uid
    public ulong GetId () {
        return m_id;
    }
}
}//namespace Tower
