// Stand-in for Unity's GameObject (UnityEngine): plain, in-process; not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;      // a prefab asset (Host.Prefab): no life cycle, not part of the scene
        internal bool keptOnLoad;   // DontDestroyOnLoad
        internal bool lifeActive;   // the active state the life cycle last saw
        internal bool active = true;
        Transform ownTransform;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            ownTransform = new Transform();
            ownTransform.go = this;
            this.components.Add(ownTransform);
            if (!asset) { Engine.live.Add(this); lifeActive = true; }
        }

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in its
        /// tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (ownTransform.parentT == null || ownTransform.parentT.go.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.RefreshActive(this);
        }

        // Scene lookups: active scene objects only.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.live.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != path[0]) continue;
                if (path.Length == 1) return go;
                if (go.transform.parent != null) continue;
                Transform t = go.transform.Find(string.Join("/", path, 1, path.Length - 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, and an empty array from
            // FindGameObjectsWithTag; Unity throws a UnityException for it.
            foreach (GameObject go in Engine.live.ToArray())
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.live.ToArray())
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) found.Add(go);
            return found.ToArray();
        }

        // Components
        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T), true); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Convert<T>(GetComponents(typeof(T))); }
        Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
        // Active objects only: this one and those below it.
        public T GetComponentInChildren<T>()
        {
            List<Component> found = new List<Component>();
            CollectInChildren(this, typeof(T), found);
            return (T)(object)(found.Count > 0 ? found[0] : null);
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<Component> found = new List<Component>();
            CollectInChildren(this, typeof(T), found);
            return Convert<T>(found.ToArray());
        }
        static void CollectInChildren(GameObject go, Type type, List<Component> found)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents(type));
            foreach (Transform child in go.transform.children.ToArray()) CollectInChildren(child.go, type, found);
        }
        // Active objects only: this one, then its parents.
        public T GetComponentInParent<T>()
        {
            for (Transform t = ownTransform; t != null; t = t.parentT)
            {
                if (!t.go.activeInHierarchy) continue;
                Component c = t.go.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return (T)(object)null;
        }
        static T[] Convert<T>(Component[] found)
        {
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++) result[i] = (T)(object)found[i];
            return result;
        }

        // SendMessage: the method of that name on every MonoBehaviour of this object, whatever its access modifier
        // (Physics2D's trigger messages: DontRequireReceiver).
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // options is ignored: a message nobody receives always passes silently here, while
            // Unity logs an error for it under SendMessageOptions.RequireReceiver.
            if (destroyed || !activeInHierarchy) return;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                MethodInfo m = Engine.FindMethod(mb.GetType(), methodName, 1) ?? Engine.FindMethod(mb.GetType(), methodName, 0);
                if (m != null) Engine.Call(mb, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
        }
    }
}
