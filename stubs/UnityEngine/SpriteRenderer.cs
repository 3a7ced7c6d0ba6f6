// Stand-in for Unity's SpriteRenderer (UnityEngine): plain, in-process; not Unity's code. Nothing is drawn.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;
        bool m_FlipX;
        bool m_FlipY;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
        public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }

        // The sprite's box placed at the object and scaled by its world scale (rotation ignored); empty without a sprite.
        public override Bounds bounds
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
