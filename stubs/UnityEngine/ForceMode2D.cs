// Stand-in for Unity's ForceMode2D (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }
}
