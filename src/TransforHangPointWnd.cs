/*
 * Pins a destination label (m_Goto) over an entity's "HPPos" point and follows the entity and the
 * camera. Unlike the pet window, it converts positions itself: screen pixels are shifted to be
 * relative to the screen centre and scaled by stuiPoint. calculateFix derives stuiPoint from the
 * CanvasScaler and caches the screen size. Event handlers share m_isCameraPosChange so that a
 * camera move suppresses the next position update, and CloseWnd removes each listener it added.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransforHangPointWnd : MonoBehaviour
{
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private string m_Goto = string.Empty;
    private CEntity m_entity;
    private int m_id;
    private bool m_isCameraPosChange = false;//避免没用相机控制，就调用 _CameraChangePos
    public CanvasScaler canvasScaler;
    private GameObject Parasitifer;
    private int scrWid;
    private int scrHei;
    int m_wndId;
    /// <summary>
    /// Values above 1 mean the scale has not been computed yet.
    /// </summary>
    private float stuiPoint = 1.001f;
    public virtual void Init(Tower.IParam param)
    {
        Tower.StaticParam.CTransforEventParam transData = (Tower.StaticParam.CTransforEventParam)param;
        m_Goto = transData.m_Goto;
        m_entity = Tower.CEntityManager.GetInstance().GetEntity(transData.m_entityId);
        m_isCameraPosChange = false;

        // A missing entity leaves every field unset and registers nothing.
        if (m_entity != null)
        {
            m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
            m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
            m_txtRoleName.gameObject.SetActive(false);
            Tower.CEntityGo details = m_entity.GetShowObj();
            m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(details.GetPosition("HPPos"));
            calculateFix();
            m_txtRoleName.text = m_Goto;
            m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.EntityModelChange, _PosUpdate, this);
            Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.CameraChangePos_Event, _CameraChangePos, this);
            // Runs after calculateFix, so this placement uses the cached screen size and computed
            // scale.
            _PosUpdate(null);
        }

    }

    private void _CameraChangePos(Tower.IParam obj)
    {
        if (m_entity != null)
        {
            m_isCameraPosChange = true;
            Tower.CEntityGo details = m_entity.GetShowObj();
            m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(details.GetPosition("HPPos"));
            m_txtRoleName.gameObject.SetActive(true);
        }
    }

    private void _PosUpdate(Tower.IParam obj)
    {
        if (m_isCameraPosChange)
        {
            // Skips one update right after a camera move, since _CameraChangePos has already
            // placed the label.
            m_isCameraPosChange = false;
            return;
        }
        if (m_entity != null)
        {
            Tower.CEntityGo details = m_entity.GetShowObj();
            m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(details.GetPosition("HPPos"));
            m_txtRoleName.gameObject.SetActive(true);
        }
    }

    private void CloseWnd(Tower.IParam obj)
    {
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListener(Tower.EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().RemoveEventListener(Tower.EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().RemoveEventListener(Tower.EEventID.EntityModelChange, _PosUpdate, this);
        }


        Tower.Global.g_eventDispatcher.RemoveEventListener(Tower.EEventID.CameraChangePos_Event, _CameraChangePos, this);

        gameObject.SetActive(false);
    }

    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;

        // Recomputes only while the sentinel is above 1 and a scaler is assigned. The result is
        // the reference-to-screen ratio blended by matchWidthOrHeight. For example, with a
        // 1280x720 reference, a 1920x1080 screen and match 0.5, the result is 0.5·0.667+0.5·0.667
        // ≈ 0.667.
        if (stuiPoint > 1.0f && canvasScaler != null)
        {
            stuiPoint = ((1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei));
        }
    }

    private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        // With no camera available, the label is anchored at the centre.
        if (camera == null)
        {
            return Vector3.zero;
        }
        Vector3 screenPos = camera.WorldToScreenPoint(wPos);
        // For example, with x=1500 on a 1920-wide screen and stuiPoint 0.667, this gives
        // (1500−960)·0.667 ≈ 360 canvas units right of centre.
        screenPos.x = ((screenPos.x - scrWid * 0.5f) * stuiPoint);
        screenPos.y = ((screenPos.y - scrHei * 0.5f) * stuiPoint);
        // Depth is dropped because callers cast to Vector2 for anchoredPosition.
        screenPos.z = 0;
        return screenPos;
    }

}
