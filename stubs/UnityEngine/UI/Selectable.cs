// Stand-in for Unity 5's UnityEngine.UI.Selectable, SpriteState and Button (UnityEngine.UI.dll): a
// control that can be switched off with interactable and is selected when pressed; a Button runs
// onClick when it is clicked while active and interactable.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    // Pressing an interactable one selects it in the current EventSystem.
    public class Selectable : UIBehaviour, IPointerDownHandler
    {
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic { get; set; }

        public SpriteState spriteState { get; set; }

        public virtual bool IsInteractable()
        {
            return m_Interactable;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsInteractable() && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject);
        }

        protected override void Awake()
        {
            base.Awake();
            if (targetGraphic == null)
                targetGraphic = GetComponent<Graphic>();
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            m_OnClick.Invoke();
        }
    }
}
