// Stand-in for Unity 5's UnityEngine.UI.Toggle and ToggleGroup (UnityEngine.UI.dll): a click flips
// isOn, a change raises onValueChanged, and a toggle switched on in a group switches the others off.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                // The last toggle on in a group that may not be empty stays on.
                if (!value && m_Group != null && !m_Group.allowSwitchOff && m_Group.OnlyToggleOn(this))
                    value = true;
                if (m_IsOn == value)
                    return;
                m_IsOn = value;
                if (m_IsOn && m_Group != null)
                    m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group == value)
                    return;
                if (m_Group != null)
                    m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group == null)
                    return;
                m_Group.RegisterToggle(this);
                if (m_IsOn)
                    m_Group.NotifyToggleOn(this);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            isOn = !isOn;
        }

        // A toggle takes part in its group while it is enabled.
        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group != null)
                m_Group.RegisterToggle(this);
        }

        protected override void OnDisable()
        {
            if (m_Group != null)
                m_Group.UnregisterToggle(this);
            base.OnDisable();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get; set; }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
                m_Toggles.Add(toggle);
        }

        public void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        // Switches every other toggle of the group off.
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in m_Toggles.ToArray())
            {
                if (other != toggle)
                    other.isOn = false;
            }
        }

        internal bool OnlyToggleOn(Toggle toggle)
        {
            return toggle.isOn && !m_Toggles.Exists(t => t != toggle && t.isOn);
        }
    }
}
