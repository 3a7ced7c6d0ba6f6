// Stand-in for Unity's Bounds (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public struct Bounds
    {
        Vector3 m_Center;
        Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5F; }

        public Vector3 center { get { return m_Center; } }
        public Vector3 size { get { return m_Extents * 2.0F; } }
    }
}
