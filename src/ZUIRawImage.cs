/*
 * A RawImage that shows what a camera renders into a RenderTexture. Textures can be shared between
 * instances by name. A static map counts the holders of each texture: Start creates or joins a
 * texture, and ResetRender, Copy and OnDestroy each drop one holder, releasing the texture when
 * none remain. It also has gray and blur material modes, and fade-range properties that request a
 * mesh rebuild when set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIRawImage",4)]
public class ZUIRawImage : RawImage
{
    [SetPropertyAttribute("Gray")] [SerializeField]
    private bool gray = false;

    [SetPropertyAttribute("Blur")] [SerializeField]
    private bool blur = false;

    [HideInInspector]
    public string sharedRTName = null;

    [HideInInspector] public Camera RenderCamera;

    [HideInInspector] public RenderTexture RenderText;

    [SetPropertyAttribute("useFade")]
    [SerializeField]
    private bool m_useFade = true;

    [SerializeField]
    [SetPropertyAttribute("horStart")]
    private float m_horStart = 0.1f;

    [SetPropertyAttribute("horEnd")] [SerializeField]
    private float m_horEnd = 0.9f;

    [SerializeField]
    [SetPropertyAttribute("verStart")]
    private float m_verStart = 0.1f;

    [SerializeField]
    [SetPropertyAttribute("verEnd")]
    private float m_verEnd = 0.9f;

    /// <summary>
    /// Holder count per texture; only textures from GetTemporary here are entered, and a texture
    /// leaves the map when its count reaches zero.
    /// </summary>
    private static Dictionary<RenderTexture, int> rtMap = new Dictionary<RenderTexture, int>();
    [HideInInspector]
    public bool createRenderTexture = true;
    [HideInInspector]
    public Vector2 RenderTextureSize = Vector2.one*100;
    /// <summary>
    /// When true, createTexture sets the render camera's scale to the inverse of the root canvas
    /// scale.
    /// </summary>
    public bool IsScale = true;
    
    /// <summary>
    /// Each setter stores the value and marks vertices dirty so the mesh is rebuilt with it.
    /// </summary>
    public bool useFade
    {
        get { return m_useFade; }
        set
        {
            m_useFade = value;
            SetVerticesDirty();
        }
    }

    public float horStart
    {
        get { return m_horStart; }
        set
        {
            m_horStart = value;
            SetVerticesDirty();
        }
    }

    public float horEnd
    {
        get { return m_horEnd; }
        set
        {
            m_horEnd = value;
            SetVerticesDirty();
        }
    }

    public float verStart
    {
        get { return m_verStart; }
        set
        {
            m_verStart = value;
            SetVerticesDirty();
        }
    }

    public float verEnd
    {
        get { return m_verEnd; }
        set
        {
            m_verEnd = value;
            SetVerticesDirty();
        }
    }

    /// <summary>
    /// Searches the map by name. A hit adds one holder and retargets the given camera to it. A miss
    /// returns null unless a camera is given and autoCreate is set. In that case it makes a
    /// temporary ARGB32 sRGB texture with a 16-bit depth buffer, restricts the camera to the "UI3D"
    /// layer, points the camera at it, and registers it with count 1.
    /// </summary>
    private static RenderTexture GetSharedRenderTexture(string rtName,Camera camera = null,int width = 0,int height = 0,bool autoCreate = false)
    {
        RenderTexture rt = null;
        foreach (var key in rtMap.Keys)
        {
            rt = key;
            if (rt != null && rt.name == rtName)
            {
                if (camera != null)
                {
                    camera.targetTexture = rt;
                }

                rtMap[rt]++;
                break;
            }
            // Cleared on every non-matching key so that a search without a match ends with null.
            rt = null;
        }

        if (rt != null)
        {
            return rt;
        }
        if (camera == null || autoCreate == false)
            return null;
        rt = RenderTexture.GetTemporary(width, height, 16, RenderTextureFormat.ARGB32,
            RenderTextureReadWrite.sRGB);
        camera.cullingMask = LayerMask.GetMask("UI3D");
        camera.targetTexture = rt;
        rtMap.Add(rt,1);
        rt.name = rtName;
        return rt;
    }

    /// <summary>
    /// Unlike ZUIImage, turning both modes off installs a fresh default raw-image material instead
    /// of null.
    /// </summary>
    public bool Gray
    {
        get { return gray; }
        set
        {
            gray = value;
            if (gray)
            {
                blur = false;
                var shader = Shader.Find("Tower/UI/Transparent Colored Gray Stencil");
                var mat = new Material(shader);
                mat.name = "UIGray";
                material = mat;
            }
            else
            {
                if (!blur)
                {
                    var att = Shader.Find("Tower/UI/Default RawImage");
                    material = new Material(att);
                    material.name = "RawImage-Default";
                }
            }
        }
    }

    public bool Blur
    {
        get { return blur; }
        set
        {
            blur = value;
            if (blur)
            {
                gray = false;
                var shader = Shader.Find("Tower/UI/Blur");
                var mat = new Material(shader);
                mat.name = "UIBlur";
                material = mat;
            }
            else
            {
                if (!gray)
                {
                    var att = Shader.Find("Tower/UI/Default RawImage");
                    material = new Material(att);
                    material.name = "RawImage-Default";
                }
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        createTexture();
    }

    /// <summary>
    /// With a camera and createRenderTexture, it owns or joins a texture named sharedRTName, or
    /// named by instance id when no name is set. Without them it joins an existing texture by name.
    /// When a texture is already held, the call only adds a holder and retargets the camera; its
    /// return value is ignored.
    /// </summary>
    void createTexture()
    {
        if (RenderCamera != null && createRenderTexture)
        {
            if (RenderText == null)
            {
                var name = sharedRTName;
                if (string.IsNullOrEmpty(sharedRTName))
                    name = GetInstanceID().ToString();
                RenderText = GetSharedRenderTexture(name, RenderCamera, (int)RenderTextureSize.x, (int)RenderTextureSize.y, true);
            }
        }
        else if (RenderText == null && !string.IsNullOrEmpty(sharedRTName))
        {
            RenderText = GetSharedRenderTexture(sharedRTName, RenderCamera, (int)RenderTextureSize.x, (int)RenderTextureSize.y, true);
        }
        else if (RenderText != null)
        {
            GetSharedRenderTexture(sharedRTName, RenderCamera, (int)RenderTextureSize.x, (int)RenderTextureSize.y, false);
        }

        // Assigned even when null, in which case nothing is shown.
        texture = RenderText;

        if (RenderCamera != null)
        {
            RenderCamera.backgroundColor = Color.clear;
        }

        if (canvas != null && RenderCamera != null && IsScale)
        {
            // A root canvas scale of 0.01 gives a camera scale of 100, cancelling the canvas
            // scale.
            var scale = canvas.rootCanvas.transform.localScale;
            RenderCamera.transform.localScale = new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z);
        }

        // Reapplies the mode through its setter so the material matches the serialized flags; gray
        // wins over blur.
        if (Gray)
        {
            Gray = Gray;
        }
        else
        {
            Blur = Blur;
        }
    }

    /// <summary>
    /// Drops this holder, destroying the texture if it was the last one. It then clears RenderText,
    /// so createTexture builds or joins a texture again.
    /// </summary>
    public void ResetRender()
    {
        if (RenderText != null && rtMap.ContainsKey(RenderText))
        {
            rtMap[RenderText]--;
            if (rtMap[RenderText] <= 0)
            {
                rtMap.Remove(RenderText);
                RenderTexture.ReleaseTemporary(RenderText);
                GameObject.Destroy(RenderText);
            }
        }

        RenderText = null;
        createTexture();
    }

    /// <summary>
    /// Releases this image's own holder first, then adopts the source's texture, camera and name.
    /// It adds a holder to the entry whose name matches, so both images count toward the shared
    /// texture.
    /// </summary>
    public void Copy(ZUIRawImage rwaImage)
    {
        if (rwaImage == null)
            return;
        if (RenderText != null && rtMap.ContainsKey(RenderText))
        {
            rtMap[RenderText]--;
            if (rtMap[RenderText] <= 0)
            {
                // The camera is detached before the release so it no longer targets a freed
                // texture.
                if (RenderCamera != null)
                {
                    RenderCamera.targetTexture = null;
                }
                rtMap.Remove(RenderText);
                RenderTexture.ReleaseTemporary(RenderText);
                GameObject.Destroy(RenderText);
            }
        }

        if (rwaImage.RenderText != null && rwaImage.RenderCamera != null)
        {
            sharedRTName = rwaImage.sharedRTName;
            this.RenderText = rwaImage.RenderText;
            texture = this.RenderText;
            this.RenderCamera = rwaImage.RenderCamera;
            RenderTexture rt = null;
            foreach (var key in rtMap.Keys)
            {
                rt = key;
                if (rt != null && rt.name == this.RenderText.name)
                {
                    // Adds 1 to the count for this holder.
                    rtMap[rt]++;
                    break;
                }

                rt = null;
            }
            rt = null;
        }
        else
        {
            // Runs when the source has no texture or camera; no texture is adopted.
            Debug.LogError("ZUIRawIamge拷贝错误"+rwaImage.gameObject.name);
        }
    }

    /// <summary>
    /// Same release as Copy, then both references are cleared so they are not used after
    /// destruction.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (RenderText != null && rtMap.ContainsKey(RenderText))
        {
            rtMap[RenderText]--;
            if (rtMap[RenderText] <= 0)
            {
                if (RenderCamera != null)
                {
                    RenderCamera.targetTexture = null;
                }
                rtMap.Remove(RenderText);
                RenderTexture.ReleaseTemporary(RenderText);
                GameObject.Destroy(RenderText);
            }
        }

        RenderCamera = null;
        RenderText = null;
    }
}
