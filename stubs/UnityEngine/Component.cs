// Stand-in for Unity's Component (UnityEngine): plain, in-process; not Unity's code.

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        /// <summary>
        /// An undefined tag simply gives false here; Unity throws for it.
        /// </summary>
        public bool CompareTag(string tag) { return go.tag == tag; }
        internal override string GetName() { return go == null ? "" : go.name; }
        internal override void SetName(string value) { if (go != null) go.name = value; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }
}
