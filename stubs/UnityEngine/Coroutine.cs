// Stand-in for UnityEngine's yield instructions (Unity 5 engine): Coroutine, WaitForSeconds,
// WaitForEndOfFrame, CustomYieldInstruction and AsyncOperation. EngineLoop resumes them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_WaitFrame;
        internal float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    // Background loads in the stand-in finish at once or on a worker; coroutines wait on isDone.
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool m_IsDone;
        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_IsDone ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; }
    }
}
