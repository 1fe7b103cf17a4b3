// Stand-in for UnityEngine.AnimationCurve, Keyframe and Gradient (Unity 5 engine): they evaluate for real
// (Hermite segments between keys; gradients blend linearly between colour and alpha keys).
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; tangentMode = 0;
        }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public int tangentMode { get; set; }
    }

    public sealed class AnimationCurve
    {
        Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys) { m_Keys = keys != null ? (Keyframe[])keys.Clone() : new Keyframe[0]; Sort(); }
        public AnimationCurve() { m_Keys = new Keyframe[0]; }

        public Keyframe[] keys { get { return (Keyframe[])m_Keys.Clone(); } set { m_Keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0]; Sort(); } }
        public int length { get { return m_Keys.Length; } }
        public Keyframe this[int index] { get { return m_Keys[index]; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }

        void Sort() { Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            foreach (Keyframe k in m_Keys) if (k.time == key.time) return -1;
            Array.Resize(ref m_Keys, m_Keys.Length + 1);
            m_Keys[m_Keys.Length - 1] = key;
            Sort();
            return Array.IndexOf(m_Keys, key);
        }
        public void RemoveKey(int index)
        {
            var l = new System.Collections.Generic.List<Keyframe>(m_Keys);
            l.RemoveAt(index);
            m_Keys = l.ToArray();
        }

        // Sets the key's in and out tangents to one slope, the mean of the slopes to its neighbours.
        public void SmoothTangents(int index, float weight)
        {
            // The weight argument is ignored in this stub, so every call gives the plain mean of
            // the two neighbour slopes; in Unity the weight changes how the tangents are smoothed.
            if (index < 0 || index >= m_Keys.Length) return;
            Keyframe k = m_Keys[index];
            float before = index > 0 ? (k.value - m_Keys[index - 1].value) / Math.Max(1E-6f, k.time - m_Keys[index - 1].time) : 0f;
            float after = index < m_Keys.Length - 1 ? (m_Keys[index + 1].value - k.value) / Math.Max(1E-6f, m_Keys[index + 1].time - k.time) : before;
            if (index == 0) before = after;
            float slope = (before + after) * 0.5f;
            k.inTangent = slope;
            k.outTangent = slope;
            m_Keys[index] = k;
        }

        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0) return 0f;
            // Outside the keys this stub always holds the first or last key's value, because
            // preWrapMode and postWrapMode are stored but never read; Unity applies them, so a
            // curve set to Loop or PingPong repeats or mirrors itself past its ends there.
            if (m_Keys.Length == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < m_Keys.Length - 1; i++)
            {
                Keyframe a = m_Keys[i], b = m_Keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt;
                float t2 = t * t, t3 = t2 * t;
                float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
                if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
                return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
            }
            return last.value;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public enum GradientMode { Blend = 0, Fixed = 1 }

    public class Gradient
    {
        GradientColorKey[] m_Colors = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        GradientAlphaKey[] m_Alphas = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientColorKey[] colorKeys { get { return (GradientColorKey[])m_Colors.Clone(); } set { m_Colors = Sorted(value); } }
        public GradientAlphaKey[] alphaKeys { get { return (GradientAlphaKey[])m_Alphas.Clone(); } set { m_Alphas = Sorted(value); } }
        public GradientMode mode { get; set; }

        static GradientColorKey[] Sorted(GradientColorKey[] k) { var c = (GradientColorKey[])k.Clone(); Array.Sort(c, (a, b) => a.time.CompareTo(b.time)); return c; }
        static GradientAlphaKey[] Sorted(GradientAlphaKey[] k) { var c = (GradientAlphaKey[])k.Clone(); Array.Sort(c, (a, b) => a.time.CompareTo(b.time)); return c; }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            float a = 1f;
            int from, to;
            float t;
            if (m_Colors.Length > 0)
            {
                Around(m_Colors, k => k.time, time, out from, out to, out t);
                c = from == to || mode == GradientMode.Fixed ? m_Colors[to].color : Color.Lerp(m_Colors[from].color, m_Colors[to].color, t);
            }
            if (m_Alphas.Length > 0)
            {
                Around(m_Alphas, k => k.time, time, out from, out to, out t);
                a = from == to || mode == GradientMode.Fixed ? m_Alphas[to].alpha : Mathf.Lerp(m_Alphas[from].alpha, m_Alphas[to].alpha, t);
            }
            c.a = a;
            return c;
        }

        // Where a time falls among keys sorted by time: between neighbours from and to, t of the way from
        // one to the other; before the first key both are the first, after the last both are the last.
        static void Around<T>(T[] keys, Func<T, float> timeOf, float time, out int from, out int to, out float t)
        {
            from = to = 0;
            t = 1f;
            if (time <= timeOf(keys[0])) return;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                if (time > timeOf(keys[i + 1])) continue;
                float span = timeOf(keys[i + 1]) - timeOf(keys[i]);
                t = span > 0f ? (time - timeOf(keys[i])) / span : 1f;
                from = i;
                to = i + 1;
                return;
            }
            from = to = keys.Length - 1;
        }
    }
}
