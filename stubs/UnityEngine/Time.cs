// Stand-in for Unity's Time (UnityEngine): plain, in-process (advanced by Host.Frame); not Unity's code.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        public static float fixedDeltaTime { get; } = 0.02f;
        public static float realtimeSinceStartup { get; internal set; }   // simulated: the sum of frame lengths
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = 0f;
            scale = 1f;
            frameCount = 0;
        }
    }
}
