//採集物
using Tower;
using UnityEngine;

public class CCollection : CEntity {
    private int m_collectionId;
    private int m_spawerId;
    /// <summary>
    /// Set only by InitTemplate: true when the template's t_attack is 1, false for any other value.
    /// </summary>
    private bool m_attack = false;
    /// <summary>
    /// Distance at which the role counts as having reached this collection. It is a config integer
    /// divided by 100, so a stored 250 gives 2.5 world units.
    /// </summary>
    private float m_distance;
    private float totalTime = 0f;
    /// <summary>
    /// Pooled hang-point parameter. FakeCtr takes it from the class cache, _CreateHangPointWnd
    /// fills it, and FakeDtr gives it back, so it is valid only between those two calls.
    /// </summary>
    private CNPCHangPointParam p;
    private bool m_select = false;//是不是点击type
    private bool m_visitCollection;//是否访问过该collection
    public override CEntity.EEntityType GetEntityType() {
        return CEntity.EEntityType.Collection;
    }

    /// <summary>
    /// Resets the selection and visit flags and the cached template id, so a reused instance does
    /// not carry them over. m_attack, totalTime and m_spawerId are not reset here; InitTemplate and
    /// InitInstance set them.
    /// </summary>
    public override void FakeCtr(IParam param) {
        base.FakeCtr(param);
        m_collectionId = 0;
        m_visitCollection = false;
        m_select = false;
        p = CClassCacheManager.New<CNPCHangPointParam>(null);
        m_distance = ConfigBean.getBean<
            Data.Beans.t_globalBean,int> (10197).t_int_param/100f;
    }

    public override void FakeDtr()
    {
        base.FakeDtr();
        CClassCacheManager.Delete(p);
    }

    //获取到配置表中id 和 实体对象的id有可能不一样
    public int GetCollectionId()
    {
        // Zero means the id has not been cached yet, so the template id is read on first use. A
        // template id of 0 would be read again on every call.
        if (m_collectionId == 0) {
            m_collectionId = (int)GetTemplateID();
        }
        return m_collectionId;
    }

    public int GetSpawerId() {
        return m_spawerId;
    }

    public override bool InitInstance(object data) {
        base.InitInstance(data);
        // The spawner id is read from the shared stream after base.InitInstance has read its own
        // fields. The read order has to match the stream layout.
        m_spawerId = BinaryStreamReader.Singleton.ReadInt32();
        return true;
    }

    public float GetTotalTime()
    {
        return totalTime;
    }

    //配置参数
    public override void InitTemplate(object data)
    {
        base.InitTemplate(data);
        if (data != null) {
            Data.Beans.t_collectionBean collectionBean = (Data.Beans.t_collectionBean)data;
            SetResName(collectionBean.t_mode_name);
            SetName(collectionBean.t_name);
            SetEffectID(collectionBean.t_effect);
            totalTime = collectionBean.t_power_time;
            if(collectionBean.t_attack==1)
            {
                m_attack=true;
            }
            else
            {
                m_attack=false;
            }
        }
        else
        {
            Debuger.Err("没有找到该采集物",m_collectionId);
        }
    }

    public bool GetAttack()
    {
        return m_attack;
    }
    /// <summary>
    /// Builds the name hang point, then listens for role movement on the global dispatcher and for
    /// selection on this entity's own dispatcher. LeaveMap removes both listeners.
    /// </summary>
    public override void EnterMap()
    {
        base.EnterMap();
        _CreateHangPointWnd();
        Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
        GetEventDispatcher().AddEventListener(EEventID.EntitySelect_Event,_Select,this);
    }

    public override void LeaveMap()
    {
        base.LeaveMap();
        _RemoveHangPointWnd();
        // Tells listeners on this entity, and then global listeners, that the collection is
        // leaving, before its listeners are removed.
        GetEventDispatcher().DispatchEvent(EEventID.CollectionLeave, null);
        Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveCollection, null);
        Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance,this);
        GetEventDispatcher().RemoveEventListener(EEventID.EntitySelect_Event, _Select, this);
    }
    /// <summary>
    /// Left empty on purpose, so any state or action request sent to a collection is ignored.
    /// </summary>
    public override void SetState(CEntity.EEntityState state,string actionId, bool ignorePlayingAction,float fromTime=0f)
	{
	}

    /// <summary>
    /// Does nothing while the role's first activity is already a collection activity, or while this
    /// entity is not selected. Otherwise it records whether the role is in range. Example: with
    /// m_distance 2.5 and the role 2.0 away, m_visitCollection becomes true.
    /// </summary>
    private void _RoleNPCDistance(IParam obj = null) {

        if (CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity) {
            return;
        }

        if (!m_select) {
            return;
        }

        Vector3 dir1 = GetPosition();
        Vector3 dir2 = CRole.GetInstance().GetPosition();

        float distance = Vector3.Distance(dir1, dir2);
        if (distance <= m_distance) {

            m_visitCollection = true;
        } else {
            m_visitCollection = false;
        }
    }

    /// <summary>
    /// Every selection event compares its target with this entity. A match also runs the distance
    /// check at once, so a role already standing in range does not have to move first.
    /// </summary>
    private void _Select(IParam obj)
    {
        StaticParam.CEntitySelectParam s = (StaticParam.CEntitySelectParam)obj;
        int targetId = s.m_targetId;
        if (targetId == GetEntityID())
        {
            m_select = true;
            _RoleNPCDistance();
        }else {
            m_select = false;
        }
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        // Both flags are cleared before dispatch, so one selection produces one gather request.
        // The request waits until the role is idle.
        if (m_visitCollection && m_select) {

            if (!(CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CRoleIdleActivity)) {
                return;
            }
            m_visitCollection = false;
            m_select = false;
            CNewAIParam param = CClassCacheManager.New<CNewAIParam>(null);
            param.evtId = EEventID.InputGatherEvent;
            param.objValue = this;
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputGatherEvent,param);
            // The pooled parameter goes back to the cache as soon as dispatch returns. A listener
            // that keeps the reference would be holding a returned object.
            CClassCacheManager.Delete(param);
        }
    }

    private void _CreateHangPointWnd()
    {
        p.scriptName = "NPC/NPCNameWnd";
        p.wndName = "Wnd_hangPoint";
        p.flag = false;
        p.obj = this;
        // Takes m_name as it is at EnterMap time, after InitTemplate has set it.
        p.npcName = m_name;
        HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Collection, p);
    }

    private void _RemoveHangPointWnd()
    {
        // The hang point is removed by raising RemoveEntity on this entity's dispatcher, not by
        // calling HangPointManager directly.
        GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
    }
}
