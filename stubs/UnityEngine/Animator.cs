// Stand-in for Unity's Animator (UnityEngine): plain, in-process; not Unity's code. No animation runs:
// parameters are kept, and every SetTrigger is recorded in `triggers` (not Unity API; for tests and the host).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        [System.NonSerialized] readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [System.NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [System.NonSerialized] readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        float m_Speed = 1F;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0F; }
        public void SetInteger(string name, int value) { m_Ints[name] = value; }
        public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
        public void Play(string stateName) { }
    }
}
