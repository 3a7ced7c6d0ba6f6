// Stand-in for Unity's Texture2D (UnityEngine): plain, in-process; not Unity's code. A name, no pixels.
namespace UnityEngine
{
    public sealed class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }
}
