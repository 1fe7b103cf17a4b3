// Stands in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions on Transform and
// ShortcutExtensions46 on the UI's Graphic and CanvasGroup): each starts a tween of one property.
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vec(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 0, endValue, duration, snapping);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration, snapping);
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 2, endValue, duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vec(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 2, endValue, duration, snapping);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Quaternion>(() => target.rotation, v => target.rotation = v, endValue, duration, Quaternion.SlerpUnclamped)).SetTarget(target);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Quaternion>(() => target.localRotation, v => target.localRotation = v, endValue, duration, Quaternion.SlerpUnclamped)).SetTarget(target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vec(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration, false);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration, false);
        }

        public static Tweener DOScaleZ(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 2, endValue, duration, false);
        }

        /// <summary>Kills the tweens started on this target; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        static Tweener Vec(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping)
        {
            return DOTween.Add(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, t) => Snap(a + (b - a) * t, snapping))).SetTarget(target);
        }

        /// <summary>Moves one axis (0 x, 1 y, 2 z) and leaves the others as they are at each step.</summary>
        static Tweener Axis(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, int axis, float endValue, float duration, bool snapping)
        {
            DOGetter<float> get = () => getter()[axis];
            DOSetter<float> set = x =>
            {
                Vector3 v = getter();
                v[axis] = snapping ? Mathf.Round(x) : x;
                setter(v);
            };
            return DOTween.To(get, set, endValue, duration).SetTarget(target);
        }

        static Tweener Euler(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.Add(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, start =>
            {
                switch (mode)
                {
                    // WorldAxisAdd and LocalAxisAdd both just add endValue to the start Euler
                    // angles here, while DOTween turns the target by endValue around world or
                    // local axes, which can give a different path and end rotation when more than
                    // one axis turns.
                    case RotateMode.WorldAxisAdd:
                    case RotateMode.LocalAxisAdd:
                        return start + endValue;
                    case RotateMode.FastBeyond360:
                        return endValue;
                    default:
                        // The shortest way round on each axis.
                        return new Vector3(
                            start.x + Mathf.DeltaAngle(start.x, endValue.x),
                            start.y + Mathf.DeltaAngle(start.y, endValue.y),
                            start.z + Mathf.DeltaAngle(start.z, endValue.z));
                }
            })).SetTarget(target);
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration).SetTarget(target);
        }
    }
}
