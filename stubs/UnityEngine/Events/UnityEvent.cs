// Stand-in for Unity 5's UnityEngine.Events (UnityEngine.dll): the UnityAction delegates and the
// UnityEvent lists of listeners that UI components raise. Listeners run in the order they were added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> m_Calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        protected void AddCall(Delegate call)
        {
            if (call != null)
                m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.Remove(call);
        }

        // A copy, so a listener may add or remove listeners while the event runs.
        protected Delegate[] Calls()
        {
            return m_Calls.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            foreach (var call in Calls())
                ((UnityAction)call)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (var call in Calls())
                ((UnityAction<T0>)call)(arg0);
        }
    }
}
