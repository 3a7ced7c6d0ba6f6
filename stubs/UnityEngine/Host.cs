// UnityEngine.Host: not Unity API. The stand-in's player loop, driven by the example host and the tests; plain, in-process; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameLength = 1f / 60f;

        // Called with the scene name when a scene loads (after the old scene's objects are gone).
        public static Action<string> SceneBuilder;

        // Frames of FrameLength until seconds have passed (at least one). A frame: pending Start, FixedUpdate steps
        // (0.02 s accumulator) + Physics2D.Simulate, Update, coroutines, Invoke; then end of frame: Destroy takes
        // effect, a requested scene load happens, key edges clear.
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameLength - 1e-3));
            for (int i = 0; i < frames; i++) Engine.Frame(FrameLength);
        }

        public static void Press(KeyCode key) { Input.Press(key); }     // down during the next frame only
        public static void Hold(KeyCode key) { Input.Hold(key); }       // down from the next frame on, until Release
        public static void Release(KeyCode key) { Input.Release(key); }

        public static Vector2 Stick;          // InControl's active device direction (read by the InControl replacement)
        public static Vector3 MouseWorld;     // where the mouse points, in world units (Input.mousePosition)
        public static bool QuitRequested;     // set by Application.Quit

        // A new prefab root: not in the scene (no life cycle, not found by Find), registered for Resources.Load(name).
        public static GameObject Prefab(string name) { return Engine.NewPrefab(name, null); }
        public static GameObject PrefabChild(GameObject parent, string name) { return Engine.NewPrefab(name, parent); }

        // "name of clip" entries recorded by AudioSource ("music: X" for Play of a loop, "stop: X" for Stop).
        public static List<string> Sounds = new List<string>();

        // For tests: destroys every object at once (kept ones too), clears prefabs, PlayerPrefs, keys, time,
        // scene name, Sounds, QuitRequested; then raises WorldReset.
        public static void ResetWorld()
        {
            Engine.Reset();
            Sounds.Clear();
            QuitRequested = false;
            Stick = default(Vector2);
            MouseWorld = default(Vector3);
            if (WorldReset != null) WorldReset();
        }
        public static event Action WorldReset;

        // Live objects (kept ones too), for show/inspect.
        public static IEnumerable<GameObject> SceneObjects { get { return Engine.live.FindAll(go => !go.destroyed).ToArray(); } }
    }
}
