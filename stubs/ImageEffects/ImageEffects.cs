// Stands in for Unity Standard Assets' camera image effects (UnityStandardAssets.ImageEffects):
// components that hold their settings. Nothing is drawn, so the effects change no pixels.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>
    /// In Standard Assets these effects derive from PostEffectsBase, which disables them when their
    /// shaders are unsupported; here they derive from MonoBehaviour, and nothing disables them.
    /// </summary>
    public class BlurOptimized : MonoBehaviour
    {
        public Shader blurShader;
        public float blurSize = 3f;
        public int downsample = 1;
        public int blurIterations = 2;
    }

    public class ColorCorrectionCurves : MonoBehaviour
    {
        public AnimationCurve redChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public AnimationCurve greenChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public AnimationCurve blueChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public Shader colorCorrectionCurvesShader;
        public Shader colorCorrectionSelectiveShader;
        public Shader simpleColorCorrectionCurvesShader;
        public float saturation = 1f;
    }

    public class DepthOfField : MonoBehaviour
    {
        public enum BlurSampleCount
        {
            Low = 0,
            Medium = 1,
            High = 2
        }

        public BlurSampleCount blurSampleCount = BlurSampleCount.High;
        public Shader dofHdrShader;
        public float maxBlurSize = 2f;
        public float aperture = 0.5f;
        public float focalLength = 10f;
    }

    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        public Shader vignetteShader;
        public Shader separableBlurShader;
        public Shader chromAberrationShader;
        public float intensity = 0.036f;
    }
}
