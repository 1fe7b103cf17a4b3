/*
 * Places a goods entity's name label on the screen-space UI over the entity's "HPPos" point. It
 * recolours the label by the goods colour and moves it when the entity, its model or the camera
 * moves. Init reads the parameter, positions the label, computes the canvas scale factor and
 * subscribes to events. CloseWnd unsubscribes and deactivates the object, which marks it free for
 * HangPointManager to hand out again.
 */
using UnityEngine;
using Tower;
using UnityEngine.UI;
using Data.Beans;

public class GoodHangPointWnd : MonoBehaviour
{
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private string m_name = string.Empty;
    private CEntity m_entity;
    private int m_id;
    public CanvasScaler canvasScaler;
    private GameObject Parasitifer;
    /// <summary>
    /// The starting value 1.001 exceeds 1, so the first calculateFix call with a scaler computes
    /// the real factor. Later calls recompute only while the value stays above 1.
    /// </summary>
    private float stuiPoint = 1.001f;
    private int scrWid;
    private int scrHei;
    private int m_wndId;
    /// <summary>
    /// Set by a camera move so that the next entity position or model event is skipped once.
    /// </summary>
    private bool m_isCameraPosChange = false;
    /// <summary>
    /// The parameter must be a CGoodEventParam and its entity a CGoods, or the casts throw. With a
    /// null entity nothing is set up or subscribed.
    /// </summary>
    public virtual void Init(IParam param)
    {
        StaticParam.CGoodEventParam p = (StaticParam.CGoodEventParam)param;
        m_name = p.m_name;
        m_entity = p.m_entity;
        m_isCameraPosChange = false;
        if (m_entity != null)
        {
            m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
            m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
            // The label stays hidden until _CameraChangePos or _PosUpdate shows it.
            m_txtRoleName.gameObject.SetActive(false);
            CMap2DGridGo obj = ((CGoods)m_entity).GetShowObj_();
            if (obj != null)
            {
                m_transform.anchoredPosition = WorldToScreenPoint(obj.GetPosition("HPPos", false));
            }
            calculateFix();
            m_txtRoleName.text = m_name;
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
            _changeName();
            // The flag was cleared above, so this call really positions and shows the label now.
            _PosUpdate(null);
        }
    }
    private void _changeName()
    {
        if (m_entity != null)
        {
            int color = ((CGoods)m_entity).GetColor();
            // The goods colour selects a global config row starting at 10221: colour 1 reads row
            // 10221, and colour 3 reads row 10223. The row's string is parsed as a hex colour
            // after a "#" prefix.
            string colorStr = ConfigBean.getBean<t_globalBean, int>(10221 + color - 1).t_string_param;
            Color temp = Color.white;
            ColorUtility.TryParseHtmlString("#" + colorStr, out temp);
            m_txtRoleName.color = temp;
            m_txtRoleName.text = m_name;
        }
    }
    private void _CameraChangePos(IParam obj)
    {
        if (m_entity != null)
        {
            m_isCameraPosChange = true;
            CMap2DGridGo mapObj_ = ((CGoods)m_entity).GetShowObj_();
            m_transform.anchoredPosition = WorldToScreenPoint(mapObj_.GetPosition("HPPos", false));
            m_txtRoleName.gameObject.SetActive(true);
        }
    }
    private void _PosUpdate(IParam obj)
    {
        // One entity event right after a camera move is consumed to clear the flag, and the
        // position is not updated for it.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        if (m_entity != null)
        {
            CMap2DGridGo mapObj_ = ((CGoods)m_entity).GetShowObj_();
            m_transform.anchoredPosition = WorldToScreenPoint(mapObj_.GetPosition("HPPos", false));
            m_txtRoleName.gameObject.SetActive(true);
        }
    }
    private void CloseWnd(IParam obj)
    {
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        }
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        // An inactive instance is what HangPointManager.FindUsable treats as available.
        gameObject.SetActive(false);
    }
    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1f && canvasScaler != null)
        {
            // The factor blends width and height ratios. With a 1920x1080 reference, a 960x540
            // screen and a match of 0.5, it is 0.5*2 + 0.5*2 = 2.
            stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }
    private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
            camera = Camera.main;
        if (camera == null)
            return Vector3.zero;
        Vector3 sPos = camera.WorldToScreenPoint(wPos);
        // The point is measured from the screen centre and scaled to canvas units. On a 960-wide
        // screen with factor 2, x = 720 gives (720 - 480) * 2 = 480.
        sPos.x = (sPos.x - scrWid * 0.5f) * stuiPoint;
        sPos.y = (sPos.y - scrHei * 0.5f) * stuiPoint;
        sPos.z = 0;
        return sPos;
    }
}
