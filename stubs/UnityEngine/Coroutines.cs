// Stand-in for Unity's YieldInstruction, WaitForSeconds, Coroutine and AsyncOperation (UnityEngine): plain, in-process; not Unity's code.
using System.Collections;

namespace UnityEngine
{
    // Resumes the coroutine once this many seconds of scaled time have passed.
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine (it yields null or a WaitForSeconds).
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int lastStepFrame;
        internal bool done;
        internal Coroutine() { }
    }

    // A scene load in progress (SceneManager.LoadSceneAsync): progress rises to 0.9 over frames and the
    // load happens a frame after allowSceneActivation is found true.
    public class AsyncOperation
    {
        internal string sceneName;
        internal int steps;
        internal bool activating;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
