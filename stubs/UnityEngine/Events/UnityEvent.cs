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
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }

        public void Invoke()
        {
            foreach (Delegate d in m_Calls.ToArray()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in m_Calls.ToArray()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
