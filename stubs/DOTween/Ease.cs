// Stands in for DOTween's Ease enum and its ease curves (standard Penner formulas).
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Unlike DOTween's Ease, this enum has no Flash, InFlash, OutFlash or InOutFlash member.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce
    }

    internal static class EaseManager
    {
        /// <summary>
        /// The overshoot of the Back eases is fixed here at DOTween's default, while DOTween lets
        /// each tween set its own through SetEase.
        /// </summary>
        const float Back = 1.70158f;

        /// <summary>Maps linear progress t (0..1) to eased progress.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return In(t, 2);
                // Unset always gives OutQuad here, while DOTween uses DOTween.defaultEaseType,
                // which starts as OutQuad but can be changed.
                case Ease.Unset:
                case Ease.OutQuad: return Out(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t;
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f ? 0.5f * (1f - (float)Math.Sqrt(1 - 4 * t * t)) : 0.5f * ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1f);
                case Ease.InElastic: return 1f - Elastic(1f - t);
                case Ease.OutElastic: return Elastic(t);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - Elastic(1f - 2 * t)) : 0.5f * (1f + Elastic(2 * t - 1));
                case Ease.InBack: return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack: { float u = t - 1; return u * u * ((Back + 1) * u + Back) + 1; }
                case Ease.InOutBack:
                    {
                        float s = Back * 1.525f;
                        float u = t * 2;
                        if (u < 1) return 0.5f * (u * u * ((s + 1) * u - s));
                        u -= 2;
                        return 0.5f * (u * u * ((s + 1) * u + s) + 2);
                    }
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2 * t)) : 0.5f * Bounce(2 * t - 1) + 0.5f;
                default: return t;
            }
        }

        static float In(float t, int p) { return (float)Math.Pow(t, p); }

        static float Out(float t, int p) { return 1f - (float)Math.Pow(1 - t, p); }

        static float InOut(float t, int p)
        {
            return t < 0.5f ? 0.5f * (float)Math.Pow(2 * t, p) : 1f - 0.5f * (float)Math.Pow(2 - 2 * t, p);
        }

        /// <summary>
        /// Amplitude 1 and period 0.3 are fixed here, while DOTween takes both from the tween's
        /// SetEase arguments.
        /// </summary>
        static float Elastic(float t)
        {
            if (t <= 0f || t >= 1f) return t;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
