// Stand-in for Unity 5's UnityEngine.UI.Text (UnityEngine.UI.dll): holds its string and font settings;
// its preferred size comes from the engine stand-in's TextGenerator. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        protected bool m_DisableFontTextureRebuiltCallback = false;

        private string m_Text = string.Empty;
        private Font m_Font;
        private int m_FontSize = 14;
        private FontStyle m_FontStyle = FontStyle.Normal;
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        private bool m_RichText = true;
        private float m_LineSpacing = 1f;
        private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                // Unlike Unity, which also calls SetLayoutDirty when the text changes, this stub
                // marks only the vertices dirty, and so do the setters below.
                SetVerticesDirty();
            }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; SetVerticesDirty(); }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; SetVerticesDirty(); }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; SetVerticesDirty(); }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; SetVerticesDirty(); }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { m_RichText = value; SetVerticesDirty(); }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { m_LineSpacing = value; SetVerticesDirty(); }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { m_HorizontalOverflow = value; SetVerticesDirty(); }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return m_VerticalOverflow; }
            set { m_VerticalOverflow = value; SetVerticesDirty(); }
        }

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.font = m_Font;
            settings.fontSize = m_FontSize;
            settings.fontStyle = m_FontStyle;
            settings.lineSpacing = m_LineSpacing;
            settings.richText = m_RichText;
            settings.textAnchor = m_Alignment;
            settings.color = color;
            // This stub fixes the scale at 1, while Unity uses pixelsPerUnit and also copies the
            // rectangle's pivot.
            settings.scaleFactor = 1f;
            settings.horizontalOverflow = m_HorizontalOverflow;
            settings.verticalOverflow = m_VerticalOverflow;
            settings.generationExtents = extents;
            return settings;
        }

        public virtual float minWidth
        {
            get { return 0f; }
        }

        public virtual float preferredWidth
        {
            // Unity divides both preferred sizes by pixelsPerUnit and takes the wrap width from
            // the pixel-adjusted rectangle; this stub does neither.
            get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)); }
        }

        public virtual float minHeight
        {
            get { return 0f; }
        }

        // Wrapped to the rectangle's width.
        public virtual float preferredHeight
        {
            get
            {
                Vector2 extents = new Vector2(rectTransform == null ? 0f : rectTransform.rect.width, 0f);
                return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(extents));
            }
        }

        // The generator's character boxes, placed from the rectangle's top left corner.
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Unity returns early when no font is set and clears vh before adding quads; this stub
            // does neither, so reusing one helper appends the quads again.
            Rect r = rectTransform.rect;
            cachedTextGenerator.Populate(m_Text, GetGenerationSettings(r.size));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            Vector3 corner = new Vector3(r.xMin, r.yMax, 0f);
            for (int i = 0; i + 3 < verts.Count; i += 4)
            {
                int start = vh.currentVertCount;
                for (int k = 0; k < 4; k++)
                {
                    UIVertex v = verts[i + k];
                    v.position += corner;
                    vh.AddVert(v);
                }
                vh.AddTriangle(start, start + 1, start + 2);
                vh.AddTriangle(start + 2, start + 3, start);
            }
        }
    }
}
