/*
 * Wraps a loaded entity model and lets callers change its transparency, rim light, animation,
 * collider and per-node material whether or not m_viewObj exists yet. Each public setter applies
 * the change directly, or while the view is null queues a CViewCmd that carries the private worker
 * method. Transparency and rim light swap each renderer's shader by looking up the shader name
 * first recorded for that renderer, so a swap starts from the original family rather than the
 * current shader. Recorded materials let _RevertSetting put them back, and _BeforeReload re-queues
 * the current alpha and animation. FakeCtr and Unload reset the maps so the instance can be
 * reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    public class CEntityGo : CGo
    {
        /// <summary>
        /// These are three shader families (plain, alpha-test, ETC alpha-test), each with an
        /// opaque, a transparent and a rim-light variant. _SetTransparent and _SetRimLight map the
        /// opaque and transparent members of a family to the variant they want.
        /// </summary>
        private const string Shader_ETC_Trans_AlphaTest = "Tower/ETC Transparent AlphaTest";
        private const string Shader_ECT_AlphaTest = "Tower/ETC AlphaTest";
        private const string Shader_Trans_AlphaTest = "Tower/Transparent AlphaTest";
        private const string Shader_AlphaTest = "Tower/AlphaTest";
        private const string Shader_RGB = "Tower/UnTransparent";
        private const string Shader_Trans_RGB = "Tower/Transparent";
        private const string Shader_RGB_RimLight = "Tower/UnTransparentRimLight";
        private const string Shader_AlphaTest_RimLight = "Tower/AlphaTestAndRimLight";
        private const string Shader_ETC_AlphaTest_RimLight = "Tower/ETC AlphaTestAndRimLight";




        /// <summary>
        /// Maps clip name to clip length in seconds. It is filled from the animator controller on
        /// the first _PlayAnimation call made while the map is empty, and is used to turn a start
        /// time into a normalized time.
        /// </summary>
        protected Dictionary<string, float> m_aniTimeMap = new Dictionary<string, float>();
        /// <summary>
        /// Holds the shader name each renderer had when first seen. The switches key on this name,
        /// not on the current shader, so a renderer already moved to a transparent or rim-light
        /// variant still maps back to its family.
        /// </summary>
        protected Dictionary<Renderer, string> m_orgShaderMap = new Dictionary<Renderer, string>();
        /// <summary>
        /// Holds the first material seen for each renderer. _RevertSetting restores it, and
        /// _SetMaterial uses it to tell original materials from fetched ones.
        /// </summary>
        protected Dictionary<Renderer, Material> m_orgMatMap = new Dictionary<Renderer, Material>();
        /// <summary>
        /// Maps each current material to the latest material name requested for it. The predicate
        /// given to _AskRes returns true only while the entry still equals that request's name, so
        /// a newer request for the same material supersedes an older one.
        /// </summary>
        protected Dictionary<Material, string> m_askMatMap = new Dictionary<Material, string>();
        protected bool m_rim;//边缘光
        /// <summary>
        /// Current alpha, where 1 means opaque; SetTransparent compares against it to skip repeated
        /// values.
        /// </summary>
        protected float m_alpha;
        protected string m_aniName;
        public CEntityGo() { }

        /// <summary>
        /// Resets alpha to opaque, turns rim light off and empties the shader, clip-length and
        /// original-material maps, so a reused instance starts like a new one.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_alpha = 1f;
            m_rim = false;
            m_aniName = null;
            m_orgShaderMap.Clear();
            m_aniTimeMap.Clear();
            m_orgMatMap.Clear();
        }

        /// <summary>
        /// Alpha, animation name and all four maps are reset only when the base Unload returns
        /// true, and that result is passed through.
        /// </summary>
        public override bool Unload(bool cache = true)
        {
            if (base.Unload(cache))
            {
                m_alpha = 1f;
                m_aniName = null;
                m_orgShaderMap.Clear();
                m_aniTimeMap.Clear();
                m_orgMatMap.Clear();
                m_askMatMap.Clear();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records the shader name and material of each non-sprite renderer under the view,
        /// inactive children included. Entries already present are kept, so later calls do not
        /// overwrite the first recorded values. Reading r.material yields the renderer's own
        /// material instance, and that instance is what gets stored.
        /// </summary>
        protected override void _RecordFormalInfo()
        {
            base._RecordFormalInfo();
            GameObject view = m_viewObj;
            if (view == null)
                return;
            Renderer[] rs = view.GetComponentsInChildren<Renderer>(true);
            if (rs == null)
                return;
            for (int i = 0, iEnd = rs.Length; i < iEnd; i++)
            {
                Renderer r = rs[i];
                if (r is UnityEngine.SpriteRenderer)
                    continue;
                // The implicit bool conversion of Unity objects also rejects destroyed renderers
                // and materials, not only null references.
                if (r && r.material)
                {
                    if (!m_orgShaderMap.ContainsKey(r))
                    {

                        m_orgShaderMap.Add(r, r.material.shader.name);
                    }
                    if (!m_orgMatMap.ContainsKey(r))
                    {
                        m_orgMatMap.Add(r, r.material);
                    }
                }

            }
        }

        /// <summary>
        /// Puts back each renderer's recorded material where it differs, skipping sprites and
        /// destroyed renderers. It then forces full opacity, enables the collider and sets the root
        /// Animator's enabled flag to true.
        /// </summary>
        protected override void _RevertSetting()
        {
            base._RevertSetting();
            Dictionary<Renderer, Material>.Enumerator iter = m_orgMatMap.GetEnumerator();
            while (iter.MoveNext())
            {
                Renderer key = iter.Current.Key;
                if (key is UnityEngine.SpriteRenderer)
                    continue;
                if (key != null)
                {

                    if (key.material != iter.Current.Value)
                    {
                        key.material = iter.Current.Value;
                    }
                }
            }
            iter.Dispose();
            // _SetTransparent is called directly rather than through SetTransparent, so m_alpha
            // keeps its value and _BeforeReload can reapply it.
            _SetTransparent(1f);
            _ToggleCollider(true);
            _PauseAnimation(true);
        }
        /// <summary>
        /// 添加回收前的监听命令
        /// </summary>
        protected override void _BeforeReload()
        {
            // The stored alpha is queued through a command instead of being applied now. The last
            // requested animation is replayed with fromTime 0, so it restarts from the beginning
            // with a 0.15 second cross-fade.
            CViewCmd<float> transCmd = CClassCacheManager.New<CViewCmd<float>>();
            transCmd.Init(m_alpha, _SetTransparent);
            _AddCommand(transCmd);
            if (!string.IsNullOrEmpty(m_aniName))
                PlayAnimation(m_aniName, 0, 0.15f);
            base._BeforeReload();
        }
        /// <summary>
        /// 设置透明状态传给子模型
        /// </summary>
        /// <param name="childGo"></param>
        /// <param name="path"></param>
        protected override void _AddChild(CGo childGo, string path)
        {
            base._AddChild(childGo, path);
            // Only CEntityGo children take the parent's alpha; other CGo children are added
            // unchanged.
            CEntityGo childEntityGo = childGo as CEntityGo;
            if (childEntityGo != null)
            {
                childEntityGo.SetTransparent(m_alpha);
            }
        }
        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="value"></param>
        public void SetTransparent(float value)
        {
            // This is an exact float comparison, and a repeated value is ignored entirely, so no
            // command is queued either.
            if (value != m_alpha)
            {
                m_alpha = value;
                if (m_viewObj != null)
                {
                    _SetTransparent(value);
                }
                else
                {
                    CViewCmd<float> cmd = CClassCacheManager.New<CViewCmd<float>>();
                    cmd.Init(value, _SetTransparent);
                    _AddCommand(cmd);
                }
            }
        }
        /// <summary>
        /// Chooses a shader for each renderer from its recorded original: below 1 the transparent
        /// variant with _Alpha set to value, at 1 or above the opaque variant. Example: a renderer
        /// first seen with Tower/AlphaTest gets Tower/Transparent AlphaTest with _Alpha 0.5 for
        /// value 0.5, and a later call with 1 returns it to Tower/AlphaTest. Renderers whose
        /// original shader is in none of the three families are left alone.
        /// </summary>
        void _SetTransparent(float value)
        {
            GameObject view = m_viewObj;
            if (view == null)
                return;
            Renderer[] rs = view.GetComponentsInChildren<Renderer>(true);
            if (rs == null)
                return;
            for (int i = 0, iEnd = rs.Length; i < iEnd; i++)
            {
                Renderer r = rs[i];
                if (r is UnityEngine.SpriteRenderer)
                    continue;
                if (r && r.material)
                {
                    // A renderer not yet recorded, for example one added to the view later, is
                    // recorded here with its current shader.
                    if (!m_orgShaderMap.ContainsKey(r))
                    {

                        m_orgShaderMap.Add(r, r.material.shader.name);
                    }
                    string shader = m_orgShaderMap[r];

                    switch (shader)
                    {
                        case Shader_RGB:
                        case Shader_Trans_RGB:
                            if (value < 1)
                            {
                                r.material.shader = Shader.Find(Shader_Trans_RGB);
                                r.material.SetFloat("_Alpha", value);
                            }
                            else {
                                r.material.shader = Shader.Find(Shader_RGB);
                            }
                            break;
                        case Shader_AlphaTest:
                        case Shader_Trans_AlphaTest:
                            if (value < 1)
                            {
                                r.material.shader = Shader.Find(Shader_Trans_AlphaTest);
                                r.material.SetFloat("_Alpha", value);
                            }
                            else {
                                r.material.shader = Shader.Find(Shader_AlphaTest);
                            }
                            break;
                        case Shader_ECT_AlphaTest:
                        case Shader_ETC_Trans_AlphaTest:
                            if (value < 1)
                            {
                                r.material.shader = Shader.Find(Shader_ETC_Trans_AlphaTest);
                                r.material.SetFloat("_Alpha", value);
                            }
                            else {

                                r.material.shader = Shader.Find(Shader_ECT_AlphaTest);
                            }
                            break;
                        default:
                            break;

                    }
                }


            }
        }
        /// <summary>
        /// As in SetTransparent, a value equal to m_rim is ignored; otherwise it is stored and then
        /// applied now or queued.
        /// </summary>
        public void SetRimLight(bool value)
        {
            if (m_rim != value)
            {
                m_rim = value;
                if (m_viewObj != null)
                    _SetRimLight(value);
                else
                {
                    CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                    cmd.Init(value, _SetRimLight);
                    _AddCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Turning rim light on moves each family to its rim-light shader regardless of the current
        /// alpha. Turning it off reapplies m_alpha through _SetTransparent, which rebuilds the
        /// shader from the recorded original. With no view, nothing happens.
        /// </summary>
        public void _SetRimLight(bool value)
        {
            GameObject view = m_viewObj;
            if (view != null)
            {
                if (value)
                {
                    Renderer[] rs = view.GetComponentsInChildren<Renderer>(true);
                    if (rs == null)
                        return;
                    for (int i = 0, iEnd = rs.Length; i < iEnd; i++)
                    {
                        Renderer r = rs[i];
                        if (r is UnityEngine.SpriteRenderer)
                            continue;
                        if (r && r.material)
                        {
                            if (!m_orgShaderMap.ContainsKey(r))
                            {

                                m_orgShaderMap.Add(r, r.material.shader.name);
                            }
                            string shader = m_orgShaderMap[r];
                            switch (shader)
                            {
                                case Shader_RGB:
                                case Shader_Trans_RGB:
                                    {
                                        r.material.shader = Shader.Find(Shader_RGB_RimLight);
                                    }
                                    break;
                                case Shader_AlphaTest:
                                case Shader_Trans_AlphaTest:
                                    {
                                        r.material.shader = Shader.Find(Shader_AlphaTest_RimLight);
                                    }
                                    break;
                                case Shader_ECT_AlphaTest:
                                case Shader_ETC_Trans_AlphaTest:
                                    {
                                        r.material.shader = Shader.Find(Shader_ETC_AlphaTest_RimLight);
                                    }
                                    break;
                                default:
                                    break;

                            }

                        }
                    }

                }
                else
                {
                    _SetTransparent(m_alpha);
                }
            }
        }

        /// <summary>
        /// There is no change check here, so every call applies or queues. The value is passed
        /// straight through as the root Animator's enabled flag.
        /// </summary>
        public virtual void PauseAnimation(bool pause)
        {
            if (m_viewObj != null)
                _PauseAnimation(pause);
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(pause, _PauseAnimation);
                _AddCommand(cmd);
            }
        }
        private void _PauseAnimation(bool play)
        {
            GameObject view = m_viewObj;
            if (view != null)
            {
                // Only the Animator on the view's root object is touched, not those on its
                // children.
                Animator anim = view.GetComponent<Animator>();
                if (anim == null)
                    return;
                anim.enabled = play;
            }
        }

        /// <summary>
        /// The clip name is stored before it is applied so that _BeforeReload can replay it; an
        /// empty name is logged and ignored.
        /// </summary>
        public virtual void PlayAnimation(string aniName, float fromTime = 0, float crossTime = 0.15f)
        {
            if (string.IsNullOrEmpty(aniName))
            {
                Debuger.Err("要播放的动画为空");
                return;
            }
            m_aniName = aniName;
            if (m_viewObj != null)
                _PlayAnimation(aniName, fromTime, crossTime);
            else
            {
                CViewCmd<string, float, float> cmd = CClassCacheManager.New<CViewCmd<string, float, float>>();
                cmd.Init(aniName, fromTime, crossTime, _PlayAnimation);
                _AddCommand(cmd);
            }
        }
        private void _PlayAnimation(string aniName, float fromTime = 0, float crossTime = 0.15f)
        {
            GameObject view = m_viewObj;
            if (view != null)
            {
                Animator anim = view.GetComponent<Animator>();
                if (anim == null)
                    return;
                if (anim.runtimeAnimatorController == null)
                {
                    Debuger.Wrn("此动画上没有动画控制器", view.name, aniName);
                    return;
                }
                // Clip lengths are cached only while the map is empty. A name that is not among
                // the cached clips is ignored without a log.
                if (m_aniTimeMap.Count == 0)
                {
                    AnimationClip[] clips = anim.runtimeAnimatorController.animationClips;

                    for (int i = 0; i < clips.Length; i++)
                    {
                        m_aniTimeMap[clips[i].name] = clips[i].length;
                    }

                }
                if (m_aniTimeMap.ContainsKey(aniName))
                {

                    if (fromTime > 0)
                    {
                        // A positive fromTime becomes a normalized start time with no cross-fade.
                        // Example: fromTime 0.5 on a 2-second clip gives CrossFade(name, 0, -1,
                        // 0.25), which starts a quarter of the way in. Layer -1 lets the Animator
                        // pick the layer that holds the state.
                        anim.CrossFade(aniName, 0, -1, fromTime / m_aniTimeMap[aniName]);
                    }
                    else
                    {
                        // Otherwise the clip starts at its beginning and blends in over crossTime
                        // seconds.
                        anim.CrossFade(aniName, crossTime, -1, 0f);
                    }
                }
            }
        }
        public void ToggleCollider(bool value)
        {
            if (m_viewObj != null)
                _ToggleCollider(value);
            else
            {
                CViewCmd<bool> cmd = CClassCacheManager.New<CViewCmd<bool>>();
                cmd.Init(value, _ToggleCollider);
                _AddCommand(cmd);
            }
        }

        private void _ToggleCollider(bool value)
        {
            // Like _SetSimulateTime, this falls back to m_temObj, and only the Collider on the
            // root object is toggled.
            GameObject view = m_viewObj == null ? m_temObj : m_viewObj;
            if (view != null)
            {
                Collider collider = view.GetComponent<Collider>();
                if (collider != null)
                {
                    collider.enabled = value;
                }
            }
        }

        /// <summary>
        /// 设置uigo节点材质球
        /// </summary>
        /// <param name="matName">材质球名称</param>
        /// <param name="pointName">节点名称</param>
        public void SetMaterial(string matName, string pointName)
        {
            if (m_viewObj != null)
                _SetMaterial(matName, pointName);
            else
            {
                CViewCmd<string, string> cmd = CClassCacheManager.New<CViewCmd<string, string>>();
                cmd.Init(matName, pointName, _SetMaterial);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// For each renderer named pointName whose material name differs from matName, records
        /// matName as the latest request for that material and asks for the resource. On completion
        /// the callback returns the current material through _ReturnRes unless it is a recorded
        /// original, then assigns the fetched Material. The predicate returns false once the view
        /// or renderer is gone; otherwise it requires the request to still be the latest for the
        /// renderer's current material.
        /// </summary>
        private void _SetMaterial(string matName, string pointName)
        {
            GameObject view = m_viewObj;
            if (view == null)
                return;
            Renderer[] rs = view.GetComponentsInChildren<Renderer>(true);
            if (rs == null)
                return;
            for (int i = 0, iEnd = rs.Length; i < iEnd; i++)
            {
                Renderer render = rs[i];
                if (render != null && render.material != null && render.material != null&& render.name==pointName && render.material.name!=matName)
                {
                    if (m_askMatMap.ContainsKey(render.material))
                    {
                        m_askMatMap[render.material] = matName;
                    }
                    else {
                        m_askMatMap.Add(render.material, matName);
                    }
                    // render is declared inside the loop body, so each callback and predicate
                    // captures its own renderer.
                    _AskRes(matName,(string res)=> { 
                        if (render.material!= null && (!m_orgMatMap.ContainsValue(render.material)))
                        {
                            _ReturnRes(render.material.name);
                        }
                        render.material = _GetObj(res)as Material;
                    },
                        (IParam arg) =>
                        {
                            bool shouldDo = (m_viewObj == null||render ==null) ;
                            if (shouldDo)
                                return false;
                            return m_askMatMap.ContainsKey(render.material) && m_askMatMap[render.material] == matName;
                        });
                }
            }
        }
    }
}
