// Stand-in for Unity's Input (UnityEngine): plain, fed by the host (Host.Press/Hold/Release, Host.MouseWorld); not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();       // Host.Hold until Host.Release
        static readonly HashSet<KeyCode> presses = new HashSet<KeyCode>();    // Host.Press, for the next frame
        static readonly HashSet<KeyCode> current = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> lastFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return Host.MouseWorld; } }

        internal static void Press(KeyCode key) { presses.Add(key); }
        internal static void Hold(KeyCode key) { held.Add(key); }
        internal static void Release(KeyCode key) { held.Remove(key); }

        internal static void BeginFrame()
        {
            current.Clear();
            current.UnionWith(held);
            current.UnionWith(presses);
            down.Clear();
            foreach (KeyCode k in current) if (!lastFrame.Contains(k) || presses.Contains(k)) down.Add(k);
            lastFrame.Clear();
            lastFrame.UnionWith(current);
            presses.Clear();
        }
        // End of frame: the 'this frame' edges are over, and a Press is no longer down.
        internal static void EndFrame()
        {
            down.Clear();
            current.IntersectWith(held);
        }
        internal static void Reset()
        {
            held.Clear(); presses.Clear(); current.Clear(); lastFrame.Clear(); down.Clear();
        }
    }
}
