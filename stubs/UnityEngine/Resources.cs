// Stand-in for Unity's Resources (UnityEngine): plain, in-process; not Unity's code.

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
    }
}
