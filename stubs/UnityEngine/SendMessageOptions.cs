// Stand-in for Unity's SendMessageOptions (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public enum SendMessageOptions { DontRequireReceiver = 1 }
}
