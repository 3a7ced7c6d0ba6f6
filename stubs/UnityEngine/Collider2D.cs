// Stand-in for Unity's Collider2D (UnityEngine): plain, in-process; not Unity's code. Shapes are axis-aligned boxes (rotation ignored).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        bool m_IsTrigger;
        Vector2 m_Offset;

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }

        // The Rigidbody2D on this object or the nearest parent, as Unity attaches colliders to bodies.
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        public Bounds bounds
        {
            get
            {
                Vector2 min, max;
                if (!GetWorldBox(out min, out max)) return new Bounds(transform.position, Vector3.zero);
                Bounds b = new Bounds();
                b.SetMinMax(new Vector3(min.x, min.y, transform.position.z), new Vector3(max.x, max.y, transform.position.z));
                return b;
            }
        }

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 min, max;
            return GetWorldBox(out min, out max) && point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        // The world-space box of the shape; false when the collider has no shape.
        internal virtual bool GetWorldBox(out Vector2 min, out Vector2 max)
        {
            min = max = Vector2.zero;
            return false;
        }

        // Enabled and on an active object (what Unity's physics sees).
        internal bool IsLive { get { return this != null && enabled && gameObject.activeInHierarchy; } }
    }
}
