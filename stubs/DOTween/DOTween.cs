// Stands in for DOTween (namespaces DG.Tweening, DG.Tweening.Core, DG.Tweening.Plugins.Options):
// the tween engine that moves values over the frames of the engine stand-in. A hidden
// MonoBehaviour steps every live tween once a frame by Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    // Only named in using lines; holds the options types of the real library.
    public static class OptionsNamespace
    {
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        static readonly List<Tween> s_tweens = new List<Tween>();
        static DOTweenRunner s_runner;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        /// <summary>Kills the tweens whose target or id is targetOrId; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return KillWhere(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId), complete);
        }

        public static int KillAll(bool complete = false)
        {
            return KillWhere(t => true, complete);
        }

        static int KillWhere(System.Predicate<Tween> match, bool complete)
        {
            int n = 0;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (t.IsActive() && match(t))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            return n;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            s_tweens.Add(tween);
            if (s_runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_runner = go.AddComponent<DOTweenRunner>();
            }
            return tween;
        }

        /// <summary>Advances every live tween by deltaTime; tweens created during the step start next frame.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (Tween t in s_tweens.ToArray())
                t.Step(deltaTime);
            s_tweens.RemoveAll(t => !t.IsActive());
        }
    }

    /// <summary>The hidden per-frame driver (DOTween's own component plays this part).</summary>
    public class DOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }
}
