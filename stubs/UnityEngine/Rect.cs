// Stand-in for Unity's Rect (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public struct Rect
    {
        float m_Width, m_Height;

        public Rect(float x, float y, float width, float height) { m_Width = width; m_Height = height; }

        public float width { get { return m_Width; } }
        public float height { get { return m_Height; } }
    }
}
