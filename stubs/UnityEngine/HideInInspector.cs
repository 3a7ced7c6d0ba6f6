// Stand-in for Unity's HideInInspector attribute (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public sealed class HideInInspector : System.Attribute { }
}
