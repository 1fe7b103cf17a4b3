// Stand-in for the Unity 5 engine's built-in components: Camera, the renderers, Animator, ParticleSystem,
// AudioSource, colliders and Physics.Raycast. Nothing is drawn, animated or played: they hold their values.
// Camera projects with a plain perspective (or orthographic) model; Raycast checks BoxCollider bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);
        public static CameraCallback onPreCull;
        public static CameraCallback onPreRender;
        public static CameraCallback onPostRender;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public bool hdr { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * ScreenWidth, r.y * ScreenHeight, r.width * ScreenWidth, r.height * ScreenHeight); }
            set { rect = new Rect(value.x / ScreenWidth, value.y / ScreenHeight, value.width / ScreenWidth, value.height / ScreenHeight); }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        /// <summary>
        /// The setter ignores its value, so aspect always comes from the pixel rect. In Unity,
        /// setting it overrides the ratio until ResetAspect is called; ResetAspect is empty here.
        /// </summary>
        public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { } }

        float ScreenWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float ScreenHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.FindObjects(typeof(Camera), true))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }
        /// <summary>
        /// Unity's current is the camera that is rendering right now, and null outside rendering.
        /// This stub always returns main.
        /// </summary>
        public static Camera current { get { return main; } }
        public static Camera[] allCameras
        {
            get
            {
                var l = new List<Camera>();
                foreach (Object o in EngineLoop.FindObjects(typeof(Camera), true)) if (((Camera)o).enabled) l.Add((Camera)o);
                return l.ToArray();
            }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which renders the camera's view.
        /// </summary>
        public void Render() { }
        public void ResetAspect() { }

        // Screen x, y in pixels, z = distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            Vector3 ls = transform.lossyScale;
            local = Vector3.Scale(local, ls);
            float z = local.z;
            float halfH, halfW;
            if (orthographic) { halfH = orthographicSize; }
            else
            {
                float d = Math.Abs(z) < 1E-6f ? 1E-6f : z;
                halfH = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * d;
            }
            halfW = halfH * aspect;
            return new Vector3(0.5f + local.x / (2f * halfW), 0.5f + local.y / (2f * halfH), z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            return new Vector3((position.x - pr.x) / pr.width, (position.y - pr.y) / pr.height, position.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            return new Vector3(pr.x + position.x * pr.width, pr.y + position.y * pr.height, position.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float z = position.z;
            float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            float halfW = halfH * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(o, transform.forward);
            }
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Unity reports whether any camera sees the renderer. This stub only checks enabled and
        /// active, so an off-screen renderer counts as visible.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool receiveShadows { get; set; } = true;
        /// <summary>
        /// A zero-size box at the transform's position, unlike Unity, whose bounds enclose the
        /// rendered mesh or sprite.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; } }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
        // As in Unity, reading material/materials gives this renderer its own copies the first time.
        public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_Instanced = true; } }
        public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; m_Instanced = true; } }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
        }
    }

    public sealed class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool autodestruct { get; set; }
        public void Clear() { }
    }
    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// Returns the same mesh as sharedMesh, or a new empty one when none is set, so edits
        /// through mesh also change sharedMesh. Unity instead gives each filter its own copy of the
        /// shared mesh on first read.
        /// </summary>
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    // Holds the parameters and the state asked for; no animation runs.
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public string currentState { get; private set; }
        public bool isInitialized { get { return runtimeAnimatorController != null; } }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        /// <summary>
        /// Layer and normalizedTime are ignored; only the state name is kept.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { CrossFade(stateName, transitionDuration, -1, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { CrossFade(stateName, transitionDuration, layer, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { currentState = stateName; }
        /// <summary>
        /// A trigger stays set until ResetTrigger or Rebind, because no transition consumes it as
        /// Unity's would.
        /// </summary>
        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(name); }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void Rebind() { m_Params.Clear(); currentState = null; }
        public void Update(float deltaTime) { }
    }

    // Holds its play state and settings; no particles are simulated.
    public sealed class ParticleSystem : Component
    {
        bool m_Playing;
        bool m_Paused;
        public float time { get; set; }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }
        public float gravityModifier { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float simulationSpeed { get { return playbackSpeed; } set { playbackSpeed = value; } }
        public float emissionRate { get; set; } = 10f;
        public int maxParticles { get; set; } = 1000;
        /// <summary>
        /// Always 0 here, whereas Unity gives the number of live particles.
        /// </summary>
        public int particleCount { get { return 0; } }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            if (!withChildren) { yield return this; yield break; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { p.m_Playing = true; p.m_Paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { p.m_Playing = false; p.m_Paused = false; p.time = 0f; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.m_Paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { foreach (ParticleSystem p in Systems(withChildren)) { p.time = restart ? t : p.time + t; p.m_Paused = true; p.m_Playing = true; } }
        public bool IsAlive() { return IsAlive(true); }
        /// <summary>
        /// Unity counts a system alive while it emits or has live particles, so a non-looping one
        /// dies after its run. Here time never advances, so a system stays alive from Play until
        /// Stop.
        /// </summary>
        public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.m_Playing) return true; return false; }
        public void Emit(int count) { }
    }

    // Holds the clip, volume and play state; no sound is made. A non-looping clip stops after its length.
    public sealed class AudioSource : Behaviour
    {
        float m_StartedAt = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float time { get { return m_StartedAt < 0f ? 0f : Time.time - m_StartedAt; } set { m_StartedAt = Time.time - value; } }
        public bool isPlaying
        {
            get
            {
                if (m_StartedAt < 0f) return false;
                if (!loop && clip != null && clip.length > 0f && Time.time - m_StartedAt >= clip.length) m_StartedAt = -1f;
                return m_StartedAt >= 0f;
            }
        }
        public void Play() { m_StartedAt = Time.time; }
        /// <summary>
        /// The delay is ignored and playback starts at once. In Unity the argument delays playback
        /// by that many samples at 44.1 kHz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { m_StartedAt = Time.time + delay; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_StartedAt = -1f; }
        /// <summary>
        /// Pause acts as Stop here: time drops back to 0 and UnPause does nothing. Unity resumes
        /// from the paused position.
        /// </summary>
        public void Pause() { m_StartedAt = -1f; }
        public void UnPause() { }
        /// <summary>
        /// No sound plays and no object is created, unlike Unity, which spawns a temporary audio
        /// object at the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// A zero-size box at the transform's position, so a ray hits a plain Collider only if it
        /// passes exactly through that point. Unity uses the collider's real shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float d;
            if (!enabled || !bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
            hitInfo.m_Distance = d;
            hitInfo.m_Point = ray.GetPoint(d);
            // The normal always points back along the ray, not along the surface normal Unity
            // reports.
            hitInfo.m_Normal = -ray.direction;
            hitInfo.m_Collider = this;
            return true;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        // World bounds of the box (axis aligned; rotation is ignored, scale is applied).
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, float.PositiveInfinity, DefaultRaycastLayers); }

        // Hits on the colliders of active objects in the layer mask, nearest first.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Object o in EngineLoop.FindObjects(typeof(Collider), true))
            {
                Collider c = (Collider)o;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance)) hits.Add(h);
            }
            // Sorted nearest first here; Unity's RaycastAll guarantees no order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
    }

}
