// Stand-in for Unity 5's UnityEngine.UI.InputField (UnityEngine.UI.dll): holds its text, cut to
// characterLimit (0 = no limit); a change raises onValueChanged. The placeholder shows while the text is
// empty. There is no keyboard.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        private string m_Text = string.Empty;
        private int m_CharacterLimit = 0;
        private Graphic m_Placeholder;
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                // Only null and the length limit are handled here; Unity's setter also drops
                // characters that its character validation or single-line mode rejects.
                string newText = value ?? string.Empty;
                if (m_CharacterLimit > 0 && newText.Length > m_CharacterLimit)
                    newText = newText.Substring(0, m_CharacterLimit);
                if (m_Text == newText)
                    return;
                m_Text = newText;
                ShowPlaceholder();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                text = m_Text;
            }
        }

        public Graphic placeholder
        {
            get { return m_Placeholder; }
            set { m_Placeholder = value; ShowPlaceholder(); }
        }

        private void ShowPlaceholder()
        {
            if (m_Placeholder != null)
                m_Placeholder.enabled = m_Text.Length == 0;
        }
    }
}
