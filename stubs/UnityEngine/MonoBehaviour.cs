// Stand-in for Unity's MonoBehaviour (UnityEngine): plain, in-process; not Unity's code.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle bookkeeping (not copied by Instantiate).
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        // Invoke: the method of that name (no parameters) after time seconds of scaled time.
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.PendingInvoke(this, methodName, Time.time + time)); }
    }
}
