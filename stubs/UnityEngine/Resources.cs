// Stand-in for Unity's Resources (UnityEngine): plain, in-process; not Unity's code.
using System;

namespace UnityEngine
{
    public static class Resources
    {
        // The prefab the host registered under that name (Host.Prefab), or null.
        public static Object Load(string path)
        {
            GameObject go;
            return path != null && Engine.prefabs.TryGetValue(path, out go) && !go.destroyed ? go : null;
        }
        public static Object Load(string path, Type systemTypeInstance)
        {
            GameObject go = (GameObject)Load(path);
            if (go == null) return null;
            if (systemTypeInstance.IsInstanceOfType(go)) return go;
            return typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }
}
