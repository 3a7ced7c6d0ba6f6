// Stand-in for Unity's Texture2D (UnityEngine): plain, in-process; not Unity's code. A size and a name, no pixels.
namespace UnityEngine
{
    public sealed class Texture2D : Object
    {
        int m_Width;
        int m_Height;

        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

        public int width { get { return m_Width; } }
        public int height { get { return m_Height; } }
    }
}
