/*
 * Keeps one overhead panel that is reused for whichever monster is selected. Init caches child
 * references once and subscribes _ReOpen to the global MonsterSelect event, so each selection
 * rebinds the panel to the new monster. Binding writes name and level and the HP fill, recomputes
 * the scale factor, and subscribes position and HP listeners. CloseWnd unbinds the monster and
 * parks the panel off-screen, with m_Hide set, instead of deactivating it. Projection is done
 * locally with Camera.main, relative to the screen center and scaled by stuiPoint.
 */
using UnityEngine;
using Tower;
using UnityEngine.UI;

public class MonsterHangPointWnd : MonoBehaviour {
    private ZUIImage m_Fillimg;
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private GameObject m_proBarHp;



    CMonster m_entity;

    int m_id;

    private int scrWid;
    private int scrHei;

    public CanvasScaler canvasScaler;
    private float stuiPoint = 1.001f;
    private bool m_isCameraPosChange;
    /// <summary>
    /// True after CloseWnd; the camera and position handlers do nothing while it is set, since
    /// m_entity is null then.
    /// </summary>
    private bool m_Hide;

    /// <summary>
    /// The null checks make repeated Init calls skip the child searches; param must be a
    /// CMonsterSelectParam.
    /// </summary>
    public virtual void Init(IParam param)
    {
        if (m_Fillimg == null)
        {
            m_Fillimg = transform.FindChild("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        }
        if (m_transform == null)
        {
            m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        }
        if (m_txtRoleName == null)
        {
            m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        }
        if (m_proBarHp == null)
        {
            m_proBarHp = transform.FindChild("WindowContent/hang/HP").gameObject;
        }

        _ReOpen(param);
        Global.g_eventDispatcher.AddEventListener(EEventID.MonsterSelect, _ReOpen, this);
    }

    void _ReOpen(IParam data)
    {
        // Unity's overloaded equality makes this true once the component is destroyed while the
        // global listener is still registered.
        if (this == null)
        {
            return;
        }

        StaticParam.CMonsterSelectParam cParam = (StaticParam.CMonsterSelectParam)data;

        CEntity _entity = CEntityManager.GetInstance().GetEntity(cParam.m_MonsterEntId);
        // A null entity stays null and closes the panel; an entity that is not a CMonster makes
        // this cast throw.
        CMonster entity = (CMonster)_entity;
        if (entity != null)
        {
            // Selecting the same monster again changes nothing and adds no listeners.
            if (entity == m_entity)
            {
                return;
            }
            if (m_entity != null)
            {
                m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
                m_entity = null;
            }
            // These listeners are removed before they are added again below, so repeated
            // selections do not stack them.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_Hide = false;
            m_entity = entity;

            // Shows the monster's name with its level in parentheses, e.g. "Wolf(12)".
            m_txtRoleName.text = m_entity.GetName() + "(" + m_entity.GetLevel() + ")";
            _SetHPBar();
            // Must run before positioning, because WorldToScreenPoint uses scrWid, scrHei and
            // stuiPoint.
            calculateFix();
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveMonsterHangPoint, CloseWnd, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
            // The local role's movement also moves the panel, because the projection changes when
            // the player moves.
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        }
        else
        {
            //选中的怪物不存在时关闭
            this.CloseWnd(null);
        }
    }



    void _ChangeRoleAttribute(IParam param)
    {
        StaticParam.CChangeHpParam cParam = param as StaticParam.CChangeHpParam;
        if (cParam.m_MaxHp != 0)
        {
            // Writes fillAmount directly; a max of 0 leaves it unchanged.
            m_Fillimg.fillAmount = (float)cParam.m_Hp / (float)(cParam.m_MaxHp);
        }
    }

    void _CameraChangePos(IParam param)
    {
        if (!m_Hide)
        {
            m_isCameraPosChange = true;
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        }
    }

    void _PosUpdate(IParam param)
    {
        if (!m_Hide)
        {
            if (m_isCameraPosChange)
            {
                m_isCameraPosChange = false;
                return;
            }

            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        }

    }

    public void _SetHPBar()
    {
        if (m_entity.GetPropertyWithType(CDefender.EPropertyType.HP) != 0)
        {
            m_Fillimg.fillAmount = (float)m_entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) / (float)(m_entity.GetPropertyWithType(CDefender.EPropertyType.HP));
        }
    }

    /// <summary>
    /// The global MonsterSelect listener stays, so the next selection reopens the panel; the role's
    /// position listener stays too, but m_Hide blocks it.
    /// </summary>
    private void CloseWnd(IParam param)
    {
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            m_entity = null;
        }

        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        m_Hide = true;
        // Parks the panel far outside the canvas instead of deactivating it.
        m_transform.anchoredPosition = new Vector2(float.MinValue, float.MinValue);

    }

    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;

        // stuiPoint starts at 1.001, so the factor is computed only while it exceeds 1. For
        // example, match 0 with reference width 1280 on a 1920 screen gives about 0.667, which
        // then stays fixed.
        if (stuiPoint > 1f && canvasScaler != null)
        {
            stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid)
                    + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }

    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {

        // If no camera is passed or found, the panel goes to the canvas center.
        if (camera == null)
            camera = Camera.main;

        if (camera == null)
            return Vector3.zero;

        var point = camera.WorldToScreenPoint(wPos);
        // Measured from the screen center; a point at x 1200 on a 1920-wide screen with factor
        // 0.667 gives (1200-960)*0.667 = 160.
        point.x = (point.x - scrWid * 0.5f) * stuiPoint;
        point.y = (point.y - scrHei * 0.5f) * stuiPoint;
        point.z = 0;
        return point;
    }
}
