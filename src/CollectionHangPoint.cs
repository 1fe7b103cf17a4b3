/*
 * Keeps a name label pinned on screen above an entity's "HPPos" point. Init reads the entity and
 * name from its parameter, computes the screen-to-canvas scale, places the label, and subscribes
 * to entity removal, entity move, model change and global camera-move events. Each of these events
 * except removal re-runs WorldToScreenPoint to reposition the label, but the first entity move
 * after a camera move is skipped. CloseWnd unsubscribes, hides the object and drops the entity.
 */
using Tower;
using UnityEngine;

public class CollectionHangPoint : MonoBehaviour {

    private GameObject Parasitifer;//宿主
    private RectTransform m_transform;//UIText Transform    
    ZUIText m_txtRoleName;//名字
    private GameObject m_proBarHp;//hp
    ZUIProgressBar m_progressBarHp;//hp
    private CEntity m_entity;//entity
    private string m_name = string.Empty;
    private int m_id;
    /// <summary>
    /// Starts just above 1 so calculateFix can tell that no scale has been computed yet; if
    /// canvasScaler is null it stays 1.001.
    /// </summary>
    private float stuiPoint = 1.001f;
    private int scrWid;
    private int scrHei;
    private bool m_flag;
    private float m_time;
    private float m_totalTime;
    /// <summary>
    /// Set by a camera move so that the next entity-position event is ignored once.
    /// </summary>
    private bool m_isCameraPosChange;
    public UnityEngine.UI.CanvasScaler canvasScaler;

    /// <summary>
    /// param must be a CNPCHangPointParam whose obj is a CEntity. calculateFix has to run before
    /// the first WorldToScreenPoint so that the screen size and scale are set.
    /// </summary>
    public void Init(int id, IParam param)
    {
        CNPCHangPointParam par = (param as CNPCHangPointParam);
        m_entity = par.obj as CEntity;
        m_name = par.npcName;
        m_id = id;
        m_isCameraPosChange = false;
        calculateFix();
        m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        m_txtRoleName.text = m_name;
        m_flag = true;
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
    }

    void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    public void Update()
    { }

    private void _PosUpdate(IParam obj)
    {
        if(m_isCameraPosChange == true)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    /// <summary>
    /// Converts a world point to offsets from the screen centre in canvas units. With a 1920-wide
    /// screen and a scale of 0.6667, screen x 1440 becomes (1440 - 960) * 0.6667 = 320. Returns
    /// zero when there is no main camera.
    /// </summary>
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

    private void CloseWnd(IParam obj)
    {
        m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        gameObject.SetActive(false);
        m_entity = null;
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
                stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
            }
        }
    }
}
