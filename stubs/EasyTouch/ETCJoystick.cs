// Stands in for Easy Touch Controls' ETCJoystick: an on-screen joystick. Nothing reads a real
// finger; a test sets the stick with SetAxis, and the joystick's Update raises the events a drag
// would: onTouchStart and onMoveStart when the stick leaves the centre, onMove each frame while
// it is out, onMoveEnd and onTouchUp when it comes back (or on OnUp).
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    public class OnMoveHandler : UnityEvent<Vector2> { }

    public OnMoveHandler onMove = new OnMoveHandler();
    public UnityEvent onMoveStart = new UnityEvent();
    public UnityEvent onMoveEnd = new UnityEvent();
    public UnityEvent onTouchStart = new UnityEvent();
    public UnityEvent onTouchUp = new UnityEvent();

    /// <summary>The stick's knob.</summary>
    public RectTransform thumb;
    public bool visible = true;
    public bool isOnDrag;

    Vector2 m_axis;
    bool m_moving;

    void Awake()
    {
        if (thumb == null)
        {
            GameObject knob = new GameObject("Thumb");
            knob.transform.SetParent(transform, false);
            thumb = knob.AddComponent<RectTransform>();
        }
    }

    /// <summary>Stand-in only: where the finger holds the stick, each axis from -1 to 1.</summary>
    public void SetAxis(Vector2 axis)
    {
        m_axis = new Vector2(Mathf.Clamp(axis.x, -1f, 1f), Mathf.Clamp(axis.y, -1f, 1f));
    }

    /// <summary>Lets the stick go back to the centre; real is true when the finger really left the screen.</summary>
    public void OnUp(bool real = true)
    {
        m_axis = Vector2.zero;
        isOnDrag = false;
        if (thumb != null)
            thumb.anchoredPosition = Vector2.zero;
        if (m_moving)
        {
            m_moving = false;
            onMoveEnd.Invoke();
            if (real)
                onTouchUp.Invoke();
        }
    }

    void Update()
    {
        bool out_ = m_axis.x != 0f || m_axis.y != 0f;
        if (out_ && !m_moving)
        {
            m_moving = true;
            isOnDrag = true;
            onTouchStart.Invoke();
            onMoveStart.Invoke();
        }
        if (out_ && m_moving)
        {
            if (thumb != null)
                thumb.anchoredPosition = m_axis;
            onMove.Invoke(m_axis);
        }
        else if (!out_ && m_moving)
        {
            OnUp(true);
        }
    }
}
