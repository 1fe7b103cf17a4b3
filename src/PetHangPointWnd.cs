/*
 * Keeps a pet's name label pinned over the pet's "HPPos" point and in sync with the pet's state.
 * Init looks up the entity, positions and colours the label, then subscribes to the pet's removal,
 * position, model and show-mode events and to the global camera-move and rename events. Each
 * handler re-derives the screen position or text from the entity. The camera and position handlers
 * share m_isCameraPosChange, and CloseWnd undoes the subscriptions and hides the object. Update
 * separately blanks or restores the text whenever the pet's blood visibility flips.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pet消息
/// </summary>

public class PetHangPointWnd : MonoBehaviour
{
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private string m_name = string.Empty;
    private CEntity m_entity;
    private int m_id;
    private bool m_isCameraPosChange;
    public CanvasScaler canvasScaler;
    private GameObject Parasitifer;
    private int scrWid;
    private int scrHei;
    double m_wndId;
    private float stuiPoint = 1.001f;
    /// <summary>
    /// Last blood-visibility value seen by Update; it starts false, so a pet that is visible on the
    /// first frame gets its name written back.
    /// </summary>
    private bool m_bVisiable;

    public virtual void Init(Tower.IParam param)
    {
        Tower.StaticParam.CPetEventParam data = (Tower.StaticParam.CPetEventParam)param;
        m_name = data.m_name;
        m_id = data.m_entityId;
        m_isCameraPosChange = false;
        m_entity = Tower.CEntityManager.GetInstance().GetEntity(m_id);

        // With no entity, CloseWnd only removes global listeners that were never added and
        // deactivates this object.
        if (m_entity == null)
        {
            CloseWnd(null);
            return;
        }

        m_transform = transform.FindChild("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.FindChild("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        // The label stays hidden until _changeName sets its colour and text and reactivates it.
        m_txtRoleName.gameObject.SetActive(false);
        m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        m_txtRoleName.text = m_name;

        m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.EntityModelChange, _PosUpdate, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.CameraChangePos_Event, _CameraChangePos, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.PetChangeName, _PetChangeName, this);
        _changeName(data.m_templateId);

        m_transform.gameObject.SetActive(true);
        // Applies the current show mode before listening for changes, so a pet that is already
        // hidden opens hidden.
        _OnIsShow(null);
        m_entity.GetEventDispatcher().AddEventListener(Tower.EEventID.OnEntityShowModeChanged, _OnIsShow, this);
    }

    private void _OnIsShow(Tower.IParam obj)
    {
        if (!m_entity.IsShowMode)
        {
            this.m_transform.gameObject.SetActive(false);
            return;
        }
        if (!this.m_transform.gameObject.activeSelf)
        {
            this.m_transform.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if (m_entity != null && m_entity is Tower.CPet)
        {
            bool isVis = (m_entity as Tower.CPet).IsBloodVisiable();

            // Acts only on a change, so the text is not rewritten every frame.
            if (m_bVisiable != isVis)
            {
                if (!isVis)
                {
                    if (m_txtRoleName != null)
                    {
                        m_txtRoleName.text = string.Empty;
                    }
                }
                else
                {
                    if (m_txtRoleName != null)
                    {
                        m_txtRoleName.text = m_name;
                    }
                }

                m_bVisiable = isVis;
            }
        }
    }

    private void _PetChangeName(Tower.IParam data)
    {
        Tower.StaticParam.CPetEventParam petEventParam = (Tower.StaticParam.CPetEventParam)data;

        int petId = petEventParam.m_entityId;

        // PetChangeName arrives through the global dispatcher to every open pet window, so events
        // for other entities are ignored.
        if (petId != m_entity.GetEntityID())
        {
            return;
        }

        m_name = petEventParam.m_name;
        _changeName(petEventParam.m_templateId);
    }

    private void _changeName(int petId)
    {
        // Looks up the config by template id, not entity id. If no bean is found, the previous
        // colour is kept but the text is still refreshed.
        t_petBean bean = ConfigBean.getBean<t_petBean, int>(petId);

        if (bean != null)
        {
            m_txtRoleName.color = EntityToLuaTools.ParseColorFromHexString(bean.t_pet_color);
        }

        m_txtRoleName.text = m_name;

        m_txtRoleName.gameObject.SetActive(true);
    }

    private void _CameraChangePos(Tower.IParam obj)
    {
        // The flag makes the next _PosUpdate return once without moving the label, because this
        // call has already placed it.
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        m_txtRoleName.gameObject.SetActive(true);
    }

    private void _PosUpdate(Tower.IParam obj)
    {
        // For example, a camera move sets the flag. The following EntityChangePos_Event clears it
        // and returns, and the event after that repositions normally.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = (Vector2)WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        m_txtRoleName.gameObject.SetActive(true);
    }

    private void CloseWnd(Tower.IParam obj)
    {
        if (m_entity != null)
        {
            // Entity-side listeners, including the show-mode one, are removed by owner object in
            // one call. The global ones below are removed one by one.
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        Tower.Global.g_eventDispatcher.RemoveEventListener(Tower.EEventID.CameraChangePos_Event, _CameraChangePos, this);
        Tower.Global.g_eventDispatcher.RemoveEventListener(Tower.EEventID.PetChangeName, _PetChangeName, this);

        gameObject.SetActive(false);
    }

    private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        // Delegates to the shared HangPointManager conversion, passing a null camera through
        // unchanged.
        return HangPointManager.GetInstance().WorldToScreenPoint(wPos, camera);
    }

}
