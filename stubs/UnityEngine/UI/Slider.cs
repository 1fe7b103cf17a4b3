// Stand-in for Unity 5's UnityEngine.UI.Slider and Scrollbar (UnityEngine.UI.dll): a value kept in its
// range; a change raises onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        private float m_MinValue = 0f;
        private float m_MaxValue = 1f;
        private bool m_WholeNumbers = false;
        private float m_Value = 0f;
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; Set(m_Value); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; Set(m_Value); }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set { m_WholeNumbers = value; Set(m_Value); }
        }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        private void Set(float input)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
                newValue = Mathf.Round(newValue);
            if (m_Value == newValue)
                return;
            // Unlike Unity's Slider, which also moves its fill and handle here, this stub only
            // stores the value and raises the event.
            m_Value = newValue;
            m_OnValueChanged.Invoke(newValue);
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        private float m_Value = 0f;
        private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public ScrollEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        // Kept between 0 and 1.
        public float value
        {
            get { return m_Value; }
            set
            {
                // Unity's Scrollbar also snaps to numberOfSteps and moves its handle, while this
                // stub only clamps.
                float newValue = Mathf.Clamp01(value);
                if (m_Value == newValue)
                    return;
                m_Value = newValue;
                m_OnValueChanged.Invoke(newValue);
            }
        }
    }
}
