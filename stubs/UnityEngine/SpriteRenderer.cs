// Stand-in for Unity's SpriteRenderer (UnityEngine): plain, in-process; not Unity's code. Nothing is drawn.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get; set; } = Color.white;

        // The sprite's box placed at the object and scaled by its world scale (rotation ignored); empty without a sprite.
        public Bounds bounds
        {
            get
            {
                if (m_Sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds local = m_Sprite.bounds;
                Vector3 s = transform.lossyScale;
                Vector3 center = transform.position + Vector3.Scale(local.center, s);
                Vector3 size = Vector3.Scale(local.size, s);
                return new Bounds(new Vector3(center.x, center.y, transform.position.z), new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), System.Math.Abs(size.z)));
            }
        }
    }
}
