// Stand-in for Unity 5's asset classes (TextAsset, Texture, Texture2D, RenderTexture, Sprite, Material,
// Shader, Font, Mesh, AudioClip, AnimationClip, RuntimeAnimatorController, ScriptableObject...).
// Nothing is drawn or played: they hold their values.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];

        public TextAsset() { }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes ?? new byte[0]; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return DecodeText(m_Bytes); } }
        public override string ToString() { return text; }

        internal static string DecodeText(byte[] b)
        {
            if (b == null) return "";
            int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, start, b.Length - start);
        }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, ETC_RGB4 = 34 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color32[] m_Pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = width;
            m_Height = height;
            this.format = format;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }
        public TextureFormat format { get; private set; }
        /// <summary>
        /// Each read builds a new 4 x 4 texture, whereas Unity returns one shared built-in texture;
        /// the same holds for blackTexture.
        /// </summary>
        public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels32(Fill(Color.white, 16)); return t; } }
        public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels32(Fill(Color.black, 16)); return t; } }

        static Color32[] Fill(Color32 c, int n) { var a = new Color32[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }

        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
            // Coordinates are always clamped to the edge, whatever wrapMode says, whereas Unity
            // repeats them when wrapMode is Repeat; an empty texture gives Color.clear.
            return m_Pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }
        public Color[] GetPixels() { var r = new Color[m_Pixels.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i]; return r; }
        public void SetPixels(Color[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i]; }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color32[width * height]; return true; }
        // The stand-in decodes no image formats: the bytes are kept, the size stays as it is.
        public bool LoadImage(byte[] data) { m_Encoded = data; return data != null && data.Length > 0; }
        internal byte[] m_Encoded;
        /// <summary>
        /// This gives back only the bytes passed to LoadImage, or an empty array, so pixels set
        /// with SetPixel never reach it, whereas Unity encodes the current pixels as PNG.
        /// </summary>
        public byte[] EncodeToPNG() { return m_Encoded ?? new byte[0]; }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, RGB565 = 4, ARGB4444 = 5, DefaultHDR = 9 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> s_Pool = new List<RenderTexture>();

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            m_Width = width; m_Height = height; this.depth = depth; this.format = format;
        }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public static RenderTexture active { get; set; }
        public bool IsCreated() { return m_Created; }
        bool m_Created;
        public bool Create() { m_Created = true; return true; }
        public void Release() { m_Created = false; }
        public void DiscardContents() { }

        public static RenderTexture GetTemporary(int width, int height) { return GetTemporary(width, height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 1); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 1); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return GetTemporary(width, height, depthBuffer, format, RenderTextureReadWrite.Default, 1); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) { return GetTemporary(width, height, depthBuffer, format, readWrite, 1); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing)
        {
            lock (s_Pool)
            {
                foreach (RenderTexture rt in s_Pool)
                {
                    // A pooled texture is reused if only its size, depth and format match, so
                    // readWrite and antiAliasing are not compared as Unity compares them; released
                    // textures stay pooled with no limit.
                    if (rt.width == width && rt.height == height && rt.depth == depthBuffer && rt.format == format)
                    {
                        s_Pool.Remove(rt);
                        return rt;
                    }
                }
            }
            return new RenderTexture(width, height, depthBuffer, format, readWrite) { antiAliasing = antiAliasing };
        }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null) lock (s_Pool) if (!s_Pool.Contains(temp)) s_Pool.Add(temp); }
    }

    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100f;
        Vector4 m_Border;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.m_PixelsPerUnit = pixelsPerUnit;
            s.m_Border = border;
            return s;
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public Vector4 border { get { return m_Border; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
        /// <summary>
        /// The box is always centered on zero, whatever the pivot, whereas Unity's sprite bounds
        /// are offset from the pivot; with a 200 x 100 rect at 100 pixels per unit the size is 2 x
        /// 1.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f)); } }
        public Texture2D associatedAlphaSplitTexture { get { return null; } }
        public bool packed { get { return false; } }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        // The stand-in compiles no shaders: Find gives one Shader object per name.
        public static Shader Find(string name)
        {
            // A name that no shader has still gets a new Shader here, so Find never returns null
            // for a non-empty name, unlike Unity.
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Shaders)
            {
                Shader s;
                if (!s_Shaders.TryGetValue(name, out s)) { s = new Shader(); s.name = name; s_Shaders[name] = s; }
                return s;
            }
        }
        public static int PropertyToID(string name)
        {
            lock (s_PropertyIds)
            {
                int id;
                if (!s_PropertyIds.TryGetValue(name, out id)) { id = s_PropertyIds.Count + 1; s_PropertyIds[name] = id; }
                return id;
            }
        }
        internal static string IdToName(int id)
        {
            lock (s_PropertyIds) foreach (var p in s_PropertyIds) if (p.Value == id) return p.Key;
            return "#" + id;
        }
        public bool isSupported { get { return true; } }
        public int renderQueue { get; set; } = 2000;
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var p in source.m_Props) m_Props[p.Key] = p.Value;
            foreach (string k in source.m_Keywords) m_Keywords.Add(k);
            renderQueue = source.renderQueue;
        }
        internal Material() { }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        public string[] shaderKeywords { get { var a = new string[m_Keywords.Count]; m_Keywords.CopyTo(a); return a; } set { m_Keywords.Clear(); if (value != null) foreach (string k in value) m_Keywords.Add(k); } }

        T Get<T>(string name, T fallback) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback; }
        /// <summary>
        /// Only properties that were set on this material count, whereas Unity answers from the
        /// properties its shader declares, so a fresh material reports none here.
        /// </summary>
        public bool HasProperty(string name) { return m_Props.ContainsKey(name); }
        public bool HasProperty(int nameID) { return HasProperty(Shader.IdToName(nameID)); }
        public void SetColor(string name, Color color) { m_Props[name] = color; }
        public void SetColor(int nameID, Color color) { SetColor(Shader.IdToName(nameID), color); }
        public Color GetColor(string name) { return Get(name, new Color(0f, 0f, 0f, 0f)); }
        public Color GetColor(int nameID) { return GetColor(Shader.IdToName(nameID)); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.IdToName(nameID), value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int nameID) { return GetFloat(Shader.IdToName(nameID)); }
        public void SetInt(string name, int value) { m_Props[name] = (float)value; }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetVector(string name, Vector4 vector) { m_Props[name] = vector; }
        public void SetVector(int nameID, Vector4 vector) { SetVector(Shader.IdToName(nameID), vector); }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetTexture(string name, Texture texture) { m_Props[name] = texture; }
        public void SetTexture(int nameID, Texture texture) { SetTexture(Shader.IdToName(nameID), texture); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.IdToName(nameID)); }
        public void SetTextureOffset(string name, Vector2 offset) { m_Props[name + "_ST.offset"] = offset; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 scale) { m_Props[name + "_ST.scale"] = scale; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", Vector2.one); }
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material mat) { foreach (var p in mat.m_Props) m_Props[p.Key] = p.Value; }
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance;
        public int glyphWidth;
        public int glyphHeight;
        public int bearing;
        public int minY;
        public int maxY;
        public int minX;
        public int maxX;
        public Vector2 uvBottomLeft;
        public Vector2 uvBottomRight;
        public Vector2 uvTopRight;
        public Vector2 uvTopLeft;
    }

    // A font with no glyph images: every character is a box sized from the font size.
    public sealed class Font : Object
    {
        public static event Action<Font> textureRebuilt;

        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public string[] fontNames { get; set; }
        public bool dynamic { get { return true; } }
        public int fontSize { get; set; } = 16;
        public int lineHeight { get { return fontSize + fontSize / 8; } }
        public int ascent { get { return fontSize; } }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname) { fontSize = size }; }
        public static string[] GetOSInstalledFontNames() { return new string[0]; }

        public bool HasCharacter(char c) { return true; }
        public void RequestCharactersInTexture(string characters) { RequestCharactersInTexture(characters, 0, FontStyle.Normal); }
        public void RequestCharactersInTexture(string characters, int size) { RequestCharactersInTexture(characters, size, FontStyle.Normal); }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        /// <summary>
        /// Every character succeeds even when RequestCharactersInTexture was never called, unlike
        /// Unity, where it fails until the character is in the font texture; below U+2E80 the width
        /// is half the size rounded up, so size 15 gives 8.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int s = size > 0 ? size : fontSize;
            int w = ch < 0x2E80 ? (s + 1) / 2 : s;
            info = new CharacterInfo { index = ch, size = s, style = style, advance = w, glyphWidth = w, glyphHeight = s, minX = 0, maxX = w, minY = 0, maxY = s };
            return true;
        }
        internal static void RaiseTextureRebuilt(Font f) { if (textureRebuilt != null) textureRebuilt(f); }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public int vertexCount { get { return vertices.Length; } }
        public int subMeshCount { get; set; } = 1;
        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
        public void SetTriangles(List<int> triangles, int submesh) { this.triangles = triangles.ToArray(); }
        public void SetColors(List<Color> inColors) { colors = inColors.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
    }

    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        float[] m_Data = new float[0];
        PCMReaderCallback m_Reader;
        PCMSetPositionCallback m_SetPosition;

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public bool isReadyToPlay { get { return true; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) { return Create(name, lengthSamples, channels, frequency, stream, null, null); }
        [Obsolete("The _3D argument of AudioClip is deprecated. Use the spatialBlend property of AudioSource instead to morph between 2D and 3D playback.")]
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) { return Create(name, lengthSamples, channels, frequency, stream, null, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback) { return Create(name, lengthSamples, channels, frequency, stream, pcmreadercallback, null); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.samples = lengthSamples;
            c.channels = channels;
            c.frequency = frequency;
            c.m_Data = new float[Math.Max(0, lengthSamples * channels)];
            c.m_Reader = pcmreadercallback;
            c.m_SetPosition = pcmsetpositioncallback;
            if (c.m_Reader != null && !stream) c.m_Reader(c.m_Data);
            return c;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) data[i] = m_Data[start + i];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) m_Data[start + i] = data[i];
            return true;
        }
        public bool LoadAudioData() { return true; }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(className);
                if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
            }
            return null;
        }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            EngineLoop.SendScriptable(so, "Awake");
            EngineLoop.SendScriptable(so, "OnEnable");
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
