// Stand-in for Unity's Animator (UnityEngine): plain, in-process; not Unity's code. No animation runs:
// every SetTrigger is recorded in `triggers` (not Unity API; for tests and the host).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
    }
}
