// Stand-in for Unity's MonoBehaviour (UnityEngine): plain, in-process; not Unity's code.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle bookkeeping (not copied by Instantiate).
        internal bool awoken, onEnableSent, started;

        // Coroutines
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Engine.FindMethod(GetType(), methodName, 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator routine = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null) as IEnumerator;
            return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.root == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        // Invoke: the method of that name (no parameters) after time seconds of scaled time.
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.PendingInvoke(this, methodName, Time.time + time)); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.methodName == methodName); }
        public bool IsInvoking() { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this)); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.methodName == methodName); }
    }
}
