/*
 * Keeps a name label and an HP bar pinned above an escort entity's "HPPos" point, and colours the
 * bar by whether the local role can debuff the escort's owner. Init finds the UI parts, places the
 * window and subscribes to the owner's good-evil and attack-punishment events, to the global
 * relationship and camera events, and to the escort's HP, removal, move and model events. HP
 * events refresh the bar fill, while owner and relationship events rerun _IsFriend. Move and
 * camera events reposition the window through WorldToScreenPoint, skipping the first move after a
 * camera move. CloseWnd releases the subscriptions and hides the object.
 */
using Tower;
using UnityEngine;

public class EscortHangPoint : MonoBehaviour {

    ZUIImage m_Fillimg;
    private GameObject Parasitifer;//宿主
    private RectTransform m_transform;//UIText Transform    
    ZUIText m_txtRoleName;//名字
    private GameObject m_proBarHp;//hp
    ZUIProgressBar m_progressBarHp;//hp
    private CEscort m_entity;//entity
    private string m_name = string.Empty;
    private int m_id;
    /// <summary>
    /// A value above 1 means no scale has been computed yet; calculateFix replaces it only when
    /// canvasScaler is set.
    /// </summary>
    private float stuiPoint = 1.001f;
    private int scrWid;
    private int scrHei;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    private CPlayer m_ownerEntity;

    /// <summary>
    /// Set by a camera move so that the next escort-position event is skipped once.
    /// </summary>
    private bool m_isCameraPosChange;

    public void Init(int id, IParam param)
    {
        CNPCHangPointParam par = (param as CNPCHangPointParam);
        m_entity = par.obj as CEscort;
        m_name = par.npcName;
        m_id = id;
        m_isCameraPosChange = false;
        calculateFix();
        // m_Fillimg and m_progressBarHp must be found before _IsFriend(null) and _SetHPBar run
        // below, since both write to them.
        m_Fillimg = transform.FindChild("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        m_proBarHp = transform.FindChild("WindowContent/hang/HP").gameObject;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        m_proBarHp.SetActive(true);
        // The owner may not be loaded yet. If this lookup gives null, _IsFriend retries it and
        // subscribes later.
        m_ownerEntity = CEntityManager.GetInstance().GetEntity(m_entity.GetOwnerId()) as CPlayer;
        if (m_ownerEntity != null)
        {
            m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, _IsFriend, this);
            m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, _IsFriend, this);
        }
        m_progressBarHp = transform.FindChild("WindowContent/hang/HP/proBarHp").GetComponent<ZUIProgressBar>();
        Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, _IsFriend, this);
        m_txtRoleName.text = m_name;
        _SetHPBar();
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        _IsFriend(null);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
    }

    /// <summary>
    /// Also handles relationship and owner-state events. DebuffAble returning true selects the
    /// ui_bar_main_2 sprite and false selects ui_bar_main_1. With no owner, the fill sprite is left
    /// unchanged.
    /// </summary>
    private void _IsFriend(IParam param)
    {
        if(m_ownerEntity == null)
        {
            m_ownerEntity = CEntityManager.GetInstance().GetEntity(m_entity.GetOwnerId()) as CPlayer;
            if (m_ownerEntity != null)
            {
                m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, _IsFriend, this);
                m_ownerEntity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, _IsFriend, this);
            }
        }
        if (m_ownerEntity != null)
        {
            bool isFriend = CRole.GetInstance().DebuffAble(m_ownerEntity);
            if (!isFriend)
                LuaUITools.SetImageSprite(m_Fillimg, "ui_bar_main_1", "ui_common", true, true);
            else
                LuaUITools.SetImageSprite(m_Fillimg, "ui_bar_main_2", "ui_common", true, true);
        }
    }
    void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    void _ChangeRoleAttribute(IParam param)
    {
        _SetHPBar();
    }

    /// <summary>
    /// Sets the bar to current HP over max HP, so 250 of 1000 gives 0.25. When max HP is 0, the bar
    /// keeps its last value instead of dividing by zero. The 1.0f factor keeps the division in
    /// floating point.
    /// </summary>
    public void _SetHPBar()
    {
        if (m_entity.GetPropertyWithType(CDefender.EPropertyType.HP) != 0)
            m_progressBarHp.Value = m_entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) * 1.0f / m_entity.GetPropertyWithType(CDefender.EPropertyType.HP);
    }

    private void _PosUpdate(IParam obj)
    {
        if (m_isCameraPosChange == true)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector3.zero;
        Vector3 tmpVec;
        tmpVec = camera.WorldToScreenPoint(wPos);
        tmpVec.x = (tmpVec.x - scrWid * 0.5f) * stuiPoint;
        tmpVec.y = (tmpVec.y - scrHei * 0.5f) * stuiPoint;
        tmpVec.z = 0f;//unity的z大于0  就在相机前面 小于0 就在相机后面
        return tmpVec;
    }

    /// <summary>
    /// Escort listeners are removed one by one. Owner and global listeners are removed for this
    /// object as a whole, which also covers the camera and relationship subscriptions.
    /// </summary>
    private void CloseWnd(IParam obj)
    {
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        if(m_ownerEntity != null)
        {
            m_ownerEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        gameObject.SetActive(false);
        m_entity = null;
        m_ownerEntity = null;
    }

    void _GetColor()
    {
    }

    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1f)
        {
            if (canvasScaler != null)
            {
                // Blends the width and height ratios by matchWidthOrHeight. A 1280x720 reference
                // on a 1920x1080 screen with match 0.5 gives 0.5*(1280/1920) + 0.5*(720/1080) =
                // 0.6667.
                stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
            }
        }
    }
}
