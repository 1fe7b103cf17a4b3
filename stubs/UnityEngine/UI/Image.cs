// Stand-in for Unity 5's UnityEngine.UI.Image and RawImage (UnityEngine.UI.dll): hold the sprite or
// texture, the fill amount and the alpha threshold for clicks. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        private Sprite m_Sprite;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                    return;
                m_Sprite = value;
                SetVerticesDirty();
            }
        }

        // Kept between 0 and 1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                m_FillAmount = Mathf.Clamp01(value);
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// The value is only stored, and nothing in this stub tests clicks against it; Unity's
        /// Image ignores clicks on sprite pixels whose alpha is below it.
        /// </summary>
        public float eventAlphaThreshold { get; set; }

        public float minWidth
        {
            get { return 0f; }
        }

        public float preferredWidth
        {
            get { return m_Sprite != null ? m_Sprite.rect.width : 0f; }
        }

        public float minHeight
        {
            get { return 0f; }
        }

        public float preferredHeight
        {
            get { return m_Sprite != null ? m_Sprite.rect.height : 0f; }
        }

        // Sizes the rectangle to the sprite's size in pixels.
        public virtual void SetNativeSize()
        {
            if (m_Sprite == null || rectTransform == null)
                return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
            SetVerticesDirty();
        }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value)
                    return;
                m_Texture = value;
                SetVerticesDirty();
            }
        }
    }
}
