// Stands in for DOTween's tween classes (DG.Tweening.Tween, Tweener, Sequence) and the chained
// settings the code calls (SetEase, OnComplete, OnUpdate, OnKill, Kill).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal object id;
        internal float duration;
        internal float elapsed;
        internal Ease ease = DOTween.defaultEaseType;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal TweenCallback onKill;
        bool m_killed;
        bool m_started;

        public bool IsActive()
        {
            return !m_killed;
        }

        /// <summary>Stops the tween; with complete true it first jumps to the end and runs OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (m_killed)
                return;
            if (complete)
            {
                Goto(1f);
                m_killed = true;
                if (onComplete != null)
                    onComplete();
            }
            Killed();
        }

        internal void Step(float deltaTime)
        {
            if (m_killed)
                return;
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                // The target was destroyed: the tween dies quietly, as DOTween's safe mode does.
                Killed();
                return;
            }
            elapsed += deltaTime;
            float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            Goto(t);
            if (onUpdate != null)
                onUpdate();
            if (t >= 1f && !m_killed)
            {
                m_killed = true;
                if (onComplete != null)
                    onComplete();
                Killed();
            }
        }

        /// <summary>Marks the tween dead and runs OnKill; a completed tween is killed too.</summary>
        void Killed()
        {
            m_killed = true;
            if (onKill != null)
                onKill();
            onKill = null;
        }

        void Goto(float t)
        {
            if (!m_started)
            {
                m_started = true;
                Startup();
            }
            Apply(EaseManager.Evaluate(ease, t));
        }

        /// <summary>Reads the start value; runs on the first update, after the settings are chained.</summary>
        internal abstract void Startup();

        internal abstract void Apply(float easedT);
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>A group of tweens in the real library; the code only names the type.</summary>
    public sealed class Sequence : Tween
    {
        internal Sequence()
        {
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float easedT)
        {
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
                t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.onKill = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
                t.onUpdate = action;
            return t;
        }

        internal static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Moves one value from what the getter gives at start to endValue.</summary>
    public sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> m_getter;
        readonly DOSetter<T> m_setter;
        readonly Func<T, T, float, T> m_lerp;
        readonly Func<T, T> m_endFromStart;
        T m_start;
        T m_end;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T> endFromStart = null)
        {
            m_getter = getter;
            m_setter = setter;
            m_end = endValue;
            m_lerp = lerp;
            m_endFromStart = endFromStart;
            this.duration = duration;
        }

        internal override void Startup()
        {
            m_start = m_getter();
            if (m_endFromStart != null)
                m_end = m_endFromStart(m_start);
        }

        internal override void Apply(float easedT)
        {
            m_setter(m_lerp(m_start, m_end, easedT));
        }
    }
}
