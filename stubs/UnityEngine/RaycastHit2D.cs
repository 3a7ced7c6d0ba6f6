// Stand-in for Unity's RaycastHit2D (UnityEngine): plain, in-process; not Unity's code.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        Vector2 m_Point;
        Collider2D m_Collider;

        internal RaycastHit2D(Collider2D collider, Vector2 point) { m_Collider = collider; m_Point = point; }

        public Vector2 point { get { return m_Point; } }
        public Collider2D collider { get { return m_Collider; } }

        // True when the ray hit something.
        public static implicit operator bool(RaycastHit2D hit) { return hit.m_Collider != null; }
    }
}
