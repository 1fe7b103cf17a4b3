// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer and the text layout types the UI uses
// (Unity 5 engine): they hold their values; nothing is drawn. TextGenerator lays text out in boxes
// sized from the font size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public bool overrideSorting { get; set; }
        public bool overridePixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int renderOrder { get { return sortingOrder; } }
        public int targetDisplay { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public bool isRootCanvas { get { Transform p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        public static void ForceUpdateCanvases() { if (willRenderCanvases != null) willRenderCanvases(); }
        public static Material GetDefaultCanvasMaterial() { return s_Default ?? (s_Default = new Material(Shader.Find("UI/Default"))); }
        static Material s_Default;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        float m_Alpha = 1f;
        readonly List<Material> m_Materials = new List<Material>();
        Texture m_Texture;
        Mesh m_Mesh;

        public bool cull { get; set; }
        /// <summary>
        /// hasMoved is always false and both depths are a fixed -1 here; in Unity they report
        /// whether the renderer moved and its depth in the canvas once the canvas has been batched.
        /// </summary>
        public bool hasMoved { get { return false; } }
        public int materialCount { get { return m_Materials.Count; } set { while (m_Materials.Count < value) m_Materials.Add(null); while (m_Materials.Count > value) m_Materials.RemoveAt(m_Materials.Count - 1); } }
        public int absoluteDepth { get { return -1; } }
        public int relativeDepth { get { return -1; } }
        public int popMaterialCount { get; set; }

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Alpha = alpha; }
        public float GetAlpha() { return m_Alpha; }
        public void SetMaterial(Material material, int index) { if (index >= m_Materials.Count) materialCount = index + 1; m_Materials[index] = material; }
        public void SetMaterial(Material material, Texture texture) { materialCount = Math.Max(materialCount, 1); m_Materials[0] = material; m_Texture = texture; }
        public Material GetMaterial() { return GetMaterial(0); }
        public Material GetMaterial(int index) { return index < m_Materials.Count ? m_Materials[index] : null; }
        /// <summary>
        /// SetPopMaterial, SetAlphaTexture and the rect clipping calls below do nothing in this
        /// stub, whereas Unity applies the material, the alpha texture and the clip rect when the
        /// canvas renders.
        /// </summary>
        public void SetPopMaterial(Material material, int index) { }
        public void SetTexture(Texture texture) { m_Texture = texture; }
        public Texture GetTexture() { return m_Texture; }
        public void SetAlphaTexture(Texture texture) { }
        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        public Mesh GetMesh() { return m_Mesh; }
        public void Clear() { m_Mesh = null; m_Texture = null; m_Materials.Clear(); }
        public void EnableRectClipping(Rect rect) { }
        public void DisableRectClipping() { }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;
        public Vector2 uv3;
        public Vector4 tangent;

        public static UIVertex simpleVert = new UIVertex
        {
            position = Vector3.zero, normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f),
            color = new Color32(255, 255, 255, 255), uv0 = Vector2.zero, uv1 = Vector2.zero
        };
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    // Lays text out line by line: each character is a box as wide as Font.GetCharacterInfo says, lines
    // break at '\n' and (with Wrap) at the extents' width. Rich text tags are skipped when measuring.
    public sealed class TextGenerator
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        Rect m_Extents;
        string m_LastText;
        TextGenerationSettings m_LastSettings;
        bool m_Valid;

        public TextGenerator() { }
        public TextGenerator(int initialCapacity) { }

        public IList<UIVertex> verts { get { return m_Verts; } }
        public IList<UICharInfo> characters { get { return m_Chars; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get { return m_Chars.Count; } }
        /// <summary>
        /// Always equal to characterCount, since nothing is truncated here; Unity leaves out
        /// characters cut off by the extents.
        /// </summary>
        public int characterCountVisible { get { return m_Chars.Count; } }
        public int lineCount { get { return m_Lines.Count; } }
        public Rect rectExtents { get { return m_Extents; } }
        /// <summary>
        /// Returns the requested size because resizeTextForBestFit is ignored; Unity resizes the
        /// text between resizeTextMinSize and resizeTextMaxSize to fit and reports the size it
        /// chose.
        /// </summary>
        public int fontSizeUsedForBestFit { get { return m_LastSettings.fontSize; } }

        public UIVertex[] GetVerticesArray() { return m_Verts.ToArray(); }
        public UICharInfo[] GetCharactersArray() { return m_Chars.ToArray(); }
        public UILineInfo[] GetLinesArray() { return m_Lines.ToArray(); }
        public void GetVertices(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(m_Verts); }
        public void GetCharacters(List<UICharInfo> characters) { characters.Clear(); characters.AddRange(m_Chars); }
        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }

        public void Invalidate() { m_Valid = false; }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            settings.generationExtents = Vector2.zero;
            Populate(str, settings);
            return m_Extents.width;
        }
        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            Populate(str, settings);
            return m_Extents.height;
        }

        /// <summary>
        /// The context is ignored; Unity uses it to log font errors against that object.
        /// </summary>
        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context) { return Populate(str, settings); }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            if (m_Valid && str == m_LastText && settings.Equals(m_LastSettings)) return true;
            m_LastText = str;
            m_LastSettings = settings;
            m_Valid = true;
            m_Verts.Clear(); m_Chars.Clear(); m_Lines.Clear();
            str = str ?? "";
            Font font = settings.font;
            int size = settings.fontSize > 0 ? settings.fontSize : (font != null ? font.fontSize : 14);
            float lineHeight = size * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f) * 1.15f;
            // Only the width of the extents is used: Truncate never drops lines past
            // generationExtents.y, and textAnchor, pivot and alignByGeometry are ignored, so text
            // always starts at the top left at 0,0, unlike Unity, which truncates and aligns
            // within the extents.
            float maxWidth = settings.horizontalOverflow == HorizontalWrapMode.Wrap && settings.generationExtents.x > 0f ? settings.generationExtents.x : float.MaxValue;
            float x = 0f, y = 0f, widest = 0f;
            m_Lines.Add(new UILineInfo { startCharIdx = 0, height = (int)lineHeight, topY = 0f });
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (settings.richText && ch == '<')
                {
                    int close = str.IndexOf('>', i);
                    if (close > i) { for (; i <= close; i++) m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, -y), charWidth = 0f }); i = close; continue; }
                }
                if (ch == '\n')
                {
                    m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, -y), charWidth = 0f });
                    widest = Math.Max(widest, x); x = 0f; y += lineHeight;
                    m_Lines.Add(new UILineInfo { startCharIdx = i + 1, height = (int)lineHeight, topY = -y });
                    continue;
                }
                CharacterInfo info;
                float w = size * 0.5f;
                if (font != null && font.GetCharacterInfo(ch, out info, size, settings.fontStyle)) w = info.advance;
                else if (ch >= 0x2E80) w = size;
                if (x + w > maxWidth && x > 0f)
                {
                    widest = Math.Max(widest, x); x = 0f; y += lineHeight;
                    m_Lines.Add(new UILineInfo { startCharIdx = i, height = (int)lineHeight, topY = -y });
                }
                m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, -y), charWidth = w });
                AddQuad(x, -y, w, size, settings.color);
                x += w;
            }
            widest = Math.Max(widest, x);
            m_Extents = new Rect(0f, -(y + lineHeight), widest, y + lineHeight);
            return true;
        }

        void AddQuad(float x, float top, float w, float h, Color color)
        {
            UIVertex v = UIVertex.simpleVert;
            v.color = color;
            v.position = new Vector3(x, top, 0f); m_Verts.Add(v);
            v.position = new Vector3(x + w, top, 0f); m_Verts.Add(v);
            v.position = new Vector3(x + w, top - h, 0f); m_Verts.Add(v);
            v.position = new Vector3(x, top - h, 0f); m_Verts.Add(v);
        }
    }
}
