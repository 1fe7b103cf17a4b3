// Stand-in for Unity 5's UnityEngine.UI.ScrollRect (UnityEngine.UI.dll): holds the scroll position
// (0..1 on each axis; vertical 1 is the top) and moves it when dragged, by the pointer's movement over
// the part of the content that does not fit in the view; after a drag it glides on and slows down.
// A change raises onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private const float DecelerationRate = 0.135f;

        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        private Vector2 m_Velocity;
        private bool m_Dragging;
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private bool m_Horizontal = true;
        private bool m_Vertical = true;

        public RectTransform content { get; set; }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set { SetNormalizedPosition(value); }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(new Vector2(value, m_NormalizedPosition.y)); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { SetNormalizedPosition(new Vector2(m_NormalizedPosition.x, value)); }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // Any pointer button starts a drag here, while Unity's ScrollRect starts dragging only
            // for the left button.
            if (!IsActive())
                return;
            m_Dragging = true;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !m_Dragging)
                return;
            ScrollBy(eventData.delta);
            if (Time.deltaTime > 0f)
                m_Velocity = eventData.delta / Time.deltaTime;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }

        protected virtual void LateUpdate()
        {
            if (m_Dragging || m_Velocity == Vector2.zero)
                return;
            ScrollBy(m_Velocity * Time.deltaTime);
            m_Velocity *= Mathf.Pow(DecelerationRate, Time.deltaTime);
            if (m_Velocity.magnitude < 1f)
                m_Velocity = Vector2.zero;
        }

        // Content moved by a distance in the view's units.
        private void ScrollBy(Vector2 distance)
        {
            RectTransform view = GetComponent<RectTransform>();
            if (content == null || view == null)
                return;
            Vector2 hidden = content.rect.size - view.rect.size;
            Vector2 position = m_NormalizedPosition;
            if (horizontal && hidden.x > 0f)
                position.x -= distance.x / hidden.x;
            if (vertical && hidden.y > 0f)
                position.y -= distance.y / hidden.y;
            SetNormalizedPosition(position);
        }

        private void SetNormalizedPosition(Vector2 value)
        {
            // The position always stays within 0..1 here, as with Unity's Clamped movement type;
            // Unity's default, Elastic, lets a drag pass the ends and springs back afterwards.
            value = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
            if (value == m_NormalizedPosition)
                return;
            m_NormalizedPosition = value;
            m_OnValueChanged.Invoke(value);
        }
    }
}
