// Stand-in for UnityEngine.AssetBundle and Resources (Unity 5 engine). A bundle is a FOLDER whose files are
// its assets; an asset's name is its file name without extension (any case). Text files (.bytes .txt
// .json .lua .xml .csv or no extension) give a TextAsset with the file's bytes; anything else, or a
// requested type that isn't TextAsset, gives a blank placeholder of that type (a .wav AudioClip is silent
// but as long as its header says; a .prefab may list its layer, components and children: PrefabText.cs). Resources reads the same
// way from <dataPath>/Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle { get { return m_Bundle; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;
        internal Object[] m_All;
        public Object asset { get { return m_Asset; } }
        public Object[] allAssets { get { return m_All ?? (m_Asset != null ? new[] { m_Asset } : new Object[0]); } }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    public sealed class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> s_Loaded = new Dictionary<string, AssetBundle>(StringComparer.Ordinal);
        readonly AssetFolder m_Folder;

        AssetBundle(string folder) { m_Folder = new AssetFolder(folder); }

        // null if the folder is missing or a bundle from it is already loaded (as Unity refuses a second copy).
        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0, 0); }
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0); }
        /// <summary>
        /// The crc and offset arguments are ignored here: no checksum is checked and the folder is
        /// read as a whole, whereas Unity rejects an archive whose nonzero crc does not match and
        /// starts reading the file at offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path).TrimEnd('/');
            lock (s_Loaded)
            {
                if (s_Loaded.ContainsKey(full))
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
                AssetBundle b = new AssetBundle(full);
                b.name = Path.GetFileName(full);
                s_Loaded[full] = b;
                return b;
            }
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return LoadFromFileAsync(path, 0, 0); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return LoadFromFileAsync(path, crc, 0); }
        /// <summary>
        /// The request is finished before it is returned, since the bundle is loaded at once on the
        /// calling thread, unlike Unity, which loads in the background and sets isDone on a later
        /// frame.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
        {
            return new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path, crc, offset), m_IsDone = true };
        }
        [Obsolete("Method CreateFromFile has been renamed to LoadFromFile")]
        public static AssetBundle CreateFromFile(string path) { return LoadFromFile(path); }

        internal static void ForgetAll() { lock (s_Loaded) s_Loaded.Clear(); }

        public Object mainAsset { get { return null; } }
        public bool isStreamedSceneAssetBundle { get { return false; } }

        public bool Contains(string name) { return m_Folder.Find(name) != null; }
        public string[] GetAllAssetNames() { return m_Folder.AllNames(); }
        /// <summary>
        /// No scenes are ever reported: a .unity file is loaded as an ordinary placeholder asset,
        /// whereas Unity lists the scene paths of a streamed scene bundle.
        /// </summary>
        public string[] GetAllScenePaths() { return new string[0]; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            return m_Folder.Load(name, type);
        }
        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        /// <summary>
        /// This request is also already done when returned, unlike Unity's asynchronous asset load.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest { m_Asset = LoadAsset(name, type), m_IsDone = true }; }
        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }
        public Object[] LoadAllAssets(Type type) { return m_Folder.LoadAll(type); }
        public AssetBundleRequest LoadAllAssetsAsync() { return new AssetBundleRequest { m_All = LoadAllAssets(), m_IsDone = true }; }
        /// <summary>
        /// Only the main asset comes back, so the Sprite of an image is not included, whereas Unity
        /// also returns the sub-assets stored under that name.
        /// </summary>
        public Object[] LoadAssetWithSubAssets(string name) { Object o = LoadAsset(name); return o != null ? new[] { o } : new Object[0]; }

        // Unload(true) also destroys the assets loaded from the bundle.
        public void Unload(bool unloadAllLoadedObjects)
        {
            lock (s_Loaded) s_Loaded.Remove(m_Folder.Root);
            if (unloadAllLoadedObjects) m_Folder.DestroyLoaded();
            m_Destroyed = true;
        }
    }

    public static class Resources
    {
        static AssetFolder s_Folder;

        static AssetFolder Folder
        {
            get
            {
                string root = Path.Combine(Application.dataPath, "Resources");
                if (s_Folder == null || s_Folder.Root != root) s_Folder = new AssetFolder(root);
                return s_Folder;
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>
        /// Matching goes through AssetFolder.Find, so a path given with its extension, or only a
        /// file name that sits in a deeper subfolder, is still found here, whereas Unity needs the
        /// path relative to Resources without extension and returns null otherwise.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return Folder.Load(path, systemTypeInstance); }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { m_Asset = Load(path, type), m_IsDone = true }; }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type systemTypeInstance) { return new AssetFolder(Path.Combine(Folder.Root, path)).LoadAll(systemTypeInstance); }

        static readonly Dictionary<string, Object> s_Builtin = new Dictionary<string, Object>();
        // The engine's built-in resources (e.g. "Arial.ttf"): one blank placeholder per name and type.
        public static Object GetBuiltinResource(Type type, string path)
        {
            lock (s_Builtin)
            {
                string key = type.FullName + ":" + path;
                Object o;
                if (!s_Builtin.TryGetValue(key, out o) || o == null)
                {
                    o = AssetFolder.Placeholder(type, Path.GetFileNameWithoutExtension(path), null);
                    s_Builtin[key] = o;
                }
                return o;
            }
        }
        public static T GetBuiltinResource<T>(string path) where T : Object { return (T)GetBuiltinResource(typeof(T), path); }

        /// <summary>
        /// Nothing is freed and the operation is already done, unlike Unity, which releases
        /// unreferenced assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true }; }
        /// <summary>
        /// A GameObject or Component is skipped silently here, where Unity logs an error saying
        /// UnloadAsset takes only individual assets.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { if (assetToUnload != null && !(assetToUnload is GameObject) && !(assetToUnload is Component)) assetToUnload.m_Destroyed = true; }
    }

    // A folder read as a set of assets; each file's asset is made once per type and then kept.
    sealed class AssetFolder
    {
        static readonly HashSet<string> s_TextExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "", ".bytes", ".txt", ".json", ".lua", ".xml", ".csv" };
        static readonly HashSet<string> s_ImageExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif", ".exr" };

        internal readonly string Root;
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>(StringComparer.Ordinal);

        internal AssetFolder(string root) { Root = root; }

        IEnumerable<string> Files()
        {
            if (!Directory.Exists(Root)) return new string[0];
            return Directory.EnumerateFiles(Root, "*", SearchOption.AllDirectories);
        }

        internal string[] AllNames()
        {
            var l = new List<string>();
            foreach (string f in Files()) l.Add(Path.GetRelativePath(Root, f).Replace('\\', '/').ToLowerInvariant());
            l.Sort(StringComparer.Ordinal);
            return l.ToArray();
        }

        // "name", "name.ext", "dir/name" or "assets/.../name.ext": matched on the file name without extension,
        // a relative path is tried first, and a given extension is preferred.
        internal string Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string direct = Path.Combine(Root, name);
            if (File.Exists(direct)) return direct;
            string rel = name.Replace('\\', '/');
            string wantedExt = Path.GetExtension(rel);
            if (!s_TextExtensions.Contains(wantedExt) && !s_ImageExtensions.Contains(wantedExt) && !IsKnownExtension(wantedExt)) wantedExt = "";
            string stem = wantedExt.Length > 0 ? rel.Substring(0, rel.Length - wantedExt.Length) : rel;
            string baseName = Path.GetFileName(stem);
            string relDir = Path.GetDirectoryName(stem) ?? "";
            string best = null;
            int bestScore = -1;
            foreach (string f in Files())
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), baseName, StringComparison.OrdinalIgnoreCase)) continue;
                int score = 0;
                if (wantedExt.Length > 0 && string.Equals(Path.GetExtension(f), wantedExt, StringComparison.OrdinalIgnoreCase)) score += 2;
                string fdir = Path.GetDirectoryName(Path.GetRelativePath(Root, f)) ?? "";
                if (relDir.Length > 0 && (fdir.Replace('\\', '/').EndsWith(relDir.Replace('\\', '/'), StringComparison.OrdinalIgnoreCase))) score += 4;
                if (score > bestScore || (score == bestScore && string.CompareOrdinal(f, best) < 0)) { best = f; bestScore = score; }
            }
            return best;
        }

        static bool IsKnownExtension(string ext)
        {
            switch (ext.ToLowerInvariant())
            {
                case ".prefab": case ".mat": case ".ttf": case ".otf": case ".fontsettings": case ".wav": case ".ogg": case ".mp3":
                case ".anim": case ".controller": case ".overridecontroller": case ".asset": case ".shader": case ".fbx": case ".obj":
                case ".mesh": case ".unity": case ".spriteatlas":
                    return true;
            }
            return false;
        }

        internal Object Load(string name, Type type)
        {
            string file = Find(name);
            if (file == null) return null;
            return LoadFile(file, type ?? typeof(Object));
        }

        internal Object[] LoadAll(Type type)
        {
            var l = new List<Object>();
            foreach (string f in Files())
            {
                if (type != typeof(Object) && type != null && TypeForFile(f) != null && !type.IsAssignableFrom(TypeForFile(f))) continue;
                Object o = LoadFile(f, type ?? typeof(Object));
                if (o != null) l.Add(o);
                // An image imported as a sprite also holds its Sprite sub-asset, as a sprite bundle's LoadAllAssets gives it.
                if ((type == null || type == typeof(Object)) && s_ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                {
                    Object s = LoadFile(f, typeof(Sprite));
                    if (s != null) l.Add(s);
                }
            }
            return l.ToArray();
        }

        Object LoadFile(string file, Type type)
        {
            string key = file + "|" + type.FullName;
            lock (m_Loaded)
            {
                Object o;
                if (m_Loaded.TryGetValue(key, out o) && o != null) return o;
                string ext = Path.GetExtension(file);
                string name = Path.GetFileNameWithoutExtension(file);
                if (type == typeof(TextAsset) || (type == typeof(Object) && s_TextExtensions.Contains(ext)))
                    o = new TextAsset(name, File.ReadAllBytes(file));
                else
                {
                    Type t = type == typeof(Object) ? (TypeForFile(file) ?? typeof(Object)) : type;
                    o = Placeholder(t, name, file);
                }
                if (o != null) m_Loaded[key] = o;
                return o;
            }
        }

        static Type TypeForFile(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (s_TextExtensions.Contains(ext)) return typeof(TextAsset);
            if (s_ImageExtensions.Contains(ext)) return typeof(Texture2D);
            switch (ext)
            {
                case ".prefab": case ".fbx": case ".obj": return typeof(GameObject);
                case ".mat": return typeof(Material);
                case ".ttf": case ".otf": case ".fontsettings": return typeof(Font);
                case ".wav": case ".ogg": case ".mp3": return typeof(AudioClip);
                case ".anim": return typeof(AnimationClip);
                case ".controller": case ".overridecontroller": return typeof(RuntimeAnimatorController);
                case ".shader": return typeof(Shader);
                case ".mesh": return typeof(Mesh);
            }
            return null;
        }

        // A blank asset of the asked type. A prefab is an asset GameObject (outside the scene) with a
        // RectTransform, so UI and world code both find their transform on its instances.
        internal static Object Placeholder(Type type, string name, string file)
        {
            Object o;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                go.AddComponent<RectTransform>();
                if (file != null && Path.GetExtension(file).ToLowerInvariant() == ".prefab") PrefabText.Apply(go, file);
                if (type == typeof(GameObject)) return go;
                if (type.IsAbstract || type == typeof(Component) || typeof(Transform).IsAssignableFrom(type)) return go.GetComponent(type) ?? (Object)go.transform;
                return go.AddComponent(type);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture)) o = MakeTexture(file);
            else if (type == typeof(Sprite))
            {
                Texture2D tex = MakeTexture(file);
                tex.name = name;
                o = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (type == typeof(Shader)) return Shader.Find(name);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else if (type == typeof(Font)) o = new Font(name);
            else if (type == typeof(AudioClip)) o = MakeClip(name, file);
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                o = ScriptableObject.CreateInstance(type);
            }
            else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            else o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        // A silent clip as long as a PCM .wav file says (channels, rate and data size from its RIFF
        // header); other sound files give a clip of length 0.
        static AudioClip MakeClip(string name, string file)
        {
            int samples = 0, channels = 1, frequency = 44100;
            try
            {
                if (file != null && Path.GetExtension(file).ToLowerInvariant() == ".wav")
                {
                    byte[] b = File.ReadAllBytes(file);
                    if (b.Length >= 12 && b[0] == (byte)'R' && b[1] == (byte)'I' && b[8] == (byte)'W' && b[9] == (byte)'A')
                    {
                        int bits = 16;
                        for (int pos = 12; pos + 8 <= b.Length; )
                        {
                            string id = System.Text.Encoding.ASCII.GetString(b, pos, 4);
                            int size = BitConverter.ToInt32(b, pos + 4);
                            if (id == "fmt " && pos + 24 <= b.Length)
                            {
                                channels = Math.Max(1, (int)BitConverter.ToInt16(b, pos + 10));
                                frequency = BitConverter.ToInt32(b, pos + 12);
                                bits = Math.Max(8, (int)BitConverter.ToInt16(b, pos + 22));
                            }
                            else if (id == "data")
                            {
                                samples = Math.Min(size, b.Length - pos - 8) / (channels * (bits / 8));
                                break;
                            }
                            pos += 8 + size + (size & 1);
                        }
                    }
                }
            }
            catch (IOException) { }
            return AudioClip.Create(name, samples, channels, frequency, false);
        }

        // Reads the size from a PNG header; other images are 2 x 2.
        static Texture2D MakeTexture(string file)
        {
            int w = 2, h = 2;
            try
            {
                if (file != null && Path.GetExtension(file).ToLowerInvariant() == ".png")
                {
                    byte[] head = new byte[24];
                    using (FileStream fs = File.OpenRead(file))
                    {
                        if (fs.Read(head, 0, 24) == 24 && head[1] == (byte)'P' && head[2] == (byte)'N' && head[3] == (byte)'G')
                        {
                            w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
                            h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
                        }
                    }
                }
            }
            catch (IOException) { }
            return new Texture2D(w, h);
        }

        internal void DestroyLoaded()
        {
            lock (m_Loaded)
            {
                foreach (Object o in m_Loaded.Values) if (!ReferenceEquals(o, null)) o.m_Destroyed = true;
                m_Loaded.Clear();
            }
        }
    }
}
