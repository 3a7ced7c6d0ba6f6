// Stand-in for Unity's BoxCollider2D (UnityEngine): plain, in-process; not Unity's code. Axis-aligned: rotation is ignored.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        Vector2 m_Size = new Vector2(1F, 1F);

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        // Centre = position + offset scaled by the world scale; size scaled by the world scale.
        internal override bool GetWorldBox(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 position = transform.position;
            Vector2 center = new Vector2(position.x + offset.x * scale.x, position.y + offset.y * scale.y);
            Vector2 half = new Vector2(System.Math.Abs(m_Size.x * scale.x) * 0.5F, System.Math.Abs(m_Size.y * scale.y) * 0.5F);
            min = center - half;
            max = center + half;
            return true;
        }
    }
}
