/*
 * Shows a name plate over a scene entity: its name, the bangName text, the VIP digits and a title
 * icon, with the HP bar hidden. Init reads the param, fills the widgets, and places the plate by
 * projecting the entity's HP anchor through the main camera. It then subscribes to the entity's
 * move, model-change and removal events and to the global camera-move event. Move events re-run
 * the same projection. CloseWnd unregisters all four listeners and closes the window. The flag
 * m_isCameraPosChange is shared by the two move handlers, so the first entity update after a
 * camera move is skipped.
 */
using Data.Beans;
using Tower;
using UnityEngine;
using UnityEngine.UI;

public class NPCHangPoint : MonoBehaviour
{
    private ZUIImage m_Fillimg;
    private GameObject Parasitifer;
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private ZUIText m_txtBangName;
    private ZUIImage m_imgchengHao;
    private GameObject m_proBarHp;
    private string bangName;
    private string m_name = string.Empty;
    private CEntity m_entity;
    private int m_id;
    private int scrWid;
    private int scrHei;
    /// <summary>
    /// A value above 1 marks the factor as not yet computed; calculateFix replaces it only while it
    /// is above 1 and canvasScaler is set, otherwise positions are scaled by 1.001.
    /// </summary>
    private float stuiPoint = 1.001f;
    private int m_title;
    private int m_vip;
    public CanvasScaler canvasScaler;
    /// <summary>
    /// Set by _CameraChangePos and cleared by the next _PosUpdate, which then skips its own
    /// repositioning once.
    /// </summary>
    private bool m_isCameraPosChange;

    public void Init(int id, Tower.IParam param)
    {
        var npcHangInfo = param as CNPCHangPointParam;
        m_entity = npcHangInfo.obj as CEntity;
        m_name = npcHangInfo.npcName;
        m_id = id;
        bangName = npcHangInfo.bangName;
        m_vip = npcHangInfo.vip;
        m_isCameraPosChange = false;

        // Returns before any listener is added, so CloseWnd can never fire for this plate; the
        // window is closed directly instead.
        if (m_entity == null)
        {
            Debug.Log("statue hang point is null");
            LuaBrigde.GetInstance().CloseWindw(m_id);
            return;
        }

        // Must run before the first WorldToScreenPoint call, because it fills scrWid and scrHei,
        // which are zero until then.
        calculateFix();

        var vipImg = this.transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/imgVIPZi").gameObject;
        var leftImg = this.transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel")
            .GetComponent<ZUIImage>();
        var rightImg = this.transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel1")
            .GetComponent<ZUIImage>();

        // VIP 0 hides all three parts, 10 and above splits into tens and units (23 gives "2" and
        // "3"), and 1 to 9 uses only the left digit.
        if (m_vip == 0)
        {
            vipImg.gameObject.SetActive(false);
            leftImg.gameObject.SetActive(false);
            rightImg.gameObject.SetActive(false);
        }
        else if (m_vip > 9)
        {
            vipImg.gameObject.SetActive(true);
            leftImg.gameObject.SetActive(true);
            rightImg.gameObject.SetActive(true);
            LuaUITools.SetImageSprite(leftImg, (m_vip / 10).ToString(), "ui_common", true);
            LuaUITools.SetImageSprite(rightImg, (m_vip % 10).ToString(), "ui_common", true);
        }
        else
        {
            vipImg.gameObject.SetActive(true);
            leftImg.gameObject.SetActive(true);
            rightImg.gameObject.SetActive(false);
            LuaUITools.SetImageSprite(leftImg, m_vip.ToString(), "ui_common", true);
        }

        m_Fillimg = transform.FindChild("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName/txtRoleName/txtRoleName")
            .GetComponent<ZUIText>();
        m_txtBangName = transform.FindChild("WindowContent/hang/imgbangpainame").GetComponent<ZUIText>();
        m_proBarHp = transform.FindChild("WindowContent/hang/HP").gameObject;
        // Looked up only when not cached yet, so a second Init reuses the earlier reference.
        if (m_imgchengHao == null)
        {
            m_imgchengHao = transform.FindChild("WindowContent/hang/imgchengHao").GetComponent<ZUIImage>();
        }

        // Statues supply their own HP position; every other entity uses the "HPPos" point of its
        // shown object.
        if (m_entity is CStatue)
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(((CStatue) m_entity).GetHpPosition());
        }
        else
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        }

        m_proBarHp.SetActive(false);

        // When the name is null or empty the text keeps whatever active state it already had.
        if (bangName != null && bangName != string.Empty)
        {
            m_txtBangName.gameObject.SetActive(true);
            m_txtBangName.text = bangName;
        }

        m_txtRoleName.text = m_name;

        // Each listener is registered with this as owner, and CloseWnd removes the same four with
        // the same arguments.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);

        m_title = npcHangInfo.title;
        // Reads m_title, so the assignment above must come first.
        _OnUpdateTitle();
    }

    /// <summary>
    /// -1 hides the icon. Any other value is looked up as a title config bean; a missing bean also
    /// hides it, and a found one passes both of its icon fields to the sprite setter.
    /// </summary>
    private void _OnUpdateTitle()
    {
        if (m_title == -1)
        {
            m_imgchengHao.gameObject.SetActive(false);
        }
        else
        {
            t_titleBean titBean = ConfigBean.getBean<t_titleBean, int>(m_title);
            if (titBean != null)
            {
                m_imgchengHao.gameObject.SetActive(true);
                LuaUITools.SetImageSprite(m_imgchengHao, titBean.t_title_icon, titBean.t_title_bigicon, true);
            }
            else
            {
                m_imgchengHao.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Places the plate immediately and sets the flag so the next entity move event does not place
    /// it a second time.
    /// </summary>
    void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        if (m_entity is CStatue)
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(((CStatue) m_entity).GetHpPosition());
        }
        else
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        }
    }
    /// <summary>
    /// When a camera move was just handled, this call is dropped once and the flag is cleared;
    /// otherwise the plate follows the entity.
    /// </summary>
    void _PosUpdate(IParam obj)
    {
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }

        if (m_entity is CStatue)
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(((CStatue) m_entity).GetHpPosition());
        }
        else
        {
            m_transform.anchoredPosition =
                WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        }
    }

    /// <summary>
    /// Turns a world point into canvas coordinates centred on the screen: the pixel position minus
    /// half the screen, times stuiPoint. On a 1920x1080 screen, pixel (1440, 540) with factor 1
    /// gives (480, 0). With no camera it returns zero, which is the screen centre.
    /// </summary>
    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }

        if (camera == null)
        {
            return Vector3.zero;
        }

        Vector3 v3 = camera.WorldToScreenPoint(wPos);
        v3.x = (v3.x - scrWid * 0.5f ) * stuiPoint;
        v3.y = (v3.y - scrHei * 0.5f ) * stuiPoint;
        v3.z = 0;
        return v3;
    }

    /// <summary>
    /// Unhooks all four listeners before closing the window, then drops the entity reference.
    /// </summary>
    void CloseWnd(IParam obj)
    {
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        LuaBrigde.GetInstance().CloseWindw(m_id);
        m_entity = null;
    }

    void _GetColor()
    {
    }

    /// <summary>
    /// Blends the reference-to-screen ratios by matchWidthOrHeight, as the canvas scaler does. With
    /// reference 1280x720, a 1920x1080 screen and match 0.5: 0.5*(1280/1920) + 0.5*(720/1080) ≈
    /// 0.667.
    /// </summary>
    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1 && canvasScaler != null)
        {
            stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) +
                        canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }
}
