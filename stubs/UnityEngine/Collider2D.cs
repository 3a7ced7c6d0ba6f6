// Stand-in for Unity's Collider2D (UnityEngine): plain, in-process; not Unity's code. Shapes are axis-aligned boxes (rotation ignored).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // The Rigidbody2D on this object or the nearest parent, as Unity attaches colliders to bodies.
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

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
