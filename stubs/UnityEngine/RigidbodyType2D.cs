// Stand-in for Unity's RigidbodyType2D (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }
}
