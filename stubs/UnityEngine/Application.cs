// Stand-in for Unity's Application (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit() { Host.QuitRequested = true; }
    }
}
