// Stand-in for Unity's UnityEvent and UnityEvent<T0> (UnityEngine.Events): plain, in-process; not Unity's code.
// Runtime listeners only (no inspector-made persistent calls); Invoke calls a snapshot, so listeners may change meanwhile.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
        internal void RemoveCall(Delegate call) { int i = m_Calls.IndexOf(call); if (i >= 0) m_Calls.RemoveAt(i); }

        public void RemoveAllListeners() { m_Calls.Clear(); }
        public int GetPersistentEventCount() { return 0; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            foreach (Delegate d in m_Calls.ToArray()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in m_Calls.ToArray()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
